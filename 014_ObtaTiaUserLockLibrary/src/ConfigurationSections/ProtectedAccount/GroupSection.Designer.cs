namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    partial class GroupSection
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupSection));
            this.groupControlNbConcurrentSession = new DevExpress.XtraEditors.GroupControl();
            this.panelNbSessionsGroup = new System.Windows.Forms.Panel();
            this.comboBoxEditGroupAllowedWorkstationSessions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlGroupAllowedIISSessions = new DevExpress.XtraEditors.LabelControl();
            this.textEditGroupAllowedIISSessions = new DevExpress.XtraEditors.TextEdit();
            this.labelControlGroupAllowedRASSessions = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditGroupAllowedTerminalSessions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlGroupAllowedInteractiveSessions = new DevExpress.XtraEditors.LabelControl();
            this.textEditGroupAllowedInteractiveSessions = new DevExpress.XtraEditors.TextEdit();
            this.labelControlGroupAllowedTerminalSessions = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditGroupAllowedInteractiveSessions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlGroupAllowedWorkstationSessions = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditGroupAllowedRASSessions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditGroupAllowedIISSessions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditGroupAllowedWorkstationSessions = new DevExpress.XtraEditors.TextEdit();
            this.textEditGroupAllowedTerminalSessions = new DevExpress.XtraEditors.TextEdit();
            this.textEditGroupAllowedRASSessions = new DevExpress.XtraEditors.TextEdit();
            this.labelControlInformation = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNbConcurrentSession)).BeginInit();
            this.groupControlNbConcurrentSession.SuspendLayout();
            this.panelNbSessionsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroupAllowedWorkstationSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGroupAllowedIISSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroupAllowedTerminalSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGroupAllowedInteractiveSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroupAllowedInteractiveSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroupAllowedRASSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroupAllowedIISSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGroupAllowedWorkstationSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGroupAllowedTerminalSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGroupAllowedRASSessions.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlNbConcurrentSession
            // 
            this.groupControlNbConcurrentSession.Controls.Add(this.panelNbSessionsGroup);
            resources.ApplyResources(this.groupControlNbConcurrentSession, "groupControlNbConcurrentSession");
            this.groupControlNbConcurrentSession.Name = "groupControlNbConcurrentSession";
            // 
            // panelNbSessionsGroup
            // 
            resources.ApplyResources(this.panelNbSessionsGroup, "panelNbSessionsGroup");
            this.panelNbSessionsGroup.Controls.Add(this.comboBoxEditGroupAllowedWorkstationSessions);
            this.panelNbSessionsGroup.Controls.Add(this.labelControlGroupAllowedIISSessions);
            this.panelNbSessionsGroup.Controls.Add(this.textEditGroupAllowedIISSessions);
            this.panelNbSessionsGroup.Controls.Add(this.labelControlGroupAllowedRASSessions);
            this.panelNbSessionsGroup.Controls.Add(this.comboBoxEditGroupAllowedTerminalSessions);
            this.panelNbSessionsGroup.Controls.Add(this.labelControlGroupAllowedInteractiveSessions);
            this.panelNbSessionsGroup.Controls.Add(this.textEditGroupAllowedInteractiveSessions);
            this.panelNbSessionsGroup.Controls.Add(this.labelControlGroupAllowedTerminalSessions);
            this.panelNbSessionsGroup.Controls.Add(this.comboBoxEditGroupAllowedInteractiveSessions);
            this.panelNbSessionsGroup.Controls.Add(this.labelControlGroupAllowedWorkstationSessions);
            this.panelNbSessionsGroup.Controls.Add(this.comboBoxEditGroupAllowedRASSessions);
            this.panelNbSessionsGroup.Controls.Add(this.comboBoxEditGroupAllowedIISSessions);
            this.panelNbSessionsGroup.Controls.Add(this.textEditGroupAllowedWorkstationSessions);
            this.panelNbSessionsGroup.Controls.Add(this.textEditGroupAllowedTerminalSessions);
            this.panelNbSessionsGroup.Controls.Add(this.textEditGroupAllowedRASSessions);
            this.panelNbSessionsGroup.Name = "panelNbSessionsGroup";
            // 
            // comboBoxEditGroupAllowedWorkstationSessions
            // 
            resources.ApplyResources(this.comboBoxEditGroupAllowedWorkstationSessions, "comboBoxEditGroupAllowedWorkstationSessions");
            this.comboBoxEditGroupAllowedWorkstationSessions.Name = "comboBoxEditGroupAllowedWorkstationSessions";
            this.comboBoxEditGroupAllowedWorkstationSessions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditGroupAllowedWorkstationSessions.Properties.Buttons"))))});
            this.comboBoxEditGroupAllowedWorkstationSessions.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditGroupAllowedWorkstationSessions.Properties.Items"),
            resources.GetString("comboBoxEditGroupAllowedWorkstationSessions.Properties.Items1"),
            resources.GetString("comboBoxEditGroupAllowedWorkstationSessions.Properties.Items2")});
            this.comboBoxEditGroupAllowedWorkstationSessions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGroupAllowedWorkstationSessions.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // labelControlGroupAllowedIISSessions
            // 
            resources.ApplyResources(this.labelControlGroupAllowedIISSessions, "labelControlGroupAllowedIISSessions");
            this.labelControlGroupAllowedIISSessions.Name = "labelControlGroupAllowedIISSessions";
            // 
            // textEditGroupAllowedIISSessions
            // 
            resources.ApplyResources(this.textEditGroupAllowedIISSessions, "textEditGroupAllowedIISSessions");
            this.textEditGroupAllowedIISSessions.Name = "textEditGroupAllowedIISSessions";
            this.textEditGroupAllowedIISSessions.Properties.Mask.EditMask = resources.GetString("textEditGroupAllowedIISSessions.Properties.Mask.EditMask");
            this.textEditGroupAllowedIISSessions.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditGroupAllowedIISSessions.Properties.Mask.MaskType")));
            this.textEditGroupAllowedIISSessions.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // labelControlGroupAllowedRASSessions
            // 
            resources.ApplyResources(this.labelControlGroupAllowedRASSessions, "labelControlGroupAllowedRASSessions");
            this.labelControlGroupAllowedRASSessions.Name = "labelControlGroupAllowedRASSessions";
            // 
            // comboBoxEditGroupAllowedTerminalSessions
            // 
            resources.ApplyResources(this.comboBoxEditGroupAllowedTerminalSessions, "comboBoxEditGroupAllowedTerminalSessions");
            this.comboBoxEditGroupAllowedTerminalSessions.Name = "comboBoxEditGroupAllowedTerminalSessions";
            this.comboBoxEditGroupAllowedTerminalSessions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditGroupAllowedTerminalSessions.Properties.Buttons"))))});
            this.comboBoxEditGroupAllowedTerminalSessions.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditGroupAllowedTerminalSessions.Properties.Items"),
            resources.GetString("comboBoxEditGroupAllowedTerminalSessions.Properties.Items1"),
            resources.GetString("comboBoxEditGroupAllowedTerminalSessions.Properties.Items2")});
            this.comboBoxEditGroupAllowedTerminalSessions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGroupAllowedTerminalSessions.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // labelControlGroupAllowedInteractiveSessions
            // 
            resources.ApplyResources(this.labelControlGroupAllowedInteractiveSessions, "labelControlGroupAllowedInteractiveSessions");
            this.labelControlGroupAllowedInteractiveSessions.Name = "labelControlGroupAllowedInteractiveSessions";
            // 
            // textEditGroupAllowedInteractiveSessions
            // 
            resources.ApplyResources(this.textEditGroupAllowedInteractiveSessions, "textEditGroupAllowedInteractiveSessions");
            this.textEditGroupAllowedInteractiveSessions.Name = "textEditGroupAllowedInteractiveSessions";
            this.textEditGroupAllowedInteractiveSessions.Properties.Mask.EditMask = resources.GetString("textEditGroupAllowedInteractiveSessions.Properties.Mask.EditMask");
            this.textEditGroupAllowedInteractiveSessions.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditGroupAllowedInteractiveSessions.Properties.Mask.MaskType")));
            this.textEditGroupAllowedInteractiveSessions.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // labelControlGroupAllowedTerminalSessions
            // 
            resources.ApplyResources(this.labelControlGroupAllowedTerminalSessions, "labelControlGroupAllowedTerminalSessions");
            this.labelControlGroupAllowedTerminalSessions.Name = "labelControlGroupAllowedTerminalSessions";
            // 
            // comboBoxEditGroupAllowedInteractiveSessions
            // 
            resources.ApplyResources(this.comboBoxEditGroupAllowedInteractiveSessions, "comboBoxEditGroupAllowedInteractiveSessions");
            this.comboBoxEditGroupAllowedInteractiveSessions.Name = "comboBoxEditGroupAllowedInteractiveSessions";
            this.comboBoxEditGroupAllowedInteractiveSessions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditGroupAllowedInteractiveSessions.Properties.Buttons"))))});
            this.comboBoxEditGroupAllowedInteractiveSessions.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditGroupAllowedInteractiveSessions.Properties.Items"),
            resources.GetString("comboBoxEditGroupAllowedInteractiveSessions.Properties.Items1"),
            resources.GetString("comboBoxEditGroupAllowedInteractiveSessions.Properties.Items2")});
            this.comboBoxEditGroupAllowedInteractiveSessions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGroupAllowedInteractiveSessions.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // labelControlGroupAllowedWorkstationSessions
            // 
            resources.ApplyResources(this.labelControlGroupAllowedWorkstationSessions, "labelControlGroupAllowedWorkstationSessions");
            this.labelControlGroupAllowedWorkstationSessions.Name = "labelControlGroupAllowedWorkstationSessions";
            // 
            // comboBoxEditGroupAllowedRASSessions
            // 
            resources.ApplyResources(this.comboBoxEditGroupAllowedRASSessions, "comboBoxEditGroupAllowedRASSessions");
            this.comboBoxEditGroupAllowedRASSessions.Name = "comboBoxEditGroupAllowedRASSessions";
            this.comboBoxEditGroupAllowedRASSessions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditGroupAllowedRASSessions.Properties.Buttons"))))});
            this.comboBoxEditGroupAllowedRASSessions.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditGroupAllowedRASSessions.Properties.Items"),
            resources.GetString("comboBoxEditGroupAllowedRASSessions.Properties.Items1"),
            resources.GetString("comboBoxEditGroupAllowedRASSessions.Properties.Items2")});
            this.comboBoxEditGroupAllowedRASSessions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGroupAllowedRASSessions.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // comboBoxEditGroupAllowedIISSessions
            // 
            resources.ApplyResources(this.comboBoxEditGroupAllowedIISSessions, "comboBoxEditGroupAllowedIISSessions");
            this.comboBoxEditGroupAllowedIISSessions.Name = "comboBoxEditGroupAllowedIISSessions";
            this.comboBoxEditGroupAllowedIISSessions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditGroupAllowedIISSessions.Properties.Buttons"))))});
            this.comboBoxEditGroupAllowedIISSessions.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditGroupAllowedIISSessions.Properties.Items"),
            resources.GetString("comboBoxEditGroupAllowedIISSessions.Properties.Items1"),
            resources.GetString("comboBoxEditGroupAllowedIISSessions.Properties.Items2")});
            this.comboBoxEditGroupAllowedIISSessions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGroupAllowedIISSessions.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // textEditGroupAllowedWorkstationSessions
            // 
            resources.ApplyResources(this.textEditGroupAllowedWorkstationSessions, "textEditGroupAllowedWorkstationSessions");
            this.textEditGroupAllowedWorkstationSessions.Name = "textEditGroupAllowedWorkstationSessions";
            this.textEditGroupAllowedWorkstationSessions.Properties.Mask.EditMask = resources.GetString("textEditGroupAllowedWorkstationSessions.Properties.Mask.EditMask");
            this.textEditGroupAllowedWorkstationSessions.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditGroupAllowedWorkstationSessions.Properties.Mask.MaskType")));
            this.textEditGroupAllowedWorkstationSessions.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // textEditGroupAllowedTerminalSessions
            // 
            resources.ApplyResources(this.textEditGroupAllowedTerminalSessions, "textEditGroupAllowedTerminalSessions");
            this.textEditGroupAllowedTerminalSessions.Name = "textEditGroupAllowedTerminalSessions";
            this.textEditGroupAllowedTerminalSessions.Properties.Mask.EditMask = resources.GetString("textEditGroupAllowedTerminalSessions.Properties.Mask.EditMask");
            this.textEditGroupAllowedTerminalSessions.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditGroupAllowedTerminalSessions.Properties.Mask.MaskType")));
            this.textEditGroupAllowedTerminalSessions.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // textEditGroupAllowedRASSessions
            // 
            resources.ApplyResources(this.textEditGroupAllowedRASSessions, "textEditGroupAllowedRASSessions");
            this.textEditGroupAllowedRASSessions.Name = "textEditGroupAllowedRASSessions";
            this.textEditGroupAllowedRASSessions.Properties.Mask.EditMask = resources.GetString("textEditGroupAllowedRASSessions.Properties.Mask.EditMask");
            this.textEditGroupAllowedRASSessions.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditGroupAllowedRASSessions.Properties.Mask.MaskType")));
            this.textEditGroupAllowedRASSessions.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // labelControlInformation
            // 
            this.labelControlInformation.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlInformation.Appearance.Font")));
            resources.ApplyResources(this.labelControlInformation, "labelControlInformation");
            this.labelControlInformation.Name = "labelControlInformation";
            // 
            // GroupSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("GroupSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelControlInformation);
            this.Controls.Add(this.groupControlNbConcurrentSession);
            this.Name = "GroupSection";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNbConcurrentSession)).EndInit();
            this.groupControlNbConcurrentSession.ResumeLayout(false);
            this.panelNbSessionsGroup.ResumeLayout(false);
            this.panelNbSessionsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroupAllowedWorkstationSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGroupAllowedIISSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroupAllowedTerminalSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGroupAllowedInteractiveSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroupAllowedInteractiveSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroupAllowedRASSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroupAllowedIISSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGroupAllowedWorkstationSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGroupAllowedTerminalSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGroupAllowedRASSessions.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControlNbConcurrentSession;
        private DevExpress.XtraEditors.TextEdit textEditGroupAllowedInteractiveSessions;
        private DevExpress.XtraEditors.TextEdit textEditGroupAllowedTerminalSessions;
        private DevExpress.XtraEditors.TextEdit textEditGroupAllowedWorkstationSessions;
        private DevExpress.XtraEditors.TextEdit textEditGroupAllowedRASSessions;
        private DevExpress.XtraEditors.TextEdit textEditGroupAllowedIISSessions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGroupAllowedIISSessions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGroupAllowedRASSessions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGroupAllowedInteractiveSessions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGroupAllowedTerminalSessions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGroupAllowedWorkstationSessions;
        private DevExpress.XtraEditors.LabelControl labelControlGroupAllowedWorkstationSessions;
        private DevExpress.XtraEditors.LabelControl labelControlGroupAllowedTerminalSessions;
        private DevExpress.XtraEditors.LabelControl labelControlGroupAllowedInteractiveSessions;
        private DevExpress.XtraEditors.LabelControl labelControlGroupAllowedRASSessions;
        private DevExpress.XtraEditors.LabelControl labelControlGroupAllowedIISSessions;
        private System.Windows.Forms.Panel panelNbSessionsGroup;
        private DevExpress.XtraEditors.LabelControl labelControlInformation;

    }
}
