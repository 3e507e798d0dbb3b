/*
 * Edits a protected account's general settings. These are the account name, five
 * concurrent-session limits (each a checkbox plus a number box), two options and a grid of custom
 * session limits. OnInit takes the account from the hosting Properties page. LoadProperties and
 * ApplyProperties copy values between that account and the editors, with -1 standing for an
 * unticked limit. The ObjectDataSource creation handler gives the grid a CustomLimitsHelper over
 * the same account, so grid edits change that account's CustomSessionLimits list directly.
 * Page_Load keeps the list in view state so that grid changes from earlier postbacks are restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount;

using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;

using UserlockWebAdmin.Controls;

namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    /// <summary>
    /// This class allows the management of the General Settings of a protected account.
    /// </summary>
    public partial class ProtectedAccountGeneralSection : SectionControlBase
    {
        /// <summary>
        /// The protected account being edited.
        /// </summary>
        protected ObtaTia.UserLockLibrary.ProtectedAccount ProtectedAccount;

        /// <summary>
        /// Helper class used to bind limits to the datasource.
        /// </summary>
        public class ProtectedAccountHelper : UserLockDataSourceHelper
        {
            /// <summary>
            /// Stores a protected account.
            /// </summary>
            protected ObtaTia.UserLockLibrary.ProtectedAccount _ProtectedAccount;

            /// <summary>
            /// Parametrized constructor.
            /// </summary>
            /// <param name="protectedAccount"></param>
            public ProtectedAccountHelper(ObtaTia.UserLockLibrary.ProtectedAccount protectedAccount)
            {
                // Only the reference is stored, so every helper method works on the account's own
                // list rather than on a copy.
                _ProtectedAccount = protectedAccount;
            }
        }

        /// <summary>
        /// Helper class used to bind limits to the datasource.
        /// </summary>
        public class CustomLimitsHelper : ProtectedAccountHelper
        {
            /// <summary>
            /// Parametrized constructor.
            /// </summary>
            /// <param name="protectedAccount"></param>
            public CustomLimitsHelper(ObtaTia.UserLockLibrary.ProtectedAccount protectedAccount)
                : base(protectedAccount)
            {
            }

            /// <summary>
            /// Gets the sessions limits.
            /// </summary>
            /// <returns></returns>
            public CustomSessionLimits GetData()
            {
                // The grid's rows are the account's own collection, so changes made by Delete,
                // Update and Insert appear on the next select.
                return _ProtectedAccount.CustomSessionLimits;
            }

            /// <summary>
            /// Find the session limit session of the session limits from the session limit name.
            /// </summary>
            /// <param name="customLimitName"></param>
            /// <returns></returns>
            private CustomSessionLimit FindCustomLimit(string customLimitName)
            {
                // Linear search by exact, case-sensitive name; when names repeat, the first match
                // wins.
                foreach (CustomSessionLimit cs in _ProtectedAccount.CustomSessionLimits)
                {
                    if (cs.Name == customLimitName)
                    {
                        return cs;
                    }
                }

                // Delete and Update treat a null result as nothing to do, so an unknown name
                // changes nothing.
                return null;
            }

            /// <summary>
            /// Removes session limit from the session limits.
            /// </summary>
            /// <param name="name"></param>
            public void Delete(string name)
            {
                CustomSessionLimit cs = FindCustomLimit(name);
                if (cs != null)
                {
                    _ProtectedAccount.CustomSessionLimits.Remove(cs);
                }
            }

            /// <summary>
            /// Updates a session limit in the custom session limits.
            /// </summary>
            /// <param name="name"></param>
            /// <param name="sessionTypes"></param>
            /// <param name="maximum"></param>
            public void Update(string name, SessionType sessionTypes, int maximum)
            {
                // The limit is found by its name, so only Maximum and SessionTypes can be changed;
                // this method cannot rename it.
                CustomSessionLimit cs = FindCustomLimit(name);
                if (cs != null)
                {
                    cs.Maximum = maximum;
                    cs.SessionTypes = sessionTypes;
                }
            }

            /// <summary>
            /// Adds a session limit int the custom session limits.
            /// </summary>
            /// <param name="sessionTypes"></param>
            /// <param name="maximum"></param>
            public void Insert(SessionType sessionTypes, int maximum)
            {
                // Appends to the end of the account's list without checking for an equal limit
                // already there.
                CustomSessionLimit newItem = new CustomSessionLimit(sessionTypes, maximum);
                _ProtectedAccount.CustomSessionLimits.Add(newItem);
            }
        }

        #region Event handler

        /// <summary>
        /// On page load, sets the data bindings for every control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            SessionLimitsGrid = SetStyles(SessionLimitsGrid);

            // Backup mode makes every editor read-only and hides the grid's command column, so no
            // limit can be added, edited or deleted. The view-state round trip in the else branch
            // is skipped in this mode.
            if (UserLockServer.ServerType == ServerMode.Backup)
            {
                textEditAccountName.Enabled = false;
                textEditAllowedTerminalSessions.Enabled = false;
                checkEditAllowedTerminalSessions.Enabled = false;
                textEditAllowedWorkstationSessions.Enabled = false;
                checkEditAllowedWorkstationSessions.Enabled = false;
                textEditAllowedInteractiveSessions.Enabled = false;
                checkEditAllowedInteractiveSessions.Enabled = false;
                textEditAllowedRASSessions.Enabled = false;
                checkEditAllowedRASSessions.Enabled = false;
                textEditAllowedIisSessions.Enabled = false;
                checkEditAllowedIisSessions.Enabled = false;
                checkEditAllowLogoffPrevious.Enabled = false;
                checkEditWelcomeMessage.Enabled = false;

                SessionLimitsGrid.Columns[0].Visible = false;
                // Column 0 is taken to be the command column, both here and in the button captions
                // set further down.
                GridViewCommandColumn cmd = SessionLimitsGrid.Columns[0] as GridViewCommandColumn;
                if (cmd != null)
                {
                    cmd.DeleteButton.Visible = false;
                    cmd.NewButton.Visible = false;
                    cmd.EditButton.Visible = false;
                    SessionLimitsGrid.Columns[0].Visible = false; //Because doesn't work.
                }
            }
            else
            {
                //Happens when the page is reloaded.
                CustomSessionLimits customSessionLimitsVS = ViewState["CustomSessionLimits"] as CustomSessionLimits;
                // On a first request nothing is stored yet, so the account's own list stays. On a
                // postback the list saved last time replaces it, which carries grid edits from one
                // request to the next.
                if (customSessionLimitsVS != null)
                {
                    ProtectedAccount.CustomSessionLimits = customSessionLimitsVS;
                }
                // The list is stored again on every load, so view state holds the list the grid is
                // working on. The list type must be serialisable for view state.
                ViewState["CustomSessionLimits"] = ProtectedAccount.CustomSessionLimits;
            }

            labelControlAccountName.Text = GetString("labelControlAccountName.Text");

            LabelNbSessions.Text = GetString("groupControlNbSessions.Text");

            checkEditAllowedWorkstationSessions.Text = GetString("checkEditAllowedWorkstationSessions.Properties.Caption");

            checkEditAllowedTerminalSessions.Text = GetString("checkEditAllowedTerminalSessions.Properties.Caption");

            checkEditAllowedInteractiveSessions.Text = GetString("checkEditAllowedInteractiveSessions.Properties.Caption");

            checkEditAllowedRASSessions.Text = GetString("checkEditAllowedRASSessions.Properties.Caption");

            // This resource key writes IIS in capitals, unlike the field name.
            checkEditAllowedIisSessions.Text = GetString("checkEditAllowedIISSessions.Properties.Caption");

            LabelCustomSessionsLimit.Text = GetString("groupControlCustomSessionsLimit.Text");

            // Columns are looked up by field name here. Renaming SessionTypes or Maximum in the
            // markup breaks these lines and the NewValues keys used in the row handlers.
            SessionLimitsGrid.Columns["SessionTypes"].Caption = GetString("gridColumnSessionType.Caption");
            SessionLimitsGrid.Columns["Maximum"].Caption = GetString("gridColumnLimit.Caption");

            checkEditAllowLogoffPrevious.Text = GetString("checkEditAllowLogoffPrevious.Properties.Caption"); ;

            checkEditWelcomeMessage.Text = GetString("checkEditWelcomeMessage.Properties.Caption");

            (SessionLimitsGrid.Columns[0] as GridViewCommandColumn).DeleteButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.Delete;
            (SessionLimitsGrid.Columns[0] as GridViewCommandColumn).NewButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.New;
            (SessionLimitsGrid.Columns[0] as GridViewCommandColumn).EditButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.Edit;

            // The edit form caption and, later, the Maximum label reuse the resources of the
            // library's CustomSessionLimitForm.
            SessionLimitsGrid.SettingsText.PopupEditFormCaption = UserLockGlobal.GetString("$this.Text", typeof(ObtaTia.UserLockLibrary.Forms.CustomSessionLimitForm));
            SessionLimitsGrid.SettingsText.CommandUpdate = ObtaTia.UserLockLibrary.Properties.Resources.Update;
            SessionLimitsGrid.SettingsText.CommandCancel = ObtaTia.UserLockLibrary.Properties.Resources.Cancel;
            SessionLimitsGrid.SettingsText.EmptyDataRow = ObtaTia.UserLockLibrary.Properties.Resources.NoDataToDisplay;
        }

        protected override Type WinFormControlType
        {
            get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount.ProtectedAccountGeneralSection); }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // OnInit runs before Page_Load, so the account is set before the view-state list is
            // applied to it. The cast requires this control to sit on the Properties page; on any
            // other page the member access throws.
            ProtectedAccount = (Page as UserlockWebAdmin.ProtectedAccount.Properties)._ProtectedAccount;
        }

        /// <summary>
        /// Hydrates the web control with the values of the datasource.
        /// </summary>
        /// <param name="propertyObject"></param>
        public override void LoadProperties(object propertyObject)
        {
            // An argument that is not an account leaves all editors unchanged.
            ObtaTia.UserLockLibrary.ProtectedAccount protectedAccountObject = propertyObject as ObtaTia.UserLockLibrary.ProtectedAccount;
            if (protectedAccountObject != null)
            {
                textEditAccountName.Text = protectedAccountObject.AccountName;

                // Interactive maps to NbConcurrentLogins. A stored -1 clears the checkbox and
                // empties the box, while any other value, e.g. 3, ticks it and shows "3". The four
                // limits below follow the same rule.
                checkEditAllowedInteractiveSessions.Checked = protectedAccountObject.NbConcurrentLogins == -1 ? false : true;
                textEditAllowedInteractiveSessions.Text = protectedAccountObject.NbConcurrentLogins == -1 ? string.Empty : protectedAccountObject.NbConcurrentLogins.ToString();


                checkEditAllowedWorkstationSessions.Checked = protectedAccountObject.NbConcurrentWorkstations == -1 ? false : true;
                textEditAllowedWorkstationSessions.Text = protectedAccountObject.NbConcurrentWorkstations == -1 ? string.Empty : protectedAccountObject.NbConcurrentWorkstations.ToString();

                checkEditAllowedTerminalSessions.Checked = protectedAccountObject.NbConcurrentTerminals == -1 ? false : true;
                textEditAllowedTerminalSessions.Text = protectedAccountObject.NbConcurrentTerminals == -1 ? string.Empty : protectedAccountObject.NbConcurrentTerminals.ToString();

                checkEditAllowedRASSessions.Checked = protectedAccountObject.RasNbConcurrent == -1 ? false : true;
                textEditAllowedRASSessions.Text = protectedAccountObject.RasNbConcurrent == -1 ? string.Empty : protectedAccountObject.RasNbConcurrent.ToString();

                checkEditAllowedIisSessions.Checked = protectedAccountObject.IisNbConcurrentMax == -1 ? false : true;
                textEditAllowedIisSessions.Text = protectedAccountObject.IisNbConcurrentMax == -1 ? string.Empty : protectedAccountObject.IisNbConcurrentMax.ToString();

                checkEditAllowLogoffPrevious.Checked = protectedAccountObject.AllowClosePrevious;

                checkEditWelcomeMessage.Checked = protectedAccountObject.DisplayWelcomeMessage;
            }
        }

        /// <summary>
        /// Applies changes made in the web control to the datasource.
        /// </summary>
        /// <param name="propertyObject"></param>
        public override void ApplyProperties(object propertyObject)
        {
            // Only the limits and the two options are written back; the account name box is not.
            ObtaTia.UserLockLibrary.ProtectedAccount item = propertyObject as ObtaTia.UserLockLibrary.ProtectedAccount;

            // A limit is stored only when its checkbox is ticked and its box is not empty;
            // otherwise -1 is stored. For example, ticked with "5" stores 5, while ticked with ""
            // or unticked with "5" stores -1. Convert.ToInt32 throws on non-numeric text.
            item.NbConcurrentLogins = checkEditAllowedInteractiveSessions.Checked && !string.IsNullOrEmpty(textEditAllowedInteractiveSessions.Text) ?
                            Convert.ToInt32(textEditAllowedInteractiveSessions.Text) : -1;

            item.NbConcurrentWorkstations = checkEditAllowedWorkstationSessions.Checked && !string.IsNullOrEmpty(textEditAllowedWorkstationSessions.Text) ?
                            Convert.ToInt32(textEditAllowedWorkstationSessions.Text) : -1;

            item.NbConcurrentTerminals = checkEditAllowedTerminalSessions.Checked && !string.IsNullOrEmpty(textEditAllowedTerminalSessions.Text) ?
                            Convert.ToInt32(textEditAllowedTerminalSessions.Text) : -1;

            item.RasNbConcurrent = checkEditAllowedRASSessions.Checked && !string.IsNullOrEmpty(textEditAllowedRASSessions.Text) ?
                            Convert.ToInt32(textEditAllowedRASSessions.Text) : -1;

            item.IisNbConcurrentMax = checkEditAllowedIisSessions.Checked && !string.IsNullOrEmpty(textEditAllowedIisSessions.Text) ?
                            Convert.ToInt32(textEditAllowedIisSessions.Text) : -1;

            item.AllowClosePrevious = checkEditAllowLogoffPrevious.Checked;

            item.DisplayWelcomeMessage = checkEditWelcomeMessage.Checked;
        }


        protected void ObjectDataSource1_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            // Each time the data source needs its object, it gets a new helper over the current
            // account, so the grid works on the list set up in Page_Load.
            e.ObjectInstance = new CustomLimitsHelper(ProtectedAccount);
        }

        protected void SessionLimitsGrid_RowInserting(object sender, DevExpress.Web.Data.ASPxDataInsertingEventArgs e)
        {
            ASPxTextBox txtLimit = SessionLimitsGrid.FindEditFormTemplateControl("MaximumTextBox") as ASPxTextBox;
            // The edit form uses template controls, not bound editors, so their values are copied
            // into NewValues by hand. Maximum goes in as text and SessionTypes as the control's
            // string value, and the data source converts them to the parameters of Insert.
            e.NewValues["Maximum"] = txtLimit.Text;
            SessionTypesEditControl cboKind = SessionLimitsGrid.FindEditFormTemplateControl("SessionTypesEditControlLimit") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = cboKind.SessionTypes;
        }

        protected void SessionLimitsGrid_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
        {
            ASPxTextBox txtLimit = SessionLimitsGrid.FindEditFormTemplateControl("MaximumTextBox") as ASPxTextBox;
            // Uses the same copying as for inserts, so Update receives the edited values from the
            // template controls.
            e.NewValues["Maximum"] = txtLimit.Text;
            SessionTypesEditControl cboKind = SessionLimitsGrid.FindEditFormTemplateControl("SessionTypesEditControlLimit") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = cboKind.SessionTypes;
        }

        /// <summary>
        /// A non-empty RowError stops the insert or update and shows the message in the edit form.
        /// </summary>
        protected void SessionLimitsGrid_RowValidating(object sender, DevExpress.Web.Data.ASPxDataValidationEventArgs e)
        {
            SessionTypesEditControl cboKind = SessionLimitsGrid.FindEditFormTemplateControl("SessionTypesEditControlLimit") as SessionTypesEditControl;
            ASPxTextBox txtLimit = SessionLimitsGrid.FindEditFormTemplateControl("MaximumTextBox") as ASPxTextBox;
            string errorMessage = string.Empty;


            // The selection is compared as a string, so a control with no session type chosen must
            // report "None" for this check to catch it.
            if (cboKind.SessionTypes == SessionType.None.ToString())
            {
                errorMessage += string.Format("<li>{0}</li>", ObtaTia.UserLockLibrary.Properties.Resources.TimeFrameInvalidSessionType);
            }

            int maximum;
            // TryParse accepts any Int32, including 0 and negative numbers. Input such as "abc" or
            // "1.5" fails and adds the second message.
            if (!int.TryParse(txtLimit.Text, out maximum))
            {
                errorMessage += string.Format("<li>{0}</li>", "The maximum must be a whole number.");
            }

            // Each message is collected as an <li> item, so both errors can appear together in one
            // list.
            if (errorMessage != string.Empty)
            {
                e.RowError = "<ul class=\"errorList\">" + errorMessage + "</ul>";
            }
        }

        /// <summary>
        /// The label exists only once the edit form has been created from its template, so its text
        /// is set here and not in Page_Load.
        /// </summary>
        protected void SessionLimitsGrid_HtmlEditFormCreated(object sender, ASPxGridViewEditFormEventArgs e)
        {
            (SessionLimitsGrid.FindEditFormTemplateControl("ASPxLabelMax") as ASPxLabel).Text = UserLockGlobal.GetString("labelMaximum.Text", typeof(ObtaTia.UserLockLibrary.Forms.CustomSessionLimitForm));
        }
        #endregion
    }
}
