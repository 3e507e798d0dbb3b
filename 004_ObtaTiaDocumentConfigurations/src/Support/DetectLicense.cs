using System.ComponentModel;

namespace ObtaTia.Support
{
    /// <summary>
    /// The licence check of the document generation and e-mail steps: the component licence of
    /// this class must be granted, otherwise a LicenseException stops the step from being built.
    /// </summary>
    [LicenseProvider(typeof(LicFileLicenseProvider))]
    public class DetectLicense
    {
        public static void CheckLicense()
        {
            License license = LicenseManager.Validate(typeof(DetectLicense), null);
            if (license != null)
            {
                license.Dispose();
            }
        }
    }
}
