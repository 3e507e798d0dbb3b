/*
 * Prepares the popup master page on each load. For Internet Explorer below version 10, it swaps
 * the background of each frame cell for an AlphaImageLoader filter style. It then fills the error
 * popup and database-confirmation popup texts from localized resources. Image paths are resolved
 * through the GetUrl wrapper.
 */
using System;
using ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin
{
    public partial class Popup : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Called at the beginning of the page loading.
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //to handle ie10 bug for <= 9
            System.Web.HttpBrowserCapabilities browser = Request.Browser;

            // Stays 0 when the version can't be parsed, so an unreadable IE version counts as
            // below 10 and gets the filter styles.
            int firstCharVersion = 0;

            try
            {
                string version = browser.Version;
                // Keeps only the major version before the first dot, e.g. "9.0" gives 9; a
                // non-numeric part throws, and the empty catch swallows it.
                firstCharVersion = Convert.ToInt32(version.Split('.')[0]);
            }
            catch
            {
            }

            if (browser.Browser == "IE" && firstCharVersion < 10)
            {
                popupHeaderRightCell.Style.Value     = "background:transparent;filter: progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + GetUrl("/images/layout/popup_box_header_border_right.png")         + "');";
                // sizingMethod='scale' stretches the image to fill the cell; the corner cells set
                // above and below leave it out.
                popupContainerCell.Style.Value       = "background:transparent;filter: progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + GetUrl("/images/layout/popup_box_container.png")                   + "', sizingMethod='scale');";
                popupContainerRightCell.Style.Value  = "background:transparent;filter: progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + GetUrl("/images/layout/popup_box_container_border_right.png")    + "', sizingMethod='scale');background-repeat:repeat-y;";
                popupFooterLeftCell.Style.Value      = "background:transparent;filter: progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + GetUrl("/images/layout/popup_box_footer_border_left.png")         + "', sizingMethod='scale');";
                popupFooterMiddleCell.Style.Value    = "background:transparent;filter: progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + GetUrl("/images/layout/popup_box_footer.png")                      + "', sizingMethod='scale');";
                popupFooterRightCell.Style.Value     = "background:transparent;filter: progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + GetUrl("/images/layout/popup_box_footer_border_right.png")          + "');";
            }

            //ErrorPopup
            ErrorPopup.HeaderText = string.Format("{0} ...", Resources.Error);
            // The first entry of the Windows collection gets its own header, apart from the
            // popup's default header set just above.
            ErrorPopup.Windows[0].HeaderText = Resources.Confirmation;

            //databaseConfirmationPopup
            LabelCreateDatabase1.Text = Resources.CreateDatabaseTable1;
            string createDatabaseText = Resources.CreateDatabaseTable2;
            // Bolds the text up to and including the first colon, e.g. "Note: x" becomes
            // "<b>Note:</b> x"; with no colon, IndexOf gives -1 and "</b>" lands at position 0.
            LabelCreateDatabase2.Text = string.Format("<b>{0}", createDatabaseText.Insert(createDatabaseText.IndexOf(':') + 1, "</b>"));
            ConfirmYes.Text = Resources.Yes;
            ConfirmNo.Text = Resources.No;
        }

        /// <summary>
        /// Gets a formatted url to the given png file
        /// </summary>
        /// <param name="file">the png file path</param>
        protected string GetUrl(string file)
        {
            return UserLockWebPage.GetUrl(file);
        }
    }
}
