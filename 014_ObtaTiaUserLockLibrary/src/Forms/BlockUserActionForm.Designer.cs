namespace ObtaTia.UserLockLibrary.Forms
{
	partial class BlockUserActionForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlockUserActionForm));
            this.checkEditCloseAllSessions = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditWaitingSignout = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlMessage = new DevExpress.XtraEditors.LabelControl();
            this.memoEditMessage = new DevExpress.XtraEditors.MemoEdit();
            this.labelControlNotes = new DevExpress.XtraEditors.LabelControl();
            this.groupControlActionSessions = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControlWaitingSignout = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCloseAllSessions = new DevExpress.XtraEditors.LabelControl();
            this.checkBoxPermanent = new System.Windows.Forms.CheckBox();
            this.labelControlPermanent = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutOption = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseAllSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWaitingSignout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlActionSessions)).BeginInit();
            this.groupControlActionSessions.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutOption);
            this.splitContainer1.Panel2.Controls.Add(this.labelControlNotes);
            this.splitContainer1.Panel2.Controls.Add(this.memoEditMessage);
            this.splitContainer1.Panel2.Controls.Add(this.labelControlMessage);
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            // 
            // panelControl1.Appearance
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BorderColor")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Appearance.Options.UseBorderColor = true;
            resources.ApplyResources(this.panelControl1, "panelControl1");
            // 
            // panelControl1.LookAndFeel
            // 
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            // 
            // simpleButtonReset
            // 
            resources.ApplyResources(this.simpleButtonReset, "simpleButtonReset");
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.TabStop = false;
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            this.simpleButtonOk.TabStop = false;
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // checkEditCloseAllSessions
            // 
            resources.ApplyResources(this.checkEditCloseAllSessions, "checkEditCloseAllSessions");
            this.checkEditCloseAllSessions.Name = "checkEditCloseAllSessions";
            this.checkEditCloseAllSessions.Properties.Caption = resources.GetString("checkEditCloseAllSessions.Properties.Caption");
            this.checkEditCloseAllSessions.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditCloseAllSessions.Properties.RadioGroupIndex = 0;
            this.checkEditCloseAllSessions.TabStop = false;
            this.checkEditCloseAllSessions.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkEditWaitingSignout
            // 
            resources.ApplyResources(this.checkEditWaitingSignout, "checkEditWaitingSignout");
            this.checkEditWaitingSignout.Name = "checkEditWaitingSignout";
            this.checkEditWaitingSignout.Properties.Appearance.Options.UseTextOptions = true;
            this.checkEditWaitingSignout.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.checkEditWaitingSignout.Properties.Caption = resources.GetString("checkEditWaitingSignout.Properties.Caption");
            this.checkEditWaitingSignout.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditWaitingSignout.Properties.RadioGroupIndex = 0;
            this.checkEditWaitingSignout.TabStop = false;
            this.checkEditWaitingSignout.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // labelControlMessage
            // 
            this.labelControlMessage.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlMessage.Appearance.Font")));
            resources.ApplyResources(this.labelControlMessage, "labelControlMessage");
            this.labelControlMessage.Name = "labelControlMessage";
            // 
            // memoEditMessage
            // 
            resources.ApplyResources(this.memoEditMessage, "memoEditMessage");
            this.memoEditMessage.Name = "memoEditMessage";
            this.memoEditMessage.UseOptimizedRendering = true;
            this.memoEditMessage.EditValueChanged += new System.EventHandler(this.memoEditMessage_EditValueChanged);
            this.memoEditMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.memoEditMessage_KeyDown);
            // 
            // labelControlNotes
            // 
            this.labelControlNotes.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlNotes.Appearance.Font")));
            this.labelControlNotes.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControlNotes.Appearance.ForeColor")));
            resources.ApplyResources(this.labelControlNotes, "labelControlNotes");
            this.labelControlNotes.Name = "labelControlNotes";
            // 
            // groupControlActionSessions
            // 
            resources.ApplyResources(this.groupControlActionSessions, "groupControlActionSessions");
            this.groupControlActionSessions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.tableLayoutOption.SetColumnSpan(this.groupControlActionSessions, 2);
            this.groupControlActionSessions.Controls.Add(this.tableLayoutPanel2);
            this.groupControlActionSessions.Name = "groupControlActionSessions";
            this.groupControlActionSessions.ShowCaption = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.labelControlWaitingSignout, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.checkEditCloseAllSessions, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelControlCloseAllSessions, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkEditWaitingSignout, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // labelControlWaitingSignout
            // 
            this.labelControlWaitingSignout.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControlWaitingSignout.Appearance.ForeColor")));
            resources.ApplyResources(this.labelControlWaitingSignout, "labelControlWaitingSignout");
            this.labelControlWaitingSignout.Name = "labelControlWaitingSignout";
            // 
            // labelControlCloseAllSessions
            // 
            this.labelControlCloseAllSessions.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControlCloseAllSessions.Appearance.ForeColor")));
            resources.ApplyResources(this.labelControlCloseAllSessions, "labelControlCloseAllSessions");
            this.labelControlCloseAllSessions.Name = "labelControlCloseAllSessions";
            // 
            // checkBoxPermanent
            // 
            resources.ApplyResources(this.checkBoxPermanent, "checkBoxPermanent");
            this.checkBoxPermanent.Checked = true;
            this.checkBoxPermanent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPermanent.Name = "checkBoxPermanent";
            this.checkBoxPermanent.UseVisualStyleBackColor = true;
            // 
            // labelControlPermanent
            // 
            resources.ApplyResources(this.labelControlPermanent, "labelControlPermanent");
            this.labelControlPermanent.Name = "labelControlPermanent";
            this.labelControlPermanent.Click += new System.EventHandler(this.labelControlTemporary_Click);
            // 
            // tableLayoutOption
            // 
            resources.ApplyResources(this.tableLayoutOption, "tableLayoutOption");
            this.tableLayoutOption.Controls.Add(this.groupControlActionSessions, 0, 0);
            this.tableLayoutOption.Controls.Add(this.checkBoxPermanent, 0, 1);
            this.tableLayoutOption.Controls.Add(this.labelControlPermanent, 1, 1);
            this.tableLayoutOption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutOption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutOption.Name = "tableLayoutOption";
            // 
            // BlockUserActionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BlockUserActionForm";
            this.Load += new System.EventHandler(this.BlockUserActionForm_Load);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseAllSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWaitingSignout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlActionSessions)).EndInit();
            this.groupControlActionSessions.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutOption.ResumeLayout(false);
            this.tableLayoutOption.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

		private DevExpress.XtraEditors.CheckEdit checkEditCloseAllSessions;
		private DevExpress.XtraEditors.CheckEdit checkEditWaitingSignout;
		private DevExpress.XtraEditors.LabelControl labelControlMessage;
		private DevExpress.XtraEditors.LabelControl labelControlNotes;
		private DevExpress.XtraEditors.MemoEdit memoEditMessage;
		private DevExpress.XtraEditors.GroupControl groupControlActionSessions;
		private DevExpress.XtraEditors.LabelControl labelControlCloseAllSessions;
		private DevExpress.XtraEditors.LabelControl labelControlPermanent;
		private System.Windows.Forms.CheckBox checkBoxPermanent;
		private DevExpress.XtraEditors.LabelControl labelControlWaitingSignout;
		private System.Windows.Forms.TableLayoutPanel tableLayoutOption;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
	}
}
