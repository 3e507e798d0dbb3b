/*
 * Toolbar user control for the user sessions page. It localizes its buttons, filter combo box and
 * send-popup dialog. It also decides which of the host page's two session grids (by users or by
 * machines) is current, and whether their AD tree panes show. It does not act on sessions itself:
 * the button handlers only set ActionToDo on the host page, plus the popup title and message for
 * SendPopup, and Selection supplies the keys of the chosen rows. View mode, filter and tree state
 * are saved in cookies through SetValueInCookie. Page_Load and the button handlers cast Page to
 * the host UserSessionDefault page, so the control assumes that host.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;

using UserlockWebAdmin.Controls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxPopupControl;

using ObtaTia.UserLockLibrary;

namespace UserlockWebAdmin.UserSessions.UserControls
{
    using Properties = ObtaTia.UserLockLibrary.Properties;

    public class UserSessionDefault : UserControlPage
    {
        protected Label LabelUserSessions;
        public GridviewOptions GridviewOptions1;
        public ASPxButton CloseButton;
        public ASPxRadioButton ViewByUsersRadio;
        public ASPxButton LockButton;
        public ASPxRadioButton ViewByMachinesRadio;
        public ASPxButton ResetButton;
        public ASPxButton SendPopupButton;
        public ExportList ExportList1;
        public ASPxComboBox SessionFilterComboBox;
        public ASPxButton TreeButton;
        protected ASPxPopupControl SendPopupSession;
        protected PopupControlContentControl PopupControlContentControl2;
        protected ASPxCheckBox CheckBoxTitle;
        protected ASPxTextBox TextBoxTitle;
        protected Label LabelMessage;
        protected ASPxMemo MemoMessage;
        protected ASPxButton ButtonOk;
        protected ASPxButton ButtonCancel;
        //
        // Methods
        //
        protected void Page_Load(object sender, EventArgs e)
        {
            // When the server type is StandaloneTS, the by-machines radio is hidden on the client,
            // leaving only the by-users view.
            if (UserLockServer.ServerType == ServerMode.StandaloneTS)
            {
                this.ViewByMachinesRadio.ClientVisible = false;
            }
            // Makes sure one view is chosen: with neither radio checked, by-users becomes the
            // default. This keeps the radios in line with Selection, which otherwise falls back to
            // the machines grid.
            if (!this.ViewByUsersRadio.Checked && !this.ViewByMachinesRadio.Checked)
            {
                this.ViewByUsersRadio.Checked = true;
            }
            // Texts are assigned only on the first request. On postbacks the controls keep what
            // was set here, so TreeButton.Text already holds a localized label.
            if (!base.IsPostBack)
            {
                this.LabelUserSessions.Text = Properties.Resources.UserSessions;
                this.CloseButton.Text = Properties.Resources.Logoff;
                this.LockButton.Text = Properties.Resources.Lock;
                this.ResetButton.Text = Properties.Resources.Reset;
                this.SendPopupButton.Text = Properties.Resources.SendPopup;
                this.ViewByUsersRadio.Text = Properties.Resources.ViewByUsers;
                this.ViewByMachinesRadio.Text = Properties.Resources.ViewByMachines;
                // Before localization, TreeButton.Text holds the token DisplayADTree or some other
                // value. The token maps to the Display label and anything else maps to Hide. After
                // this line the text is always one of the two localized labels that later code
                // compares against.
                this.TreeButton.Text = ((this.TreeButton.Text.Equals("DisplayADTree")) ? Properties.Resources.DisplayADTree : Properties.Resources.HideADTree);
                // The combo box must already hold at least five items. Their order defines the
                // index saved in the UserSessionFilter cookie.
                this.SessionFilterComboBox.Items[0].Text = Properties.Resources.AllUsersComputers;
                this.SessionFilterComboBox.Items[1].Text = Properties.Resources.OnlyUsersComputersWithSessions;
                this.SessionFilterComboBox.Items[2].Text = Properties.Resources.OnlyActiveSessions;
                this.SessionFilterComboBox.Items[3].Text = Properties.Resources.OnlySessionsUnavailableComputers;
                this.SessionFilterComboBox.Items[4].Text = Properties.Resources.UsersComputersWithMoreOneSession;
                this.SendPopupSession.HeaderText = Properties.Resources.SendPopup;
                this.CheckBoxTitle.Text = "Title";
                string sendPopupTitle = ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).SendPopupTitle;
                // An empty title or the placeholder text counts as no title: the checkbox is
                // cleared and the text box is hidden but prefilled with the placeholder. Any other
                // stored title is shown with the checkbox ticked.
                if (string.IsNullOrEmpty(sendPopupTitle) || sendPopupTitle == Properties.Resources.TitlePopupHere)
                {
                    this.CheckBoxTitle.Checked = false;
                    this.TextBoxTitle.Text = Properties.Resources.TitlePopupHere;
                    this.TextBoxTitle.ClientVisible = false;
                }
                else
                {
                    this.CheckBoxTitle.Checked = true;
                    this.TextBoxTitle.Text = sendPopupTitle;
                    this.TextBoxTitle.ClientVisible = true;
                }
                this.LabelMessage.Text = "Message";
                // The host page's SendPopupMessage is URL-decoded before it is placed in the memo.
                this.MemoMessage.Text = HttpUtility.UrlDecode(((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).SendPopupMessage);
                this.ButtonOk.Text = Properties.Resources.OK;
                this.ButtonCancel.Text = Properties.Resources.Cancel;
            }
            // Runs on every request, after the button text is settled, so both grids' tree margins
            // and Ou columns follow the button. For example, text equal to HideADTree means the
            // tree is showing: margins are visible and Ou is hidden. DisplayADTree gives the
            // reverse.
            bool isADTreeVisible = this.TreeButton.Text == Properties.Resources.HideADTree;
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByMachines1.orgaUnitMargin.Visible = isADTreeVisible;
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByMachines1.orgaUnitMarginBis.Visible = isADTreeVisible;
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByMachines1.UserSessionGridView.Columns["Ou"].Visible = !isADTreeVisible;
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByUsers1.orgaUnitMargin.Visible = isADTreeVisible;
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByUsers1.orgaUnitMarginBis.Visible = isADTreeVisible;
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByUsers1.UserSessionGridView.Columns["Ou"].Visible = !isADTreeVisible;
            // SelectedIndex -1 means no filter is chosen yet, so the first item, all users and
            // computers, becomes the default.
            if (this.SessionFilterComboBox.SelectedIndex == -1)
            {
                this.SessionFilterComboBox.SelectedIndex = 0;
            }
            // Image URLs are set on every request through GetUrl, with each button getting a
            // normal icon and a disabled icon.
            this.LockButton.Image.UrlDisabled = UserLockWebPage.GetUrl("/images/icons/session_lock_disabled_png8.png");
            this.LockButton.Image.Url = UserLockWebPage.GetUrl("/images/icons/session_lock_png8.png");
            this.ResetButton.Image.UrlDisabled = UserLockWebPage.GetUrl("/images/icons/session_reset_disabled_png8.png");
            this.ResetButton.Image.Url = UserLockWebPage.GetUrl("/images/icons/session_reset_png8.png");
            this.CloseButton.Image.UrlDisabled = UserLockWebPage.GetUrl("/images/icons/session_logoff_disabled_png8.png");
            this.CloseButton.Image.Url = UserLockWebPage.GetUrl("/images/icons/session_logoff_png8.png");
            this.SendPopupButton.Image.UrlDisabled = UserLockWebPage.GetUrl("/images/icons/messages_disabled_png24.png");
            this.SendPopupButton.Image.Url = UserLockWebPage.GetUrl("/images/icons/messages_png24.png");
        }

        /// <summary>
        /// Returns the SessionUniversalKeyName of each selected row, as strings, or an empty list
        /// when nothing is selected. Only the grid of the checked view is read, so rows selected in
        /// the other grid are ignored.
        /// </summary>
        public List<string> Selection
        {
            get
            {
                ASPxGridView userSessionGridView = null;
                if (this.ViewByUsersRadio.Checked)
                {
                    userSessionGridView = ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByUsers1.UserSessionGridView;
                }
                else
                {
                    userSessionGridView = ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByMachines1.UserSessionGridView;
                }
                List<string> list = new List<string>();
                foreach (object obj in userSessionGridView.GetSelectedFieldValues(new string[]
                {
                    "SessionUniversalKeyName"
                }))
                {
                    list.Add(obj.ToString());
                }
                return list;
            }
        }

        /// <summary>
        /// Toggles the tree state for both grids at once, using the button's own localized text as
        /// the state flag.
        /// </summary>
        protected void TreeButton_Click(object sender, EventArgs e)
        {
            ASPxGridView userSessionGridView = ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByMachines1.UserSessionGridView;
            ASPxGridView userSessionGridView2 = ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByUsers1.UserSessionGridView;
            if (this.TreeButton.Text == Properties.Resources.HideADTree)
            {
                this.TreeButton.Text = Properties.Resources.DisplayADTree;
                ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByMachines1.orgaUnitMargin.Visible = false;
                ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByMachines1.orgaUnitMarginBis.Visible = false;
                // Hiding the tree also clears each grid's FilterExpression and shows the Ou column
                // again. Showing the tree leaves existing filters untouched.
                userSessionGridView.FilterExpression = string.Empty;
                userSessionGridView.Columns["Ou"].Visible = true;
                ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByUsers1.orgaUnitMargin.Visible = false;
                ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByUsers1.orgaUnitMarginBis.Visible = false;
                userSessionGridView2.FilterExpression = string.Empty;
                userSessionGridView2.Columns["Ou"].Visible = true;
            }
            else
            {
                this.TreeButton.Text = Properties.Resources.HideADTree;
                ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByMachines1.orgaUnitMargin.Visible = true;
                ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByMachines1.orgaUnitMarginBis.Visible = true;
                userSessionGridView.Columns["Ou"].Visible = false;
                ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByUsers1.orgaUnitMargin.Visible = true;
                ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).UserSessionsByUsers1.orgaUnitMarginBis.Visible = true;
                userSessionGridView2.Columns["Ou"].Visible = false;
            }
            // The cookie stores the token DisplayADTree or HideADTree rather than the localized
            // label. These are the same token values Page_Load maps to labels.
            if (this.Page is UserLockWebPage)
            {
                ((UserLockWebPage)this.Page).SetValueInCookie("UserSessionADTree", (this.TreeButton.Text == Properties.Resources.DisplayADTree) ? "DisplayADTree" : "HideADTree");
            }
        }

        /// <summary>
        /// Like LockButton_Click and ResetButton_Click, this only records an action name on the
        /// host page. Nothing here touches the sessions.
        /// </summary>
        protected void CloseButton_Click(object sender, EventArgs e)
        {
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).ActionToDo = "CloseSession";
        }

        protected void LockButton_Click(object sender, EventArgs e)
        {
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).ActionToDo = "LockSession";
        }

        protected void ResetButton_Click(object sender, EventArgs e)
        {
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).ActionToDo = "ResetSession";
        }

        public override string XmlConfig
        {
            get
            {
                return base.XmlConfig;
            }
        }

        /// <summary>
        /// Saves the by-users state as True or False. The by-machines view is implied by False.
        /// </summary>
        protected void ViewByRadio_CheckedChanged(object sender, EventArgs e)
        {
            UserLockWebPage userLockWebPage = this.Page as UserLockWebPage;
            if (userLockWebPage != null)
            {
                userLockWebPage.SetValueInCookie("ViewByUsersRadio", this.ViewByUsersRadio.Checked.ToString());
            }
        }

        /// <summary>
        /// Saves the filter's index as text. For example, selecting OnlyActiveSessions stores "2".
        /// </summary>
        protected void SessionFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Page is UserLockWebPage)
            {
                ((UserLockWebPage)this.Page).SetValueInCookie("UserSessionFilter", this.SessionFilterComboBox.SelectedIndex.ToString());
            }
        }

        /// <summary>
        /// With the title checkbox cleared, the stored title is empty. On a later first load,
        /// Page_Load treats that like the placeholder and shows the checkbox unchecked.
        /// </summary>
        protected void SendPopupButton_Click(object sender, EventArgs e)
        {
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).SendPopupTitle = ((this.CheckBoxTitle.Checked) ? this.TextBoxTitle.Text : string.Empty);
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).SendPopupMessage = this.MemoMessage.Text;
            ((UserlockWebAdmin.UserSessions.UserSessionDefault)this.Page).ActionToDo = "SendPopup";
            // Keeps the dialog closed on the page rendered after this postback.
            this.SendPopupSession.ShowOnPageLoad = false;
        }
    }
}
