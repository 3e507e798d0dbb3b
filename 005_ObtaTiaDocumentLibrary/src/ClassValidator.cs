using System;
using System.ComponentModel;

namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// Checks, before a document library class is built, that the application has set up the
    /// library: the application name names its data folders, registry keys and message boxes.
    /// Classes built by a designer are not checked.
    /// </summary>
    public static class ClassValidator
    {
        public static void Validate()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            if (string.IsNullOrEmpty(Global.ApplicationName))
                throw new InvalidOperationException("Global.ApplicationName must be set before the document library is used.");
        }
    }
}
