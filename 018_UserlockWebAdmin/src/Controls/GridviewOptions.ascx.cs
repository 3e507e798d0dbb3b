/*
 * Supplies the paging, refresh and auto-filter bar for a DevExpress grid on the same page, and
 * keeps the filter and page-size choices in the ULWebCook cookie. Page_Load first finds the grid,
 * then localises the texts and sets the filter row from the filter button's text. That text
 * doubles as state: the EnableAutoFilter text means the filter row is hidden. OnInit restores the
 * page-size index before Page_Load runs. The two event handlers write each change back through the
 * page's SetValueInCookie.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web.ASPxGridView;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.UserLockLibrary;
using DevExpress.Web.ASPxClasses;

namespace UserlockWebAdmin.Controls
{
    public partial class GridviewOptions : UserControlPage
    {
        private bool _ShowSelectAllButton = true;

        public bool ShowSelectAllButton
        {
            get { return _ShowSelectAllButton; }
            set { _ShowSelectAllButton = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ControlCollection ctrlCol = null;
            // On the user-sessions page the grid sits inside whichever of the two session controls
            // the view-by-users radio selects, so the search starts in that control's children
            // rather than in this control's parent.
            if (this.Page is UserlockWebAdmin.UserSessions.UserSessionDefault)
            {
                if (((UserlockWebAdmin.UserSessions.UserSessionDefault)Page).UserSessionDefault1.ViewByUsersRadio.Checked)
                {
                    ctrlCol = ((UserlockWebAdmin.UserSessions.UserSessionDefault)Page).UserSessionsByUsers1.Controls;
                }
                else
                {
                    ctrlCol = ((UserlockWebAdmin.UserSessions.UserSessionDefault)Page).UserSessionsByMachines1.Controls;
                }

            }
            else
            {
                ctrlCol = this.Parent.Controls;
            }

            // Every child that is an ASPxGridView replaces the gridView field, so with several
            // grids the last one in collection order is the one this bar drives.
            foreach (Control ctrl in ctrlCol)
            {
                ASPxGridView gridView = ctrl as ASPxGridView;

                if (gridView != null)
                {
                    this.gridView = gridView;
                }
            }

            // Cookie values are applied only on the first request; on postbacks the filter choice
            // is carried by the button text set earlier or by ShowFilterButton_Click.
            if (!IsPostBack)
            {
                if (Request.Cookies["ULWebCook"] != null)
                {
                    // Default token before the per-page cookie entries are read; with no matching
                    // entry the filter row stays hidden.
                    ShowFilterButton.Text = "EnableAutoFilter";
                    // Each page type reads its own cookie key. The agent distribution key is
                    // ignored while the server mode is ProtectedServiceDisconnected, which matches
                    // the write side in ShowFilterButton_Click.
                    if (UserLockServer.ServerType != ServerMode.ProtectedServiceDisconnected && 
                        !String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["AgentDistributionAutoFilter"]) && this.Page is UserlockWebAdmin.AgentDistribution.Default)
                        ShowFilterButton.Text = Request.Cookies["ULWebCook"]["AgentDistributionAutoFilter"];

                    if (!String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["UserSessionAutoFilter"]) && this.Page is UserlockWebAdmin.UserSessions.UserSessionDefault)
                        ShowFilterButton.Text = Request.Cookies["ULWebCook"]["UserSessionAutoFilter"];

                    if (!String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["MessageAutoFilter"]) && this.Page is UserlockWebAdmin.Message.MessagesDefault)
                        ShowFilterButton.Text = Request.Cookies["ULWebCook"]["MessageAutoFilter"];

                    if (!String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["ProtectedAccountAutoFilter"]) && this.Page is UserlockWebAdmin.ProtectedAccount.ProtectedAccountDefault)
                        ShowFilterButton.Text = Request.Cookies["ULWebCook"]["ProtectedAccountAutoFilter"];
                }

                // Turns the stored token into localised text: only the exact token
                // EnableAutoFilter gives Resources.EnableAutoFilter, and anything else, such as
                // DisableAutoFilter, gives the disable text.
                ShowFilterButton.Text = ShowFilterButton.Text.Equals("EnableAutoFilter") ? Resources.EnableAutoFilter : Resources.DisableAutoFilter;

                RefreshButton.Text = Resources.Refresh;
            }

            // Item 0 is the all-rows entry; the other items show their Value as a count, so an
            // item with Value 20 reads as 20 followed by the RowsPerPage text.
            NbItemsComboBox.Items[0].Text = Resources.AllRows;

            for (int i = 1; i < NbItemsComboBox.Items.Count; ++i)
            {
                NbItemsComboBox.Items[i].Text = string.Format("{0} {1}", NbItemsComboBox.Items[i].Value, Resources.RowsPerPage);
            }

            gridView.SettingsText.EmptyDataRow = Resources.NoDataToDisplay;
            gridView.SettingsText.ConfirmDelete = Resources.ConfirmDelete;
            gridView.SettingsLoadingPanel.Text = Resources.Loading;

            // The button offers the opposite action, so showing the enable text means the filter
            // row is currently off.
            gridView.Settings.ShowFilterRow = (ShowFilterButton.Text == Resources.EnableAutoFilter) ? false : true;

            RefreshButton.PostBackUrl = Request.AppRelativeCurrentExecutionFilePath;
            
            RefreshButton.Image.Url = UserLockWebPage.GetUrl("/images/icons/" + "refresh_png8.png");
            ShowFilterButton.Image.Url = (ShowFilterButton.Text == Resources.EnableAutoFilter) ? UserLockWebPage.GetUrl("/images/icons/" + "auto_filter_enabled_png8.png") : UserLockWebPage.GetUrl("/images/icons/" + "auto_filter_disabled_png8.png");            
        }

        /// <summary>
        /// Runs before Page_Load, so on the first request the page-size index saved by
        /// NbItemsComboBox_SelectedIndexChanged is already selected when Page_Load relabels the
        /// items.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (!IsPostBack && Request.Cookies["ULWebCook"] != null && !String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["NbItemsPerPages"]))
            {
                NbItemsComboBox.SelectedIndex = Convert.ToInt32(Request.Cookies["ULWebCook"]["NbItemsPerPages"]);
            }
        }

        /// <summary>
        /// Toggles the filter row, and hiding it also clears FilterExpression so no filter stays in
        /// effect once the row is gone. The new state is saved as a fixed token rather than the
        /// localised text, under the same per-page key that Page_Load reads, so the cookie reads
        /// the same in every language.
        /// </summary>
        protected void ShowFilterButton_Click(object sender, EventArgs e)
        {
            if (gridView.Settings.ShowFilterRow)
            {
                gridView.Settings.ShowFilterRow = false;
                gridView.FilterExpression = string.Empty;

                ShowFilterButton.Text = Resources.EnableAutoFilter;
                ShowFilterButton.Image.Url = UserLockWebPage.GetUrl("/images/icons/" + "auto_filter_enabled_png8.png");
            }
            else
            {
                gridView.Settings.ShowFilterRow = true;

                ShowFilterButton.Text = Resources.DisableAutoFilter;
                ShowFilterButton.Image.Url = UserLockWebPage.GetUrl("/images/icons/" + "auto_filter_disabled_png8.png");
            }

            if (this.Page is UserLockWebPage)
            {
                if (this.Page is UserlockWebAdmin.AgentDistribution.Default && UserLockServer.ServerType != ServerMode.ProtectedServiceDisconnected)
                {
                    ((UserLockWebPage)this.Page).SetValueInCookie("AgentDistributionAutoFilter", ShowFilterButton.Text == Resources.EnableAutoFilter ? "EnableAutoFilter" : "DisableAutoFilter");
                }

                if (this.Page is UserlockWebAdmin.UserSessions.UserSessionDefault)
                {
                    ((UserLockWebPage)this.Page).SetValueInCookie("UserSessionAutoFilter", ShowFilterButton.Text == Resources.EnableAutoFilter ? "EnableAutoFilter" : "DisableAutoFilter");
                }


                if (this.Page is UserlockWebAdmin.Message.MessagesDefault)
                {
                    ((UserLockWebPage)this.Page).SetValueInCookie("MessageAutoFilter", ShowFilterButton.Text == Resources.EnableAutoFilter ? "EnableAutoFilter" : "DisableAutoFilter");
                }


                if (this.Page is UserlockWebAdmin.ProtectedAccount.ProtectedAccountDefault)
                {
                    ((UserLockWebPage)this.Page).SetValueInCookie("ProtectedAccountAutoFilter", ShowFilterButton.Text == Resources.EnableAutoFilter ? "EnableAutoFilter" : "DisableAutoFilter");
                }
            }

        }

        /// <summary>
        /// Stores the combo's index, not its value, because OnInit restores SelectedIndex;
        /// reordering the items would shift the stored choice.
        /// </summary>
        protected void NbItemsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Page is UserLockWebPage)
            {
                ((UserLockWebPage)this.Page).SetValueInCookie("NbItemsPerPages", NbItemsComboBox.SelectedIndex.ToString());
            }
        }
    }
}
