/*
 * A grid control that lists the server's messages and lets the user edit their text. Page_Load
 * styles the grid, applies the page size chosen in the options control, hides the action column on
 * a backup server and localizes the captions. The ObjectDataSource gets a MessagesHelper bound to
 * the page's server through ObjectCreating; its GetData feeds the grid and its Update writes one
 * message back and refreshes the server's cached messages. RowUpdating copies the edited text out
 * of the edit form template into the new values before that Update runs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Export;
using DevExpress.Web.ASPxTreeList;
using ObtaTia.UserLockLibrary;
using Properties = ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin.Message.UserControls
{	
	public class MessagesDefault : UserControlPage
	{
        protected ObjectDataSource ObjectDataSource1;
        protected Label LabelMessages;
        protected UserlockWebAdmin.Controls.GridviewOptions GridviewOptions1;
        protected UserlockWebAdmin.Controls.ExportList ExportList1;
        protected ASPxGridView MessageGridView;
        protected ASPxGridViewExporter MessagesGridViewExporter;

        protected void Page_Load(object sender, EventArgs e)
        {
            MessageGridView = SetStyles(MessageGridView);

            SetPageLength(MessageGridView, GridviewOptions1.NbItemsComboBox.Value);

            // On a backup server the action column is hidden along with its edit button, so
            // messages can be read but not edited there; if column 0 is not a command column
            // nothing is hidden.
            if (UserLockServer.ServerType == ServerMode.Backup)
            {
                var commandColumn = MessageGridView.Columns[0] as GridViewCommandColumn;
                if (commandColumn != null)
                {
                    commandColumn.EditButton.Visible = false;
                    MessageGridView.Columns[0].Visible = false;
                }
            }


            LabelMessages.Text = Properties.Resources.Messages;

            // The casts below treat column 0 as a GridViewCommandColumn, so it must stay first in
            // the grid markup.
            MessageGridView.Columns[0].Caption = Properties.Resources.Actions;
            (MessageGridView.Columns[0] as GridViewCommandColumn).EditButton.Text = Properties.Resources.Edit;
            (MessageGridView.Columns[0] as GridViewCommandColumn).ClearFilterButton.Text = Properties.Resources.Clear;

            // The data column captions come from keys read through GetString, while the command
            // texts come from the shared resources.
            MessageGridView.Columns["MessageId"].Caption = GetString("colMessageId.Caption");
            MessageGridView.Columns["Value"].Caption = GetString("colValue.Caption");

            MessageGridView.SettingsText.CommandUpdate = Properties.Resources.Update;
            MessageGridView.SettingsText.CommandCancel = Properties.Resources.Cancel;

        }

        protected override Type WinFormControlType
        {
            get { return typeof (ObtaTia.UserLockLibrary.Controls.MessagesControl); }
        }

        /// <summary>
        /// Each read builds and returns a new list, which is empty.
        /// </summary>
        public List<string> Selection
        {
            get
            {
                var result = new List<string>();

                return result;
            }
        }

        /// <summary>
        /// The edit form is a template, so the grid does not collect the edited text itself; it is
        /// read from the NewMessageValue memo inside EditPanel and stored as "Value", which the
        /// data source passes as the value parameter of MessagesHelper.Update.
        /// </summary>
        protected void MessageGridView_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
        {
            var startPanel = MessageGridView.FindEditFormTemplateControl("EditPanel") as DevExpress.Web.ASPxPanel.ASPxPanel;
            var newMessageMemo = startPanel.FindControl("NewMessageValue") as DevExpress.Web.ASPxEditors.ASPxMemo;

            e.NewValues["Value"] = newMessageMemo.Text;
        }

        /// <summary>
        /// Data command cells get a pale background, and every command cell gets the same gray
        /// border that HtmlDataCellPrepared gives data cells, so the action column matches the rest
        /// of the grid.
        /// </summary>
        protected void MessageGridView_HtmlCommandCellPrepared(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewTableCommandCellEventArgs e)
        {
            if (e.CommandCellType == GridViewTableCommandCellType.Data)
            {
                e.Cell.BackColor = System.Drawing.Color.FromArgb(243, 229, 186);
            }
            e.Cell.BorderColor = System.Drawing.Color.FromArgb(94, 94, 94);
        }

        protected void MessageGridView_HtmlDataCellPrepared(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewTableDataCellEventArgs e)
        {
            e.Cell.BorderColor = System.Drawing.Color.FromArgb(94, 94, 94);
        }

        /// <summary>
        /// MessagesHelper has no parameterless constructor, so the data source cannot create it by
        /// itself; this handler supplies one wired to this page's server.
        /// </summary>
        protected void ObjectDataSource1_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            e.ObjectInstance = new MessagesHelper(UserLockServer);
        }

        /// <summary>
        /// The label inside the edit template is localized each time the edit form is built, since
        /// the template markup holds no resource text.
        /// </summary>
        protected void MessageGridView_HtmlEditFormCreated(object sender, ASPxGridViewEditFormEventArgs e)
        {
            var startPanel = MessageGridView.FindEditFormTemplateControl("EditPanel") as DevExpress.Web.ASPxPanel.ASPxPanel;
            var messageLabel = startPanel.FindControl("ASPxLabelMessage") as DevExpress.Web.ASPxEditors.ASPxLabel;
            messageLabel.Text = Properties.Resources.Message;
        }


        public class MessagesHelper : UserLockDataSourceHelper
        {
            UserLockServer _UserLockServer;

            public MessagesHelper(UserLockServer userLockServer)
            {
                _UserLockServer = userLockServer;
            }

            public Messages GetData()
            {
                return _UserLockServer.Messages;
            }

            /// <summary>
            /// Sends the value under the key "MESSAGE SET " plus the id; for id X the key is
            /// "MESSAGE SET X". Refreshing Messages afterwards lets the next GetData return the new
            /// text.
            /// </summary>
            public void Update(string messageId, string value)
            {
                _UserLockServer.Connection.SetString("MESSAGE SET " + messageId, value);
                _UserLockServer.Refresh(ServerDataElement.Messages);
            }
        }

    }
}
