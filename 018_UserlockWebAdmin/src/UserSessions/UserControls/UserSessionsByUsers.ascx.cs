/*
 * Shows user sessions in a DevExpress grid where the rows of one user share merged cells, next to
 * an organizational-unit tree built from each session's OU path. The grid's ObjectDataSource gets
 * its data object from ObjectDataSource1_ObjectCreating, which builds a UserSessionsHelper from
 * the filter combo box on the parent page; GetData then picks one of the server's session
 * collections. Page_Load localizes captions, rebinds, enables the action buttons by selection,
 * builds the tree and counts session-less rows for the host page. The row handler sets row spans
 * and flips the shared previousColor field, which the cell handlers use to paint cells.
 */
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeList;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace UserlockWebAdmin.UserSessions.UserControls
{
    public class UserSessionsByUsers : UserControlPage
    {
        /// <summary>
        /// Serves as the object instance the grid's ObjectDataSource reads from, turning the
        /// session filter index into one of the server's ready-made session collections.
        /// </summary>
        public class UserSessionsHelper : UserLockDataSourceHelper
        {
            ObtaTia.UserLockLibrary.UserLockServer _UserLockServer;
            /// <summary>
            /// Holds the SelectedIndex of the session filter combo box, read through the Filter
            /// property.
            /// </summary>
            public int _Filter;

            public UserSessionsHelper(UserLockServer userLockServer, int filter)
            {
                _UserLockServer = userLockServer;
                _Filter = filter;
            }

            #region PROPERTIES

            public int Filter
            {
                get
                {
                    return _Filter;
                }
                set
                {
                    _Filter = value;
                }
            }

            #endregion

            #region METHODS

            /// <summary>
            /// Maps the filter index to a collection: 0 all sessions, 1 users with a session, 2
            /// active sessions, 3 computer unavailable, 4 users with more than one session. Any
            /// other value, including -1 when nothing is selected, falls back to all sessions. For
            /// example, Filter 3 returns UserSessionsComputerUnavailableOnly.
            /// </summary>
            public ReportedUserSessions GetData()
            {
                if (this.Filter == 0)
                {
                    return _UserLockServer.AllUserSessions;
                }
                else if (this.Filter == 1)
                {
                    return _UserLockServer.UserSessionsWithSessionOnly;
                }
                else if (this.Filter == 2)
                {
                    return _UserLockServer.UserSessionsActiveSessionsOnly;
                }
                else if (this.Filter == 3)
                {
                    return _UserLockServer.UserSessionsComputerUnavailableOnly;
                }
                else if (this.Filter == 4)
                {
                    return _UserLockServer.UserSessionsWithMoreOneSessionOnly;
                }
                else
                {
                    return _UserLockServer.AllUserSessions;
                }
            }

            #endregion
        }

        #region ATTRIBUTES

        /// <summary>
        /// Assigned only in ObjectDataSource1_ObjectCreating; ASPxGridView1_HtmlRowPrepared calls
        /// GetData on it again to walk the whole filtered list when working out row spans.
        /// </summary>
        private UserSessionsHelper _UserSessionsHelper;
        public string ActionToDo = "none";
        /// <summary>
        /// Current group shade, toggled between two light colors at the start of each user group so
        /// that neighbouring users alternate colors. Because it starts on the first shade, the
        /// first group is painted with the second.
        /// </summary>
        private Color previousColor = Color.FromArgb(238, 241, 242);

        #endregion

        #region EVENTS

        /// <summary>
        /// Runs whenever the data source needs its object, so every bind reads the combo box's
        /// current index. The cast assumes the control sits on a UserSessions.UserSessionDefault
        /// page that exposes UserSessionDefault1.
        /// </summary>
        protected void ObjectDataSource1_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            UserSessions.UserSessionDefault parentPage = (this.Page as UserlockWebAdmin.UserSessions.UserSessionDefault);
            UserlockWebAdmin.UserSessions.UserControls.UserSessionDefault userSessionDefault = parentPage.UserSessionDefault1;
            _UserSessionsHelper = new UserSessionsHelper(UserLockServer, userSessionDefault.SessionFilterComboBox.SelectedIndex);
            e.ObjectInstance = _UserSessionsHelper;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Header and column captions come from localized resources on every load.
            OUTitle.Text = GetString("treeListColumnADTree.Caption");

            UserSessionGridView.Columns["colActions"].Caption = ObtaTia.UserLockLibrary.Properties.Resources.Actions;
            ((GridViewCommandColumn)UserSessionGridView.Columns["colActions"]).ClearFilterButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.Clear;
            UserSessionGridView.Columns["DisplayName"].Caption = GetString("colDisplayName.Caption");
            UserSessionGridView.Columns["UserName"].Caption = GetString("colUserName.Caption");
            UserSessionGridView.Columns["SessionCount"].Caption = GetString("colSessionCount.Caption");
            UserSessionGridView.Columns["SessionDisplayName"].Caption = GetString("colSessionDisplayName.Caption");
            UserSessionGridView.Columns["IsLockedOrDisconnected"].Caption = GetString("colIsLockedOrDisconnected.Caption");
            UserSessionGridView.Columns["SessionType"].Caption = GetString("colSessionType.Caption");
            UserSessionGridView.Columns["LastLogonDate"].Caption = GetString("colLastLogonDate.Caption");
            UserSessionGridView.Columns["LastLoggedOnWorkstation"].Caption = GetString("colLastLoggedOnWorkstation.Caption");
            UserSessionGridView.Columns["LastLogoffDate"].Caption = GetString("colLastLogoffDate.Caption");
            UserSessionGridView.Columns["LastLoggedOffWorkstation"].Caption = GetString("colLastLoggedOffWorkstation.Caption");
            UserSessionGridView.Columns["SessionKeyName"].Caption = GetString("colSessionKeyName.Caption");
            UserSessionGridView.Columns["Ou"].Caption = GetString("colOuUser.Caption");

            // On a backup server the actions column, and so the Quotas buttons, is hidden.
            if (UserLockServer.ServerType == ServerMode.Backup)
            {
                UserSessionGridView.Columns["colActions"].Visible = false;
            }
            UserSessions.UserSessionDefault parentPage = (this.Page as UserlockWebAdmin.UserSessions.UserSessionDefault);
            UserlockWebAdmin.UserSessions.UserControls.UserSessionDefault userSessionDefault = parentPage.UserSessionDefault1;

            // Normal postbacks rebind the grid so a changed filter takes effect; cross-page
            // postbacks do not rebind here.
            if (this.Page.IsPostBack && !this.Page.IsCrossPagePostBack)
            {
                UserSessionGridView.DataBind();
            }
            // Page size comes from the options control's item-count combo box.
            SetPageLength(UserSessionGridView, userSessionDefault.GridviewOptions1.NbItemsComboBox.Value);

            UserLockWebPage parentPage2 = this.Page as UserLockWebPage;
            var updateValue = parentPage2.RowsWithoutSelection.Value;

            // The close, lock, reset and send-popup buttons are enabled on the client only while
            // at least one grid row is selected.
            if ((UserSessionGridView.Selection.Count) == 0)
            {
                userSessionDefault.CloseButton.ClientEnabled = false;
                userSessionDefault.LockButton.ClientEnabled = false;
                userSessionDefault.ResetButton.ClientEnabled = false;
                userSessionDefault.SendPopupButton.ClientEnabled = false;
            }
            else
            {
                userSessionDefault.CloseButton.ClientEnabled = true;
                userSessionDefault.LockButton.ClientEnabled = true;
                userSessionDefault.ResetButton.ClientEnabled = true;
                userSessionDefault.SendPopupButton.ClientEnabled = true;
            }

            // UserSessionGridView Style
            UserSessionGridView = this.SetStyles(UserSessionGridView);

            // OU TreeList Style
            UnitTreeList = this.SetStyles(UnitTreeList);

            // Bind Ou Tree
            this.CreateNodes();

            //Check if row without session
            int RowWithoutSelection = 0;
                // Counts rows on the current page whose SessionKeyName is empty, meaning users
                // with no session, and writes the count as text into the host page's
                // RowsWithoutSelection field; a page with 3 such rows writes "3".
                foreach (var sessionkeyname in UserSessionGridView.GetCurrentPageRowValues("SessionKeyName"))
                {
                    if (sessionkeyname.ToString() == "")
                    {
                        RowWithoutSelection++;
                    }
                } 

            parentPage2.RowsWithoutSelection.Value = RowWithoutSelection.ToString();

        }

        /// <summary>
        /// Reports the desktop UserSessionsControl type to the UserControlPage base class.
        /// </summary>
        protected override Type WinFormControlType
        {
            get
            {
                return typeof(ObtaTia.UserLockLibrary.Controls.UserSessionsControl);
            }
        }

        /// <summary>
        /// Merges one user's consecutive rows: the first row of a user group spans the user-level
        /// cells down over the following rows, which hide theirs. This relies on a user's sessions
        /// being adjacent in the grid.
        /// </summary>
        protected void ASPxGridView1_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            ReportedUserSession row = (ReportedUserSession)UserSessionGridView.GetRow(e.VisibleIndex);
            // The previous visible row is used to tell whether this row continues the same user's
            // group.
            ReportedUserSession auxRow = (ReportedUserSession)UserSessionGridView.GetRow(e.VisibleIndex - 1);

            // Rows with 8 or fewer cells are left as they are.
            if (row != null && (e.Row.Cells.Count > 8))
            {
                //hide repeted sessionCount
                // get index of visible row in the page
                int gridRowCount = (UserSessionGridView.SettingsPager.Mode == GridViewPagerMode.ShowAllRecords ? UserSessionGridView.VisibleRowCount : UserSessionGridView.SettingsPager.PageSize);
                // check if the first line of the page
                bool lineCounter = (e.VisibleIndex % gridRowCount != 0) ? false : true;

                // A continuation row not at the top of a page hides every visible cell except the
                // checkbox, session name and session type, since the group's first row spans over
                // it.
                if ((auxRow != null && auxRow.UserName == row.UserName) && (lineCounter == false))
                {
                    foreach (GridViewColumn col in UserSessionGridView.Columns)
                    {
                        if ((col.Name != "colCheckBoxSession") && (col.Name != "colSessionDisplayName") && (col.Name != "colSessionType") && col.VisibleIndex != -1 && e.Row.Cells.Count > col.VisibleIndex)
                        {
                            e.Row.Cells[col.VisibleIndex].Visible = false;
                        }
                    }

                }

                else
                {
                    // This row starts a group, either a new user or a user whose group carries
                    // over from the previous page.
                    int rowSpan = 0;

                    // A group carried over to the top of a page only spans the sessions left. The
                    // full filtered list is walked, counting this user's sessions with other keys
                    // until the row's own key is found: with 3 sessions and this row being the
                    // second, lines is 1 and rowSpan is 3 - 1 = 2. If the key is never found,
                    // rowSpan stays 0.
                    if (lineCounter == true && row.SessionCount > 1)
                    {
                        int lines = 0;
                        foreach (ReportedUserSession rusession in (List<ObtaTia.UserLockLibrary.ReportedUserSession>)_UserSessionsHelper.GetData())
                        {
                            if (rusession.UserName == row.UserName)
                            {
                                if (rusession.SessionKeyName != row.SessionKeyName)
                                {
                                    lines++;
                                }
                                else
                                {
                                    rowSpan = row.SessionCount - lines;
                                }
                            }
                        }
                        // If rows > VisibleRow
                        if (rowSpan > UserSessionGridView.VisibleRowCount)
                        {
                            // The span is capped at the grid's visible row count.
                            rowSpan = UserSessionGridView.VisibleRowCount;
                        }
                    }
                    else
                    {
                        // Otherwise the span is SessionCount, capped by the rows left from this
                        // index: with 25 visible rows, index 23 and 4 sessions, rowSpan is 25 - 23
                        // = 2.
                        if (UserSessionGridView.VisibleRowCount - e.VisibleIndex < row.SessionCount)
                        {
                            rowSpan = UserSessionGridView.VisibleRowCount - e.VisibleIndex;
                        }
                        else
                        {
                            rowSpan = row.SessionCount;
                        }
                    }

                    // The span goes on the same user-level columns that continuation rows hide.
                    foreach (GridViewColumn col in UserSessionGridView.Columns)
                    {
                        if ((col.Name != "colCheckBoxSession") && (col.Name != "colSessionDisplayName") && (col.Name != "colSessionType") && col.VisibleIndex != -1 && e.Row.Cells.Count > col.VisibleIndex)
                        {
                            e.Row.Cells[col.VisibleIndex].RowSpan = rowSpan;
                        }
                    }


                    // Flips the shade once per group, so all rows of one user share a color.
                    if (previousColor == Color.FromArgb(238, 241, 242))
                    {
                        previousColor = Color.FromArgb(248, 251, 252);
                    }
                    else
                    {
                        previousColor = Color.FromArgb(238, 241, 242);
                    }

                }

                // if not logonScript
                if (row.SessionDisplayName == "")
                {
                    // A row without a session gets a blank, red checkbox cell.
                    e.Row.Cells[UserSessionGridView.Columns["colCheckBoxSession"].VisibleIndex].Text = "&nbsp;";
                    e.Row.Cells[UserSessionGridView.Columns["colCheckBoxSession"].VisibleIndex].BackColor = Color.Red;
                }
                else
                {
                    // The session status picks the icon and tooltip. Any other status leaves
                    // iconpath empty, so the session name cell is emptied.
                    string iconpath = string.Empty;
                    switch (row.SessionStatus)
                    {
                        case "Locked":
                            iconpath = GetIcon("/images/icons/session_off_png24.png", row.SessionDisplayName, ObtaTia.UserLockLibrary.Properties.Resources.LockOrDisconnected);
                            break;

                        case "Open":
                            iconpath = GetIcon("/images/icons/session_on_png24.png", row.SessionDisplayName, ObtaTia.UserLockLibrary.Properties.Resources.Active);
                            break;

                        case "RAS":
                            iconpath = GetIcon("/images/icons/session_ras_png24.png", row.SessionDisplayName, ObtaTia.UserLockLibrary.Properties.Resources.RasSession);
                            break;

                        case "IIS":
                            iconpath = GetIcon("/images/icons/session_iis_png24.png", row.SessionDisplayName, ObtaTia.UserLockLibrary.Properties.Resources.IisSession);
                            break;
                    }

                    e.Row.Cells[UserSessionGridView.Columns["colSessionDisplayName"].VisibleIndex].Text = iconpath;

                }
            }
        }

        /// <summary>
        /// Paints every data cell with the current group shade and a grey border. DisplayName cells
        /// are replaced by a client-side button whose click opens PopupInstall.aspx in a new
        /// window, posting the row's UserName.
        /// </summary>
        protected void UserSessionGridView_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            e.Cell.BackColor = previousColor;
            e.Cell.BorderColor = Color.FromArgb(94, 94, 94);

            if (e.DataColumn.FieldName == "DisplayName")
            {
                e.Cell.CssClass = "dxgv linkButton";
                e.Cell.Text = "";
                ASPxButton ASPxButtonMessages = new ASPxButton();
                ASPxButtonMessages.AutoPostBack = false;
                ASPxButtonMessages.Text = e.CellValue.ToString();
                ASPxButtonMessages.FocusRectPaddings.Padding = Unit.Pixel(0);
                ASPxButtonMessages.UseSubmitBehavior = false;
                // The postback is raised for ASPxButtonDisplayHistory rather than for the new
                // button, so that control's server-side Command handler receives it.
                System.Web.UI.PostBackOptions options = new System.Web.UI.PostBackOptions(ASPxButtonDisplayHistory);
                options.Argument = (string)e.GetValue("UserName");
                options.RequiresJavaScriptProtocol = true;
                options.PerformValidation = true;
                options.ActionUrl = GetUrl("/PopupInstall.aspx");
                String ASPxButtonMessagesClick = this.Page.ClientScript.GetPostBackEventReference(options);
                // Setting the form target to _blank opens the posted page in a new window. The
                // LostFocus script restores target _self and the current location as action, so
                // later submits stay on this page.
                ASPxButtonMessages.ClientSideEvents.Click = "function(s, e) { document.aspnetForm.target='_blank'; " + ASPxButtonMessagesClick + " }";
                ASPxButtonMessages.ClientSideEvents.LostFocus = "function(s, e) { document.aspnetForm.target='_self'; document.aspnetForm.action=window.location;}";
                e.Cell.Controls.Add(ASPxButtonMessages);
            }
        }

        /// <summary>
        /// Marks the host page to generate, by setting its ActionToDo to "Generate".
        /// </summary>
        protected void link_Click(object sender, EventArgs e)
        {
            (this.Page as UserlockWebAdmin.UserSessions.UserSessionDefault).ActionToDo = "Generate";
        }

        /// <summary>
        /// Paints command cells like data cells. Data cells of the actions column get a Quotas
        /// button that posts the row's UserName to TimeQuotasStatusDefault.aspx in a new window, or
        /// an empty argument when the row is not a ReportedUserSession.
        /// </summary>
        protected void UserSessionGridView_HtmlCommandCellPrepared(object sender, ASPxGridViewTableCommandCellEventArgs e)
        {
            e.Cell.BackColor = previousColor;
            e.Cell.BorderColor = Color.FromArgb(94, 94, 94);

            if (e.CommandColumn.Name == "colActions" && e.CommandCellType == GridViewTableCommandCellType.Data)
            {
                e.Cell.CssClass = "dxgv linkButton";
                ASPxButton ASPxButtonMessages = new ASPxButton();
                ASPxButtonMessages.Text = ObtaTia.UserLockLibrary.Properties.Resources.Quotas;
                ASPxButtonMessages.ImageUrl = UserLockWebPage.GetUrl("/images/icons/timequota.png");
                ASPxButtonMessages.FocusRectPaddings.Padding = (Unit)0;
                ASPxButtonMessages.AutoPostBack = false;
                ASPxButtonMessages.UseSubmitBehavior = false;

                ReportedUserSession session = UserSessionGridView.GetRow(e.VisibleIndex) as ReportedUserSession;

                System.Web.UI.PostBackOptions options = new System.Web.UI.PostBackOptions(ASPxButtonMessages);
                options.Argument = session != null ? session.UserName : "";
                options.RequiresJavaScriptProtocol = true;
                options.PerformValidation = true;
                options.ActionUrl = UserLockWebPage.GetUrl("/UserSessions/TimeQuotasStatusDefault.aspx");
                String ASPxButtonMessagesClick = this.Page.ClientScript.GetPostBackEventReference(options);
                ASPxButtonMessages.ClientSideEvents.Click = "function(s, e) { document.aspnetForm.target='_blank'; " + ASPxButtonMessagesClick + " }";
                ASPxButtonMessages.ClientSideEvents.LostFocus = "function(s, e) { document.aspnetForm.target='_self'; document.aspnetForm.action=window.location;}";
                e.Cell.Controls.Add(ASPxButtonMessages);
            }
        }

        /// <summary>
        /// Handles the postback raised by the DisplayName buttons and sets the host page's
        /// ActionToDo to "Generate".
        /// </summary>
        protected void ASPxButtonDisplayHistory_Command(object sender, CommandEventArgs e)
        {
            (this.Page as UserlockWebAdmin.UserSessions.UserSessionDefault).ActionToDo = "Generate";
        }

        /// <summary>
        /// Builds an HTML fragment: a 16-pixel div showing the image with the encoded tooltip, then
        /// seven non-breaking spaces and the HTML-encoded text. When the browser name is exactly
        /// "IE", the image is drawn through the AlphaImageLoader filter instead of a CSS
        /// background.
        /// </summary>
        public string GetIcon(string imagePath, string text, string altText)
        {
            text = HttpUtility.HtmlEncode(text);
            altText = HttpUtility.HtmlAttributeEncode(altText);
            if (Request.Browser.Browser == "IE")
            {
                return "<div class=\"icon16\" width=\"16\" style=\"background:transparent;filter: progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + GetUrl(imagePath) + "')\" title=\"" + altText + "\"></div>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + text;
            }
            else
            {
                return "<div class=\"icon16\" width=\"16\" style=\"background:url('" + GetUrl(imagePath) + "')\" title=\"" + altText + "\"></div>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + text;
            }
        }

        protected string GetUrl(string file)
        {
            return UserLockWebPage.GetUrl(file);
        }

        /// <summary>
        /// Changing page clears the selection and the select-all checkbox and disables the action
        /// buttons, then recounts the session-less rows for the new page as Page_Load does.
        /// </summary>
        protected void UserSessionGridView_PageIndexChanged(object sender, EventArgs e)
        {
            {
                // Disable multi session if next page
                UserSessions.UserSessionDefault parentPage = (this.Page as UserlockWebAdmin.UserSessions.UserSessionDefault);
                UserlockWebAdmin.UserSessions.UserControls.UserSessionDefault userSessionDefault = parentPage.UserSessionDefault1;
                userSessionDefault.CloseButton.ClientEnabled = false;
                userSessionDefault.LockButton.ClientEnabled = false;
                userSessionDefault.ResetButton.ClientEnabled = false;
                userSessionDefault.SendPopupButton.ClientEnabled = false;
                CheckIfSelectAllDone.Checked = false;
                UserSessionGridView.Selection.UnselectAll();
            }

            //Check if row without session
            UserLockWebPage parentPage2 = this.Page as UserLockWebPage;
            int RowWithoutSelection = 0;
            foreach (var sessionkeyname in UserSessionGridView.GetCurrentPageRowValues("SessionKeyName"))
            {
                if (sessionkeyname.ToString() == "")
                {
                    RowWithoutSelection++;
                }
            } 
            parentPage2.RowsWithoutSelection.Value = RowWithoutSelection.ToString();
        }

        /// <summary>
        /// Session type values are shown through EnumTranlater instead of the raw enum name.
        /// </summary>
        protected void UserSessionGridView_CustomColumnDisplayText(object sender, ASPxGridViewColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "SessionType")
            {
                e.DisplayText = EnumTranlater.Translate((SessionType)e.Value);
            }
        }

        /// <summary>
        /// Builds the OU tree from all of the server's sessions, whatever the grid filter is. Each
        /// OU path is split on '/', and every prefix becomes a node keyed by the cumulative path
        /// with spaces replaced by "#nbsp;". For example "corp/Sales" adds "corp" and "corp/Sales",
        /// and a later "corp/HR" reuses "corp" and adds "corp/HR".
        /// </summary>
        private void CreateNodes()
        {
            TreeListNode previousNode = null;
            TreeListNode ouNode = null;
            string naviguationKey = string.Empty;

            // Create the OU Tree
            foreach (ReportedUserSession session in UserLockServer.UserSessions)
            {
                string[] ouNames = session.Ou.SplitEx('/');
                // A session with an empty OU gets the localized local-accounts name as its first
                // level, and that name, encoded the same way, is also stored in
                // LocalAccountResourceValue.
                if (string.IsNullOrEmpty(session.Ou))
                {
                    ouNames[0] = ObtaTia.UserLockLibrary.Properties.Resources.LocalAccounts;
                    LocalAccountResourceValue.Value = ObtaTia.UserLockLibrary.Properties.Resources.LocalAccounts.Replace(" ", "#nbsp;");
                }
                // previousNode is never reassigned, so each path starts again from the root.
                ouNode = previousNode;
                naviguationKey = "";
                for (int ouIndex = 0; ouIndex < ouNames.Length; ouIndex++)
                {
                    if (naviguationKey == "")
                    {
                        naviguationKey = ouNames[ouIndex].Replace(" ", "#nbsp;");
                    }
                    else
                    {
                        naviguationKey += "/" + ouNames[ouIndex].Replace(" ", "#nbsp;");
                    }
                    // Nodes are looked up by key, so a path shared by many sessions creates its
                    // nodes only once.
                    if (UnitTreeList.FindNodeByKeyValue(naviguationKey) == null)
                    {
                        TreeListNode actualNode = UnitTreeList.AppendNode(naviguationKey, ouNode);
                        actualNode["Name"] = ouNames[ouIndex];

                        ouNode = actualNode;
                    }
                    else
                    {
                        ouNode = UnitTreeList.FindNodeByKeyValue(naviguationKey);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the node template: first-level nodes get the servers icon and deeper levels the OU
        /// icon, and the node name is HTML-encoded into the NodeText literal.
        /// </summary>
        protected void UnitTreeList_HtmlDataCellPrepared(object sender, TreeListHtmlDataCellEventArgs e)
        {
            ASPxImage image = (ASPxImage)UnitTreeList.FindDataCellTemplateControl(e.NodeKey, e.Column, "NodeImage");
            image.ImageUrl = UserLockWebPage.GetUrl((e.Level == 1) ? "/images/icons/servers_png24.png" : "/images/icons/orgaUnit_png24.png");

            Literal literal = (Literal)UnitTreeList.FindDataCellTemplateControl(e.NodeKey, e.Column, "NodeText");
            literal.Text = HttpUtility.HtmlEncode(e.CellValue.ToString());
        }

        #endregion

        /// <summary>
        /// Controls declared in the control's markup.
        /// </summary>
        protected HiddenField LocalAccountResourceValue;
        public HtmlTableCell orgaUnitMargin;
        protected Literal OUTitle;
        protected ASPxTreeList UnitTreeList;
        public HtmlTableCell orgaUnitMarginBis;
        protected ObjectDataSource ObjectDataSource1;
        public ASPxGridView UserSessionGridView;
        protected ASPxButton ASPxButtonDisplayHistory;
        protected ASPxCheckBox CheckIfSelectAllDone;
    }
}
