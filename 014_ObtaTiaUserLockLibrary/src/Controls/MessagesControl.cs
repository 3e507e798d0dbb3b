/*
 * Shows a server's message texts in a two-column grid and sends edits straight to the server. On
 * Load it sets the header title, builds the action panel and calls RefreshView. RefreshView binds
 * a new Messages collection while the server is connected and clears the grid otherwise. The
 * cell-changed handler pushes the edited Message with SetInfo and, on failure, shows the
 * connection's last message and reloads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Controls
{
    /// <summary>
    /// Panel of a server's "Messages" node: the customizable texts the server shows to users. The
    /// id column is read-only; a text edited in the grid is written to the server at once.
    /// </summary>
    public class MessagesControl : ServerItemControlBase
    {
        private GridControl gridControlMessages;
        private GridView gridViewMessages;
        private GridColumn colMessageId;
        private GridColumn colValue;

        public MessagesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The server constructor also hides the total count label, which the parameterless
        /// constructor leaves as is.
        /// </summary>
        public MessagesControl(UserLockServer userLockServer)
            : base(userLockServer)
        {
            InitializeComponent();
            headerControl1.LabelTotalCountVisible = false;
        }

        private void MessagesControl_Load(object sender, EventArgs e)
        {
            // The header title comes from the main node's configuration.
            headerControl1.LabelControlName = GetMainNodeConfig().Title;
            PrepareActionItems();
            RefreshView();
        }

        public override void PrepareActionItems()
        {
            ActionPanelHelper.Clear();
            NavBarGroup group = ActionPanelHelper.AddActionGroup(Resources.Messages);
            PrepareConfigActions(group);

            NavBarGroup groupView = ActionPanelHelper.AddActionGroup(Resources.View);
            ActionPanelHelper.AddActionItem(groupView, Resources.Refresh, OnRefresh, -1);
        }

        private void OnRefresh(object sender, NavBarLinkEventArgs e)
        {
            RefreshView();
        }

        public override bool SupportRefresh
        {
            get { return true; }
        }

        /// <summary>
        /// Reads the messages again from the server; an unreachable server gives an empty grid.
        /// </summary>
        public override void RefreshView()
        {
            // With the parameterless constructor there is no server, so the grid stays unbound.
            if (_UserLockServer == null)
                return;
            try
            {
                using (new HourGlass())
                {
                    // A null source empties the grid. If creating Messages throws, the error is
                    // shown and the previous source stays bound.
                    gridControlMessages.DataSource = _UserLockServer.Connected ? new Messages(_UserLockServer) : null;
                }
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        private void gridViewMessages_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Rows that are not a Message give null and are ignored.
            Message message = gridViewMessages.GetRow(e.RowHandle) as Message;
            if (message == null)
                return;
            // The grid already wrote the new text into the row; the server keeps it only when
            // SetInfo succeeds, otherwise the texts are read again.
            if (!message.SetInfo())
            {
                // The text shown comes from the connection's LastMessage after the failed SetInfo.
                Global.DisplayError(_UserLockServer.Connection.LastMessage);
                RefreshView();
            }
        }

        /// <summary>
        /// The first split's Panel1 is collapsed, and the grid fills Panel2 of the second split.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessagesControl));
            gridControlMessages = new GridControl();
            gridViewMessages = new GridView();
            colMessageId = new GridColumn();
            colValue = new GridColumn();
            ((ISupportInitialize)gridControlMessages).BeginInit();
            ((ISupportInitialize)gridViewMessages).BeginInit();
            SuspendLayout();

            gridControlMessages.Dock = DockStyle.Fill;
            gridControlMessages.MainView = gridViewMessages;
            gridControlMessages.Name = "gridControlMessages";
            gridControlMessages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewMessages });

            gridViewMessages.Columns.AddRange(new GridColumn[] { colMessageId, colValue });
            gridViewMessages.GridControl = gridControlMessages;
            gridViewMessages.Name = "gridViewMessages";
            gridViewMessages.OptionsView.ShowGroupPanel = false;
            gridViewMessages.CellValueChanged += gridViewMessages_CellValueChanged;

            colMessageId.Caption = resources.GetString("colMessageId.Caption");
            colMessageId.FieldName = "MessageId";
            colMessageId.Name = "colMessageId";
            colMessageId.OptionsColumn.AllowEdit = false;
            colMessageId.Visible = true;
            colMessageId.VisibleIndex = 0;
            colMessageId.Width = 200;

            colValue.Caption = resources.GetString("colValue.Caption");
            colValue.FieldName = "Value";
            colValue.Name = "colValue";
            colValue.Visible = true;
            colValue.VisibleIndex = 1;
            colValue.Width = 500;

            splitContainerMain1.Dock = DockStyle.Fill;
            splitContainerMain1.Panel1Collapsed = true;
            splitContainerMain2.Dock = DockStyle.Fill;
            splitContainerMain2.Panel2.Controls.Add(gridControlMessages);
            Name = "MessagesControl";
            Load += MessagesControl_Load;

            ((ISupportInitialize)gridControlMessages).EndInit();
            ((ISupportInitialize)gridViewMessages).EndInit();
            ResumeLayout(false);
        }
    }
}
