/*
 * Shows a server's RAS user sessions in a read-only DevExpress grid inside the layout inherited
 * from ServerItemControlBase. The designer code builds ten non-editable columns and binds the grid
 * to a binding source typed as ReportedRasSessions, with Panel1 collapsed. When the control loads,
 * the grid is rebound to the server's RasUserSessions, and Panel1's visibility is set from the
 * server.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ObtaTia.UserLockLibrary.Controls
{
	/// <summary>
	/// Represents RasSessions Control
	/// </summary>
	internal class RasSessionsControl : ServerItemControlBase
    {
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public RasSessionsControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="userLockServer"></param>
		public RasSessionsControl(UserLockServer userLockServer) : base(userLockServer)
        {
            // The base constructor receives the server before the designer code runs, so the Load
            // handler has a server to read.
            InitializeComponent();
        }

		#endregion

		#region Event Handlers

		private void RasSessionsControl_Load(object sender, EventArgs e)
		{
			// Replaces the design-time binding source, so the grid's rows come from the server's
			// session collection.
			gridControlRasSessions.DataSource = base._UserLockServer.RasUserSessions;
			// Overrides the designer's collapsed default: Panel1 stays hidden only when
			// CheckAgentAlreadyUsed returns true.
			this.splitContainerMain1.Panel1Collapsed = UserLockGlobal.CheckAgentAlreadyUsed(base._UserLockServer);
		}
		#endregion

		#region dispose

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so the null check is what keeps this
			// from throwing.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// Runs in every case, so the base control releases its own resources whatever the
			// value of disposing.
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RasSessionsControl));
			this.gridControlRasSessions = new DevExpress.XtraGrid.GridControl();
			this.reportedRasSessionsBindingSource = new System.Windows.Forms.BindingSource();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSessionDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSessionKeyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSessionType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastLoggedOnWorkstation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastLoggedOnPort = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastLogonDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastLoggedOffWorkstation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastLogoffDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.rasSessionsBindingSource = new System.Windows.Forms.BindingSource();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeViewNew)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain2)).BeginInit();
			this.splitContainerMain2.Panel1.SuspendLayout();
			this.splitContainerMain2.Panel2.SuspendLayout();
			this.splitContainerMain2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain1)).BeginInit();
			this.splitContainerMain1.Panel2.SuspendLayout();
			this.splitContainerMain1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlRasSessions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reportedRasSessionsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rasSessionsBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// imageCollectionTreeViewNew
			// 
			this.imageCollectionTreeViewNew.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeViewNew.ImageStream")));
			// 
			// imageCollectionTreeView
			// 
			this.imageCollectionTreeView.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeView.ImageStream")));
			// 
			// splitContainerMain2.Panel2
			// 
			this.splitContainerMain2.Panel2.Controls.Add(this.gridControlRasSessions);
			resources.ApplyResources(this.splitContainerMain2, "splitContainerMain2");
			// 
			// splitContainerMain1
			// 
			resources.ApplyResources(this.splitContainerMain1, "splitContainerMain1");
			this.splitContainerMain1.Panel1Collapsed = true;
			// 
			// headerControl1.Appearance
			// 
			this.headerControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("headerControl1.Appearance.BackColor")));
			this.headerControl1.Appearance.Options.UseBackColor = true;
			// 
			// gridControlRasSessions
			// 
			this.gridControlRasSessions.DataSource = this.reportedRasSessionsBindingSource;
			resources.ApplyResources(this.gridControlRasSessions, "gridControlRasSessions");
			this.gridControlRasSessions.MainView = this.gridView1;
			this.gridControlRasSessions.Name = "gridControlRasSessions";
			this.gridControlRasSessions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// reportedRasSessionsBindingSource
			// 
			this.reportedRasSessionsBindingSource.DataSource = typeof(ObtaTia.UserLockLibrary.ReportedRasSessions);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDisplayName,
            this.colUserName,
            this.colSessionDisplayName,
            this.colSessionKeyName,
            this.colSessionType,
            this.colLastLoggedOnWorkstation,
            this.colLastLoggedOnPort,
            this.colLastLogonDate,
            this.colLastLoggedOffWorkstation,
            this.colLastLogoffDate});
			this.gridView1.GridControl = this.gridControlRasSessions;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			// 
			// colDisplayName
			// 
			resources.ApplyResources(this.colDisplayName, "colDisplayName");
			this.colDisplayName.FieldName = "DisplayName";
			this.colDisplayName.Name = "colDisplayName";
			this.colDisplayName.OptionsColumn.ReadOnly = true;
			// 
			// colUserName
			// 
			resources.ApplyResources(this.colUserName, "colUserName");
			this.colUserName.FieldName = "UserName";
			this.colUserName.Name = "colUserName";
			this.colUserName.OptionsColumn.ReadOnly = true;
			// 
			// colSessionDisplayName
			// 
			resources.ApplyResources(this.colSessionDisplayName, "colSessionDisplayName");
			this.colSessionDisplayName.FieldName = "SessionDisplayName";
			this.colSessionDisplayName.Name = "colSessionDisplayName";
			this.colSessionDisplayName.OptionsColumn.ReadOnly = true;
			// 
			// colSessionKeyName
			// 
			resources.ApplyResources(this.colSessionKeyName, "colSessionKeyName");
			this.colSessionKeyName.FieldName = "SessionKeyName";
			this.colSessionKeyName.Name = "colSessionKeyName";
			this.colSessionKeyName.OptionsColumn.ReadOnly = true;
			// 
			// colSessionType
			// 
			resources.ApplyResources(this.colSessionType, "colSessionType");
			this.colSessionType.FieldName = "SessionType";
			this.colSessionType.Name = "colSessionType";
			this.colSessionType.OptionsColumn.ReadOnly = true;
			// 
			// colLastLoggedOnWorkstation
			// 
			resources.ApplyResources(this.colLastLoggedOnWorkstation, "colLastLoggedOnWorkstation");
			this.colLastLoggedOnWorkstation.FieldName = "LastLoggedOnWorkstation";
			this.colLastLoggedOnWorkstation.Name = "colLastLoggedOnWorkstation";
			this.colLastLoggedOnWorkstation.OptionsColumn.ReadOnly = true;
			// 
			// colLastLoggedOnPort
			// 
			resources.ApplyResources(this.colLastLoggedOnPort, "colLastLoggedOnPort");
			this.colLastLoggedOnPort.FieldName = "LastLoggedOnPort";
			this.colLastLoggedOnPort.Name = "colLastLoggedOnPort";
			this.colLastLoggedOnPort.OptionsColumn.ReadOnly = true;
			// 
			// colLastLogonDate
			// 
			resources.ApplyResources(this.colLastLogonDate, "colLastLogonDate");
			this.colLastLogonDate.DisplayFormat.FormatString = "G";
			this.colLastLogonDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colLastLogonDate.FieldName = "LastLogonDate";
			this.colLastLogonDate.Name = "colLastLogonDate";
			this.colLastLogonDate.OptionsColumn.ReadOnly = true;
			// 
			// colLastLoggedOffWorkstation
			// 
			resources.ApplyResources(this.colLastLoggedOffWorkstation, "colLastLoggedOffWorkstation");
			this.colLastLoggedOffWorkstation.FieldName = "LastLoggedOffWorkstation";
			this.colLastLoggedOffWorkstation.Name = "colLastLoggedOffWorkstation";
			this.colLastLoggedOffWorkstation.OptionsColumn.ReadOnly = true;
			// 
			// colLastLogoffDate
			// 
			resources.ApplyResources(this.colLastLogoffDate, "colLastLogoffDate");
			this.colLastLogoffDate.DisplayFormat.FormatString = "G";
			this.colLastLogoffDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colLastLogoffDate.FieldName = "LastLogoffDate";
			this.colLastLogoffDate.Name = "colLastLogoffDate";
			this.colLastLogoffDate.OptionsColumn.ReadOnly = true;
			// 
			// rasSessionsBindingSource
			// 
			this.rasSessionsBindingSource.DataSource = typeof(System.Collections.Generic.List<ObtaTia.UserLockLibrary.RasSession>);
			// 
			// Appearance
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("RasSessionsControl.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "RasSessionsControl";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.RasSessionsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeViewNew)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeView)).EndInit();
			this.splitContainerMain2.Panel1.ResumeLayout(false);
			this.splitContainerMain2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain2)).EndInit();
			this.splitContainerMain2.ResumeLayout(false);
			this.splitContainerMain1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain1)).EndInit();
			this.splitContainerMain1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlRasSessions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reportedRasSessionsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rasSessionsBindingSource)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Fields

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl gridControlRasSessions;
		private System.Windows.Forms.BindingSource rasSessionsBindingSource;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.BindingSource reportedRasSessionsBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colSessionDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colSessionKeyName;
		private DevExpress.XtraGrid.Columns.GridColumn colSessionType;
		private DevExpress.XtraGrid.Columns.GridColumn colLastLoggedOnPort;
		private DevExpress.XtraGrid.Columns.GridColumn colUserName;
		private DevExpress.XtraGrid.Columns.GridColumn colLastLogonDate;
		private DevExpress.XtraGrid.Columns.GridColumn colLastLogoffDate;
		private DevExpress.XtraGrid.Columns.GridColumn colLastLoggedOffWorkstation;
		private DevExpress.XtraGrid.Columns.GridColumn colLastLoggedOnWorkstation;

		#endregion			
	}
}
