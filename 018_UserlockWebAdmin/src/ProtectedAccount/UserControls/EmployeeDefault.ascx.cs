/*
 * Lists the server's protected accounts in a grid and lets the user add them, delete them and open
 * their properties. On every load, Page_Load styles and pages the grid and localizes its captions.
 * It also enables Properties only when one row is selected, and hides New and Delete on a backup
 * server. The grid reads and writes through an ObjectDataSource, whose ObjectCreating handler
 * wraps the page's server connection in a ProtectedAccountsHelper. RowInserting turns the edit
 * form's text box and radio buttons into the AccountName and Type values that reach Insert. Row
 * and cell events then replace raw values with readable text and add a Properties button to each
 * data row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.Data;
using DevExpress.Web.ASPxEditors;
using UserlockWebAdmin.Controls;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Controls;

namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    public class ProtectedAccountDefault : UserControlPage
    {
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected System.Web.UI.WebControls.Label LabelProtectedAccounts;
        protected GridviewOptions GridviewOptions1;
        protected DevExpress.Web.ASPxEditors.ASPxButton PropertiesButton;
        protected ExportList ExportList1;
        protected DevExpress.Web.ASPxGridView.ASPxGridView ProtectedAccountGridView;
        protected DevExpress.Web.ASPxEditors.ASPxButton ASPxButtonDisplayProperties;

        /// <summary>
        /// Runs on every request, including postbacks, so styles, page length and localized text
        /// are applied again each time.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ProtectedAccountGridView = SetStyles(ProtectedAccountGridView);
            SetPageLength(ProtectedAccountGridView, GridviewOptions1.NbItemsComboBox.Value);

            // Properties works on exactly one account. Zero or several selected rows disable the
            // button.
            if (ProtectedAccountGridView.Selection.Count == 1)
            {
                PropertiesButton.Enabled = true;
            }
            else
            {
                PropertiesButton.Enabled = false;
            }

            // A backup server gets no New or Delete buttons, and the action column shrinks to 70
            // because fewer buttons remain. Column 0 is assumed to be the command column.
            if (UserLockServer.ServerType == ServerMode.Backup)
            {
                GridViewCommandColumn commandCol = ProtectedAccountGridView.Columns[0] as GridViewCommandColumn;
                if(commandCol!=null){
                    commandCol.DeleteButton.Visible = false;
                    commandCol.NewButton.Visible = false;
                    ProtectedAccountGridView.Columns[0].Width = 70;
                }
            }

            //Set images url
            PropertiesButton.Image.Url = UserLockWebPage.GetUrl("/images/icons/properties_png8.png");
            PropertiesButton.Image.UrlDisabled = UserLockWebPage.GetUrl("/images/icons/properties_disabled_png8.png");

            //Set Text from language file 
            LabelProtectedAccounts.Text = ObtaTia.UserLockLibrary.Properties.Resources.ProtectedAccounts;
            PropertiesButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.Properties;
            
            // The casts below assume column 0 is a GridViewCommandColumn. Moving or replacing that
            // column makes them throw.
            ProtectedAccountGridView.Columns[0].Caption = ObtaTia.UserLockLibrary.Properties.Resources.Actions;
            ((GridViewCommandColumn)ProtectedAccountGridView.Columns[0]).DeleteButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.Delete;
            ((GridViewCommandColumn)ProtectedAccountGridView.Columns[0]).NewButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.New;
            ((GridViewCommandColumn)ProtectedAccountGridView.Columns[0]).ClearFilterButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.Clear;
            // Named columns are found by field name, and their captions come from keys of the form
            // colName.Caption.
            ProtectedAccountGridView.Columns["AccountName"].Caption = GetString("colAccountName.Caption");
            ProtectedAccountGridView.Columns["NbConcurrentLogins"].Caption = GetString("colNbConcurrentLogins.Caption");
            ProtectedAccountGridView.Columns["NbConcurrentWorkstations"].Caption = GetString("colNbConcurrentWorkstations.Caption");
            ProtectedAccountGridView.Columns["NbConcurrentTerminals"].Caption = GetString("colNbConcurrentTerminals.Caption");
            ProtectedAccountGridView.Columns["RasNbConcurrent"].Caption = GetString("colRasNbConcurrent.Caption");
            ProtectedAccountGridView.Columns["PopupRecipient"].Caption = GetString("colPopupRecipient.Caption");
            ProtectedAccountGridView.Columns["EmailRecipient"].Caption = GetString("colEmailRecipient.Caption");
            ProtectedAccountGridView.Columns["PopupLoginNotification"].Caption = GetString("colPopupLoginNotification.Caption");
            ProtectedAccountGridView.Columns["EmailLoginNotification"].Caption = GetString("colEmailLoginNotification.Caption");
            ProtectedAccountGridView.Columns["PopupLogoffNotification"].Caption = GetString("colPopupLogoffNotification.Caption");
            ProtectedAccountGridView.Columns["EmailLogoffNotification"].Caption = GetString("colEmailLogoffNotification.Caption"); ;
            // The popup edit form is the add dialog, so its caption asks for a user, group or OU.
            ProtectedAccountGridView.SettingsText.PopupEditFormCaption = ObtaTia.UserLockLibrary.Properties.Resources.AddUserGroupOu;
            ProtectedAccountGridView.SettingsText.CommandUpdate = ObtaTia.UserLockLibrary.Properties.Resources.Update;
            ProtectedAccountGridView.SettingsText.CommandCancel = ObtaTia.UserLockLibrary.Properties.Resources.Cancel;
        }

        /// <summary>
        /// Data source helper for the protected accounts
        /// </summary>
        public class ProtectedAccountsHelper : UserLockDataSourceHelper
        {
            /// <summary>
            /// Holds the server connection that every data operation goes through. A new helper is
            /// built for each ObjectDataSource operation.
            /// </summary>
            private ObtaTia.UserLockLibrary.UserLockServer _UserLockServer;

            public ProtectedAccountsHelper(ObtaTia.UserLockLibrary.UserLockServer userLockServer)
            {
                _UserLockServer = userLockServer;
            }

            /// <summary>
            /// Hands back whatever the server's ProtectedAccounts property returns. No filtering or
            /// sorting happens here.
            /// </summary>
            public ObtaTia.UserLockLibrary.ProtectedAccounts GetData()
            {
                return _UserLockServer.ProtectedAccounts;
            }

            /// <summary>
            /// Deletion needs only the account name; the account type plays no part.
            /// </summary>
            public void Delete(string accountName)
            {
                _UserLockServer.DeleteProtectedAccount(accountName);
            }

            /// <summary>
            /// Picks the server add call by type. Any type outside the three cases leaves result
            /// false and therefore throws.
            /// </summary>
            public void Insert(string accountName, ProtectedAccountType type)
            {
                bool result = false;
                switch (type)
                {
                    case ProtectedAccountType.User:
                        result = _UserLockServer.AddProtectedUser(accountName);
                        break;
                    case ProtectedAccountType.Group:
                        result = _UserLockServer.AddProtectedGroup(accountName);
                        break;
                    case ProtectedAccountType.Ou:
                        result = _UserLockServer.AddProtectedOu(accountName);
                        break;
                }

                // A failed add becomes an exception carrying the connection's last message, so the
                // insert fails visibly instead of looking successful.
                if (!result)
                {
                    throw new Exception(_UserLockServer.Connection.LastMessage);
                }
            }
        }

        /// <summary>
        /// Reports ProtectedAccountsControl to the base class as this control's WinForms type.
        /// </summary>
        protected override Type WinFormControlType
        {
            get { return typeof(ProtectedAccountsControl); }
        }

        /// <summary>
        /// Return the current selection
        /// </summary>
        public List<string> Selection
        {
            // Collects the AccountName values of the selected rows, in the order the grid returns
            // them. The list is empty when nothing is selected.
            get
            {
                List<string> AccountsNames = new List<string>();
                foreach (object name in ProtectedAccountGridView.GetSelectedFieldValues("AccountName"))
                {
                    AccountsNames.Add(name.ToString());
                }
                return AccountsNames;
            }
        }

        /// <summary>
        /// Return the selected AccountName
        /// </summary>
        public string SelectedAccount
        {
            // Checking the count first keeps Selection[0] from throwing on an empty selection.
            // With several rows selected, the first name in the list is returned.
            get
            {
                if (ProtectedAccountGridView.Selection.Count > 0)
                {
                    return Selection[0];
                }
                return null;
            }
        }

        /// <summary>
        /// ObjectDataSource would otherwise try a parameterless constructor, which the helper
        /// lacks. This handler supplies an instance bound to the current page's server.
        /// </summary>
        protected void ObjectDataSource1_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            e.ObjectInstance = new ProtectedAccountsHelper(UserLockServer);
        }

        /// <summary>
        /// GetRow gives the bound account for the row, or null when there is none. Rows with a
        /// single cell are also skipped, so only full data rows are rewritten.
        /// </summary>
        protected void ProtectedAccountGridView_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            ObtaTia.UserLockLibrary.ProtectedAccount account = (ObtaTia.UserLockLibrary.ProtectedAccount)ProtectedAccountGridView.GetRow(e.VisibleIndex);
            if (e.Row.Cells.Count > 1 && account != null)
            {
                // For an OU, the short name is replaced by its full name.
                if (account.Type == ProtectedAccountType.Ou)
                {
                    e.Row.Cells[ProtectedAccountGridView.Columns["AccountName"].Index].Text = account.FullName;
                }
                // A value of -1 means no limit. For example, NbConcurrentLogins = -1 makes cell 2
                // read Unlimited. Cells 2 to 5 and 8 to 11 are addressed by position, so
                // reordering the grid's columns shifts which text lands where.
                if (account.NbConcurrentLogins == -1)
                { e.Row.Cells[2].Text = ObtaTia.UserLockLibrary.Properties.Resources.Unlimited; }
                if (account.NbConcurrentWorkstations == -1)
                { e.Row.Cells[3].Text = ObtaTia.UserLockLibrary.Properties.Resources.Unlimited; }
                if (account.NbConcurrentTerminals == -1)
                { e.Row.Cells[4].Text = ObtaTia.UserLockLibrary.Properties.Resources.Unlimited; }
                if (account.RasNbConcurrent == -1)
                { e.Row.Cells[5].Text = ObtaTia.UserLockLibrary.Properties.Resources.Unlimited; }
                // The four notification flags are shown as Enabled or Disabled text rather than
                // raw booleans.
                e.Row.Cells[8].Text = account.PopupLoginNotification ? ObtaTia.UserLockLibrary.Properties.Resources.Enabled : ObtaTia.UserLockLibrary.Properties.Resources.Disabled;
                e.Row.Cells[9].Text = account.EmailLoginNotification ? ObtaTia.UserLockLibrary.Properties.Resources.Enabled : ObtaTia.UserLockLibrary.Properties.Resources.Disabled;
                e.Row.Cells[10].Text = account.PopupLogoffNotification ? ObtaTia.UserLockLibrary.Properties.Resources.Enabled : ObtaTia.UserLockLibrary.Properties.Resources.Disabled;
                e.Row.Cells[11].Text = account.EmailLogoffNotification ? ObtaTia.UserLockLibrary.Properties.Resources.Enabled : ObtaTia.UserLockLibrary.Properties.Resources.Disabled;

            }
        }

        /// <summary>
        /// Retrieve inserting values
        /// </summary>
        protected void ProtectedAccountGridView_RowInserting(object sender, ASPxDataInsertingEventArgs e)
        {
            // The edit form is a template, so values are read from its controls by ID, and a
            // missing ID makes the cast fail. When no radio button is checked, Type is left unset.
            e.NewValues["AccountName"] = ((ASPxTextBox)ProtectedAccountGridView.FindEditFormTemplateControl("AccountNameTextBox")).Text;
            if (((ASPxRadioButton)ProtectedAccountGridView.FindEditFormTemplateControl("UserAccountRadio")).Checked)
            {
                e.NewValues["Type"] = ProtectedAccountType.User;
            }
            else if (((ASPxRadioButton)ProtectedAccountGridView.FindEditFormTemplateControl("GroupAccountRadio")).Checked)
            {
                e.NewValues["Type"] = ProtectedAccountType.Group;
            }
            else if (((ASPxRadioButton)ProtectedAccountGridView.FindEditFormTemplateControl("OuAccountRadio")).Checked)
            {
                e.NewValues["Type"] = ProtectedAccountType.Ou;
            }
        }

        /// <summary>
        /// Adds the Properties button to the command cells
        /// </summary>
        protected void ProtectedAccountGridView_HtmlCommandCellPrepared(object sender, ASPxGridViewTableCommandCellEventArgs e)
        {
            // Only data cells of the colActions column get the extra button. New, delete and
            // filter cells keep their standard look.
            if (e.CommandColumn.Name == "colActions" && e.CommandCellType == GridViewTableCommandCellType.Data)
            {
                e.Cell.Style.Add("width", "200px"); 
                e.Cell.CssClass = "dxgv linkButton";
                ASPxButton btnProperty = new ASPxButton();
                btnProperty.Text = ObtaTia.UserLockLibrary.Properties.Resources.Properties;
                btnProperty.FocusRectPaddings.Padding = 0;
                btnProperty.AutoPostBack = false;
                btnProperty.UseSubmitBehavior = false;
                // The postback targets ASPxButtonDisplayProperties with the row key as its
                // argument and posts the form to Properties.aspx. The key is cast to string, so
                // the grid's key field must hold strings.
                PostBackOptions postBack = new PostBackOptions(ASPxButtonDisplayProperties);
                postBack.Argument = (string)e.KeyValue;
                postBack.RequiresJavaScriptProtocol = true;
                postBack.PerformValidation = true;
                postBack.ActionUrl = UserLockWebPage.GetUrl("/ProtectedAccount/Properties.aspx");
                string postBackCode = Page.ClientScript.GetPostBackEventReference(postBack);
                // The click first runs ulNewWindow, then the cross-page postback. On LostFocus the
                // form's target is reset to _self and its action to the current URL, so later
                // posts from this page come back here.
                btnProperty.ClientSideEvents.Click = "function(s, e) { ulNewWindow(); " + postBackCode + " }";
                btnProperty.ClientSideEvents.LostFocus = "function(s, e) { document.aspnetForm.target='_self'; document.aspnetForm.action=window.location;}";
                e.Cell.Controls.Add(btnProperty);
            }
            // The filter row gets its own background colour. Every command cell, and every data
            // cell in the handler below, gets the same border colour.
            if (e.CommandCellType == GridViewTableCommandCellType.Filter)
            {
                e.Cell.BackColor = Color.FromArgb(243, 229, 186);
            }
            e.Cell.BorderColor = Color.FromArgb(94, 94, 94);
        }

        protected void ProtectedAccountGridView_HtmlDataCellPrepared(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewTableDataCellEventArgs e)
        {
            e.Cell.BorderColor = Color.FromArgb(94, 94, 94);
        }

        protected void ObjectDataSource1_Inserted(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                string message = e.Exception.InnerException.Message;
            }
        }

        protected void ProtectedAccountGridView_CustomErrorText(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewCustomErrorTextEventArgs e)
        {
            Exception exception = e.Exception;
        }

        protected void ProtectedAccountGridView_RowDeleting(object sender, ASPxDataDeletingEventArgs e)
        {
            // Clearing the selection keeps a deleted row from staying selected. Page_Load enables
            // Properties from the selection count.
            ProtectedAccountGridView.Selection.UnselectAll();
        }

        protected void ProtectedAccountGridView_HtmlEditFormCreated(object sender, ASPxGridViewEditFormEventArgs e)
        {
            // Template controls exist only once the edit form is built, so they are localized
            // here. The as-casts give null for a missing ID, and the assignments below then throw.
            ASPxLabel lbl1 = ProtectedAccountGridView.FindEditFormTemplateControl("ASPxLabelAccountName") as ASPxLabel;
            ASPxLabel lbl2 = ProtectedAccountGridView.FindEditFormTemplateControl("ASPxLabelAccountType") as ASPxLabel;
            ASPxRadioButton btn1 = ProtectedAccountGridView.FindEditFormTemplateControl("UserAccountRadio") as ASPxRadioButton;
            ASPxRadioButton btn2 = ProtectedAccountGridView.FindEditFormTemplateControl("GroupAccountRadio") as ASPxRadioButton;
            ASPxRadioButton btn3 = ProtectedAccountGridView.FindEditFormTemplateControl("OuAccountRadio") as ASPxRadioButton;

            lbl1.Text = ObtaTia.UserLockLibrary.Properties.Resources.AccountName;
            lbl2.Text = ObtaTia.UserLockLibrary.Properties.Resources.AccountType;
            btn1.Text = ObtaTia.UserLockLibrary.Properties.Resources.User;
            btn2.Text = ObtaTia.UserLockLibrary.Properties.Resources.Group;
            btn3.Text = ObtaTia.UserLockLibrary.Properties.Resources.OrganizationalUnit;

            
        }
    }
}
