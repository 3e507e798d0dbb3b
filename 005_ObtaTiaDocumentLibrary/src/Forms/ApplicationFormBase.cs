using System;
using System.Drawing;
using DevExpress.XtraEditors;

namespace ObtaTia.DocumentLibrary.Forms
{
    /// <summary>
    /// Form showing the application's icon, which the main form sets once it has loaded it.
    /// </summary>
    public class ApplicationFormBase : XtraForm
    {
        /// <summary>
        /// The icon of the application's windows; null until the main form sets it.
        /// </summary>
        public static Icon ApplicationIcon;

        protected override void OnLoad(EventArgs e)
        {
            if (ApplicationIcon != null)
                Icon = ApplicationIcon;
            base.OnLoad(e);
        }
    }
}
