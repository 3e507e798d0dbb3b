using ObtaTia.DocumentLibrary.ConfigurationControls;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    partial class ProtectedAccountGeneralSection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProtectedAccountGeneralSection));
            this.groupControlNbSessions = new DevExpress.XtraEditors.GroupControl();
            this.panelNbSessionsGroup = new System.Windows.Forms.Panel();
            this.tableLayoutPanelAllowedIISSessions = new System.Windows.Forms.TableLayoutPanel();
            this.textEditAllowedIISSessions = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditAllowedIISSessions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlAllowedIISSessions = new DevExpress.XtraEditors.LabelControl();
            this.pictureEditAllowedIISSessions = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutPanelAllowedRASSessions = new System.Windows.Forms.TableLayoutPanel();
            this.labelControlAllowedRASSessions = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditAllowedRASSessions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditAllowedRASSessions = new DevExpress.XtraEditors.TextEdit();
            this.pictureEditAllowedRASSessions = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutPanelAllowedInteractiveSessions = new System.Windows.Forms.TableLayoutPanel();
            this.labelControlAllowedInteractiveSessions = new DevExpress.XtraEditors.LabelControl();
            this.textEditAllowedInteractiveSessions = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditAllowedInteractiveSessions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pictureEditAllowedInteractiveSessions = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutPanelAllowedTerminalSessions = new System.Windows.Forms.TableLayoutPanel();
            this.labelControlAllowedTerminalSessions = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditAllowedTerminalSessions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditAllowedTerminalSessions = new DevExpress.XtraEditors.TextEdit();
            this.pictureEditAllowedTerminalSessions = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutPanelAllowedWorkstationSessions = new System.Windows.Forms.TableLayoutPanel();
            this.textEditAllowedWorkstationSessions = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditAllowedWorkstationSessions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlAllowedWorkstationSessions = new DevExpress.XtraEditors.LabelControl();
            this.pictureEditAllowedWorkstationSessions = new DevExpress.XtraEditors.PictureEdit();
            this.buttonAdvanced = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlAccountName = new DevExpress.XtraEditors.LabelControl();
            this.textEditAccountName = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditAllowLogoffPrevious = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditWelcomeMessage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlAllowLogoffPrevious = new DevExpress.XtraEditors.LabelControl();
            this.labelControlWelcomeMessage = new DevExpress.XtraEditors.LabelControl();
            this.labelControlInformation = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditOnlyOneActiveSession = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlOnlyOneActiveSession = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditEnabledSameCredNotifs = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlWarnUsers = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.eventSessionControlSameCredNotifs = new ObtaTia.UserLockLibrary.Controls.EventSessionNewControl();
            this.labelControlWarnUsers2 = new DevExpress.XtraEditors.LabelControl();
            this.groupControlAdvanced = new DevExpress.XtraEditors.GroupControl();
            this.panelAdvanced = new System.Windows.Forms.Panel();
            this.labelControlAdvanced = new DevExpress.XtraEditors.LabelControl();
            this.groupControlNbIAP = new DevExpress.XtraEditors.GroupControl();
            this.panelNbClientsGroup = new System.Windows.Forms.Panel();
            this.tableLayoutPanelNbClientGroup = new System.Windows.Forms.TableLayoutPanel();
            this.labelControlAllowedIAP = new DevExpress.XtraEditors.LabelControl();
            this.textEditAllowedIAP = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditAllowedIAP = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pictureEditAllowedClientSessions = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNbSessions)).BeginInit();
            this.groupControlNbSessions.SuspendLayout();
            this.panelNbSessionsGroup.SuspendLayout();
            this.tableLayoutPanelAllowedIISSessions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedIISSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedIISSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedIISSessions.Properties)).BeginInit();
            this.tableLayoutPanelAllowedRASSessions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedRASSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedRASSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedRASSessions.Properties)).BeginInit();
            this.tableLayoutPanelAllowedInteractiveSessions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedInteractiveSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedInteractiveSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedInteractiveSessions.Properties)).BeginInit();
            this.tableLayoutPanelAllowedTerminalSessions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedTerminalSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedTerminalSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedTerminalSessions.Properties)).BeginInit();
            this.tableLayoutPanelAllowedWorkstationSessions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedWorkstationSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedWorkstationSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedWorkstationSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccountName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowLogoffPrevious.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWelcomeMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOnlyOneActiveSession.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEnabledSameCredNotifs.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAdvanced)).BeginInit();
            this.groupControlAdvanced.SuspendLayout();
            this.panelAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNbIAP)).BeginInit();
            this.groupControlNbIAP.SuspendLayout();
            this.panelNbClientsGroup.SuspendLayout();
            this.tableLayoutPanelNbClientGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedIAP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedIAP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedClientSessions.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlNbSessions
            // 
            this.groupControlNbSessions.Controls.Add(this.panelNbSessionsGroup);
            resources.ApplyResources(this.groupControlNbSessions, "groupControlNbSessions");
            this.groupControlNbSessions.Name = "groupControlNbSessions";
            // 
            // panelNbSessionsGroup
            // 
            this.panelNbSessionsGroup.Controls.Add(this.tableLayoutPanelAllowedIISSessions);
            this.panelNbSessionsGroup.Controls.Add(this.tableLayoutPanelAllowedRASSessions);
            this.panelNbSessionsGroup.Controls.Add(this.tableLayoutPanelAllowedInteractiveSessions);
            this.panelNbSessionsGroup.Controls.Add(this.tableLayoutPanelAllowedTerminalSessions);
            this.panelNbSessionsGroup.Controls.Add(this.tableLayoutPanelAllowedWorkstationSessions);
            resources.ApplyResources(this.panelNbSessionsGroup, "panelNbSessionsGroup");
            this.panelNbSessionsGroup.Name = "panelNbSessionsGroup";
            // 
            // tableLayoutPanelAllowedIISSessions
            // 
            resources.ApplyResources(this.tableLayoutPanelAllowedIISSessions, "tableLayoutPanelAllowedIISSessions");
            this.tableLayoutPanelAllowedIISSessions.Controls.Add(this.textEditAllowedIISSessions, 3, 0);
            this.tableLayoutPanelAllowedIISSessions.Controls.Add(this.comboBoxEditAllowedIISSessions, 2, 0);
            this.tableLayoutPanelAllowedIISSessions.Controls.Add(this.labelControlAllowedIISSessions, 1, 0);
            this.tableLayoutPanelAllowedIISSessions.Controls.Add(this.pictureEditAllowedIISSessions, 0, 0);
            this.tableLayoutPanelAllowedIISSessions.Name = "tableLayoutPanelAllowedIISSessions";
            // 
            // textEditAllowedIISSessions
            // 
            resources.ApplyResources(this.textEditAllowedIISSessions, "textEditAllowedIISSessions");
            this.textEditAllowedIISSessions.Name = "textEditAllowedIISSessions";
            this.textEditAllowedIISSessions.Properties.Mask.EditMask = resources.GetString("textEditAllowedIISSessions.Properties.Mask.EditMask");
            this.textEditAllowedIISSessions.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAllowedIISSessions.Properties.Mask.MaskType")));
            this.textEditAllowedIISSessions.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // comboBoxEditAllowedIISSessions
            // 
            resources.ApplyResources(this.comboBoxEditAllowedIISSessions, "comboBoxEditAllowedIISSessions");
            this.comboBoxEditAllowedIISSessions.Name = "comboBoxEditAllowedIISSessions";
            this.comboBoxEditAllowedIISSessions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditAllowedIISSessions.Properties.Buttons"))))});
            this.comboBoxEditAllowedIISSessions.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditAllowedIISSessions.Properties.Items"),
            resources.GetString("comboBoxEditAllowedIISSessions.Properties.Items1"),
            resources.GetString("comboBoxEditAllowedIISSessions.Properties.Items2")});
            this.comboBoxEditAllowedIISSessions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAllowedIISSessions.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // labelControlAllowedIISSessions
            // 
            resources.ApplyResources(this.labelControlAllowedIISSessions, "labelControlAllowedIISSessions");
            this.labelControlAllowedIISSessions.Name = "labelControlAllowedIISSessions";
            // 
            // pictureEditAllowedIISSessions
            // 
            resources.ApplyResources(this.pictureEditAllowedIISSessions, "pictureEditAllowedIISSessions");
            this.pictureEditAllowedIISSessions.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditAllowedIISSessions.EditValue = ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureEditAllowedIISSessions.Name = "pictureEditAllowedIISSessions";
            this.pictureEditAllowedIISSessions.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditAllowedIISSessions.Properties.Appearance.BackColor")));
            this.pictureEditAllowedIISSessions.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditAllowedIISSessions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // tableLayoutPanelAllowedRASSessions
            // 
            resources.ApplyResources(this.tableLayoutPanelAllowedRASSessions, "tableLayoutPanelAllowedRASSessions");
            this.tableLayoutPanelAllowedRASSessions.Controls.Add(this.labelControlAllowedRASSessions, 1, 0);
            this.tableLayoutPanelAllowedRASSessions.Controls.Add(this.comboBoxEditAllowedRASSessions, 2, 0);
            this.tableLayoutPanelAllowedRASSessions.Controls.Add(this.textEditAllowedRASSessions, 3, 0);
            this.tableLayoutPanelAllowedRASSessions.Controls.Add(this.pictureEditAllowedRASSessions, 0, 0);
            this.tableLayoutPanelAllowedRASSessions.Name = "tableLayoutPanelAllowedRASSessions";
            // 
            // labelControlAllowedRASSessions
            // 
            resources.ApplyResources(this.labelControlAllowedRASSessions, "labelControlAllowedRASSessions");
            this.labelControlAllowedRASSessions.Name = "labelControlAllowedRASSessions";
            // 
            // comboBoxEditAllowedRASSessions
            // 
            resources.ApplyResources(this.comboBoxEditAllowedRASSessions, "comboBoxEditAllowedRASSessions");
            this.comboBoxEditAllowedRASSessions.Name = "comboBoxEditAllowedRASSessions";
            this.comboBoxEditAllowedRASSessions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditAllowedRASSessions.Properties.Buttons"))))});
            this.comboBoxEditAllowedRASSessions.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditAllowedRASSessions.Properties.Items"),
            resources.GetString("comboBoxEditAllowedRASSessions.Properties.Items1"),
            resources.GetString("comboBoxEditAllowedRASSessions.Properties.Items2")});
            this.comboBoxEditAllowedRASSessions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAllowedRASSessions.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // textEditAllowedRASSessions
            // 
            resources.ApplyResources(this.textEditAllowedRASSessions, "textEditAllowedRASSessions");
            this.textEditAllowedRASSessions.Name = "textEditAllowedRASSessions";
            this.textEditAllowedRASSessions.Properties.Mask.EditMask = resources.GetString("textEditAllowedRASSessions.Properties.Mask.EditMask");
            this.textEditAllowedRASSessions.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAllowedRASSessions.Properties.Mask.MaskType")));
            this.textEditAllowedRASSessions.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // pictureEditAllowedRASSessions
            // 
            resources.ApplyResources(this.pictureEditAllowedRASSessions, "pictureEditAllowedRASSessions");
            this.pictureEditAllowedRASSessions.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditAllowedRASSessions.EditValue = ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureEditAllowedRASSessions.Name = "pictureEditAllowedRASSessions";
            this.pictureEditAllowedRASSessions.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditAllowedRASSessions.Properties.Appearance.BackColor")));
            this.pictureEditAllowedRASSessions.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditAllowedRASSessions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // tableLayoutPanelAllowedInteractiveSessions
            // 
            resources.ApplyResources(this.tableLayoutPanelAllowedInteractiveSessions, "tableLayoutPanelAllowedInteractiveSessions");
            this.tableLayoutPanelAllowedInteractiveSessions.Controls.Add(this.labelControlAllowedInteractiveSessions, 1, 0);
            this.tableLayoutPanelAllowedInteractiveSessions.Controls.Add(this.textEditAllowedInteractiveSessions, 3, 0);
            this.tableLayoutPanelAllowedInteractiveSessions.Controls.Add(this.comboBoxEditAllowedInteractiveSessions, 2, 0);
            this.tableLayoutPanelAllowedInteractiveSessions.Controls.Add(this.pictureEditAllowedInteractiveSessions, 0, 0);
            this.tableLayoutPanelAllowedInteractiveSessions.Name = "tableLayoutPanelAllowedInteractiveSessions";
            // 
            // labelControlAllowedInteractiveSessions
            // 
            resources.ApplyResources(this.labelControlAllowedInteractiveSessions, "labelControlAllowedInteractiveSessions");
            this.labelControlAllowedInteractiveSessions.Name = "labelControlAllowedInteractiveSessions";
            // 
            // textEditAllowedInteractiveSessions
            // 
            resources.ApplyResources(this.textEditAllowedInteractiveSessions, "textEditAllowedInteractiveSessions");
            this.textEditAllowedInteractiveSessions.Name = "textEditAllowedInteractiveSessions";
            this.textEditAllowedInteractiveSessions.Properties.Mask.EditMask = resources.GetString("textEditAllowedInteractiveSessions.Properties.Mask.EditMask");
            this.textEditAllowedInteractiveSessions.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAllowedInteractiveSessions.Properties.Mask.MaskType")));
            this.textEditAllowedInteractiveSessions.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // comboBoxEditAllowedInteractiveSessions
            // 
            resources.ApplyResources(this.comboBoxEditAllowedInteractiveSessions, "comboBoxEditAllowedInteractiveSessions");
            this.comboBoxEditAllowedInteractiveSessions.Name = "comboBoxEditAllowedInteractiveSessions";
            this.comboBoxEditAllowedInteractiveSessions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditAllowedInteractiveSessions.Properties.Buttons"))))});
            this.comboBoxEditAllowedInteractiveSessions.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditAllowedInteractiveSessions.Properties.Items"),
            resources.GetString("comboBoxEditAllowedInteractiveSessions.Properties.Items1"),
            resources.GetString("comboBoxEditAllowedInteractiveSessions.Properties.Items2")});
            this.comboBoxEditAllowedInteractiveSessions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAllowedInteractiveSessions.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // pictureEditAllowedInteractiveSessions
            // 
            resources.ApplyResources(this.pictureEditAllowedInteractiveSessions, "pictureEditAllowedInteractiveSessions");
            this.pictureEditAllowedInteractiveSessions.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditAllowedInteractiveSessions.EditValue = ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureEditAllowedInteractiveSessions.Name = "pictureEditAllowedInteractiveSessions";
            this.pictureEditAllowedInteractiveSessions.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditAllowedInteractiveSessions.Properties.Appearance.BackColor")));
            this.pictureEditAllowedInteractiveSessions.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditAllowedInteractiveSessions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // tableLayoutPanelAllowedTerminalSessions
            // 
            resources.ApplyResources(this.tableLayoutPanelAllowedTerminalSessions, "tableLayoutPanelAllowedTerminalSessions");
            this.tableLayoutPanelAllowedTerminalSessions.Controls.Add(this.labelControlAllowedTerminalSessions, 1, 0);
            this.tableLayoutPanelAllowedTerminalSessions.Controls.Add(this.comboBoxEditAllowedTerminalSessions, 2, 0);
            this.tableLayoutPanelAllowedTerminalSessions.Controls.Add(this.textEditAllowedTerminalSessions, 3, 0);
            this.tableLayoutPanelAllowedTerminalSessions.Controls.Add(this.pictureEditAllowedTerminalSessions, 0, 0);
            this.tableLayoutPanelAllowedTerminalSessions.Name = "tableLayoutPanelAllowedTerminalSessions";
            // 
            // labelControlAllowedTerminalSessions
            // 
            resources.ApplyResources(this.labelControlAllowedTerminalSessions, "labelControlAllowedTerminalSessions");
            this.labelControlAllowedTerminalSessions.Name = "labelControlAllowedTerminalSessions";
            // 
            // comboBoxEditAllowedTerminalSessions
            // 
            resources.ApplyResources(this.comboBoxEditAllowedTerminalSessions, "comboBoxEditAllowedTerminalSessions");
            this.comboBoxEditAllowedTerminalSessions.Name = "comboBoxEditAllowedTerminalSessions";
            this.comboBoxEditAllowedTerminalSessions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditAllowedTerminalSessions.Properties.Buttons"))))});
            this.comboBoxEditAllowedTerminalSessions.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditAllowedTerminalSessions.Properties.Items"),
            resources.GetString("comboBoxEditAllowedTerminalSessions.Properties.Items1"),
            resources.GetString("comboBoxEditAllowedTerminalSessions.Properties.Items2")});
            this.comboBoxEditAllowedTerminalSessions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAllowedTerminalSessions.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // textEditAllowedTerminalSessions
            // 
            resources.ApplyResources(this.textEditAllowedTerminalSessions, "textEditAllowedTerminalSessions");
            this.textEditAllowedTerminalSessions.Name = "textEditAllowedTerminalSessions";
            this.textEditAllowedTerminalSessions.Properties.Mask.EditMask = resources.GetString("textEditAllowedTerminalSessions.Properties.Mask.EditMask");
            this.textEditAllowedTerminalSessions.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAllowedTerminalSessions.Properties.Mask.MaskType")));
            this.textEditAllowedTerminalSessions.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // pictureEditAllowedTerminalSessions
            // 
            resources.ApplyResources(this.pictureEditAllowedTerminalSessions, "pictureEditAllowedTerminalSessions");
            this.pictureEditAllowedTerminalSessions.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditAllowedTerminalSessions.EditValue = ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureEditAllowedTerminalSessions.Name = "pictureEditAllowedTerminalSessions";
            this.pictureEditAllowedTerminalSessions.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditAllowedTerminalSessions.Properties.Appearance.BackColor")));
            this.pictureEditAllowedTerminalSessions.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditAllowedTerminalSessions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // tableLayoutPanelAllowedWorkstationSessions
            // 
            resources.ApplyResources(this.tableLayoutPanelAllowedWorkstationSessions, "tableLayoutPanelAllowedWorkstationSessions");
            this.tableLayoutPanelAllowedWorkstationSessions.Controls.Add(this.textEditAllowedWorkstationSessions, 3, 0);
            this.tableLayoutPanelAllowedWorkstationSessions.Controls.Add(this.comboBoxEditAllowedWorkstationSessions, 2, 0);
            this.tableLayoutPanelAllowedWorkstationSessions.Controls.Add(this.labelControlAllowedWorkstationSessions, 1, 0);
            this.tableLayoutPanelAllowedWorkstationSessions.Controls.Add(this.pictureEditAllowedWorkstationSessions, 0, 0);
            this.tableLayoutPanelAllowedWorkstationSessions.Name = "tableLayoutPanelAllowedWorkstationSessions";
            // 
            // textEditAllowedWorkstationSessions
            // 
            resources.ApplyResources(this.textEditAllowedWorkstationSessions, "textEditAllowedWorkstationSessions");
            this.textEditAllowedWorkstationSessions.Name = "textEditAllowedWorkstationSessions";
            this.textEditAllowedWorkstationSessions.Properties.Mask.EditMask = resources.GetString("textEditAllowedWorkstationSessions.Properties.Mask.EditMask");
            this.textEditAllowedWorkstationSessions.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAllowedWorkstationSessions.Properties.Mask.MaskType")));
            this.textEditAllowedWorkstationSessions.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // comboBoxEditAllowedWorkstationSessions
            // 
            resources.ApplyResources(this.comboBoxEditAllowedWorkstationSessions, "comboBoxEditAllowedWorkstationSessions");
            this.comboBoxEditAllowedWorkstationSessions.Name = "comboBoxEditAllowedWorkstationSessions";
            this.comboBoxEditAllowedWorkstationSessions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditAllowedWorkstationSessions.Properties.Buttons"))))});
            this.comboBoxEditAllowedWorkstationSessions.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditAllowedWorkstationSessions.Properties.Items"),
            resources.GetString("comboBoxEditAllowedWorkstationSessions.Properties.Items1"),
            resources.GetString("comboBoxEditAllowedWorkstationSessions.Properties.Items2")});
            this.comboBoxEditAllowedWorkstationSessions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAllowedWorkstationSessions.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // labelControlAllowedWorkstationSessions
            // 
            resources.ApplyResources(this.labelControlAllowedWorkstationSessions, "labelControlAllowedWorkstationSessions");
            this.labelControlAllowedWorkstationSessions.Name = "labelControlAllowedWorkstationSessions";
            // 
            // pictureEditAllowedWorkstationSessions
            // 
            resources.ApplyResources(this.pictureEditAllowedWorkstationSessions, "pictureEditAllowedWorkstationSessions");
            this.pictureEditAllowedWorkstationSessions.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditAllowedWorkstationSessions.EditValue = ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureEditAllowedWorkstationSessions.Name = "pictureEditAllowedWorkstationSessions";
            this.pictureEditAllowedWorkstationSessions.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditAllowedWorkstationSessions.Properties.Appearance.BackColor")));
            this.pictureEditAllowedWorkstationSessions.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditAllowedWorkstationSessions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // buttonAdvanced
            // 
            resources.ApplyResources(this.buttonAdvanced, "buttonAdvanced");
            this.buttonAdvanced.Name = "buttonAdvanced";
            this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
            // 
            // labelControlAccountName
            // 
            resources.ApplyResources(this.labelControlAccountName, "labelControlAccountName");
            this.labelControlAccountName.Name = "labelControlAccountName";
            // 
            // textEditAccountName
            // 
            resources.ApplyResources(this.textEditAccountName, "textEditAccountName");
            this.textEditAccountName.Name = "textEditAccountName";
            this.textEditAccountName.Properties.ReadOnly = true;
            this.textEditAccountName.TabStop = false;
            // 
            // comboBoxEditAllowLogoffPrevious
            // 
            resources.ApplyResources(this.comboBoxEditAllowLogoffPrevious, "comboBoxEditAllowLogoffPrevious");
            this.comboBoxEditAllowLogoffPrevious.Name = "comboBoxEditAllowLogoffPrevious";
            this.comboBoxEditAllowLogoffPrevious.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditAllowLogoffPrevious.Properties.Buttons"))))});
            this.comboBoxEditAllowLogoffPrevious.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditAllowLogoffPrevious.Properties.Items"),
            resources.GetString("comboBoxEditAllowLogoffPrevious.Properties.Items1"),
            resources.GetString("comboBoxEditAllowLogoffPrevious.Properties.Items2")});
            this.comboBoxEditAllowLogoffPrevious.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAllowLogoffPrevious.SelectedIndexChanged += new System.EventHandler(OnChanged);
            // 
            // comboBoxEditWelcomeMessage
            // 
            resources.ApplyResources(this.comboBoxEditWelcomeMessage, "comboBoxEditWelcomeMessage");
            this.comboBoxEditWelcomeMessage.Name = "comboBoxEditWelcomeMessage";
            this.comboBoxEditWelcomeMessage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditWelcomeMessage.Properties.Buttons"))))});
            this.comboBoxEditWelcomeMessage.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditWelcomeMessage.Properties.Items"),
            resources.GetString("comboBoxEditWelcomeMessage.Properties.Items1"),
            resources.GetString("comboBoxEditWelcomeMessage.Properties.Items2")});
            this.comboBoxEditWelcomeMessage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditWelcomeMessage.SelectedIndexChanged += new System.EventHandler(OnChanged);
            // 
            // labelControlAllowLogoffPrevious
            // 
            resources.ApplyResources(this.labelControlAllowLogoffPrevious, "labelControlAllowLogoffPrevious");
            this.labelControlAllowLogoffPrevious.Name = "labelControlAllowLogoffPrevious";
            // 
            // labelControlWelcomeMessage
            // 
            resources.ApplyResources(this.labelControlWelcomeMessage, "labelControlWelcomeMessage");
            this.labelControlWelcomeMessage.Name = "labelControlWelcomeMessage";
            // 
            // labelControlInformation
            // 
            this.labelControlInformation.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlInformation.Appearance.Font")));
            resources.ApplyResources(this.labelControlInformation, "labelControlInformation");
            this.labelControlInformation.Name = "labelControlInformation";
            // 
            // comboBoxEditOnlyOneActiveSession
            // 
            resources.ApplyResources(this.comboBoxEditOnlyOneActiveSession, "comboBoxEditOnlyOneActiveSession");
            this.comboBoxEditOnlyOneActiveSession.Name = "comboBoxEditOnlyOneActiveSession";
            this.comboBoxEditOnlyOneActiveSession.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditOnlyOneActiveSession.Properties.Buttons"))))});
            this.comboBoxEditOnlyOneActiveSession.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditOnlyOneActiveSession.Properties.Items"),
            resources.GetString("comboBoxEditOnlyOneActiveSession.Properties.Items1"),
            resources.GetString("comboBoxEditOnlyOneActiveSession.Properties.Items2")});
            this.comboBoxEditOnlyOneActiveSession.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditOnlyOneActiveSession.SelectedIndexChanged += new System.EventHandler(OnChanged);
            // 
            // labelControlOnlyOneActiveSession
            // 
            resources.ApplyResources(this.labelControlOnlyOneActiveSession, "labelControlOnlyOneActiveSession");
            this.labelControlOnlyOneActiveSession.Name = "labelControlOnlyOneActiveSession";
            // 
            // comboBoxEditEnabledSameCredNotifs
            // 
            resources.ApplyResources(this.comboBoxEditEnabledSameCredNotifs, "comboBoxEditEnabledSameCredNotifs");
            this.comboBoxEditEnabledSameCredNotifs.Name = "comboBoxEditEnabledSameCredNotifs";
            this.comboBoxEditEnabledSameCredNotifs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditEnabledSameCredNotifs.Properties.Buttons"))))});
            this.comboBoxEditEnabledSameCredNotifs.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditEnabledSameCredNotifs.Properties.Items"),
            resources.GetString("comboBoxEditEnabledSameCredNotifs.Properties.Items1"),
            resources.GetString("comboBoxEditEnabledSameCredNotifs.Properties.Items2")});
            this.comboBoxEditEnabledSameCredNotifs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditEnabledSameCredNotifs.SelectedIndexChanged += new System.EventHandler(OnChanged);
            // 
            // labelControlWarnUsers
            // 
            resources.ApplyResources(this.labelControlWarnUsers, "labelControlWarnUsers");
            this.tableLayoutPanel1.SetColumnSpan(this.labelControlWarnUsers, 2);
            this.labelControlWarnUsers.Name = "labelControlWarnUsers";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.eventSessionControlSameCredNotifs, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControlWarnUsers, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControlWarnUsers2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // eventSessionControlSameCredNotifs
            // 
            resources.ApplyResources(this.eventSessionControlSameCredNotifs, "eventSessionControlSameCredNotifs");
            this.eventSessionControlSameCredNotifs.Name = "eventSessionControlSameCredNotifs";
            this.eventSessionControlSameCredNotifs.OnChanged += new System.EventHandler(this.eventSessionControlSameCredNotifs_OnChanged);
            // 
            // labelControlWarnUsers2
            // 
            resources.ApplyResources(this.labelControlWarnUsers2, "labelControlWarnUsers2");
            this.labelControlWarnUsers2.Name = "labelControlWarnUsers2";
            // 
            // groupControlAdvanced
            // 
            this.groupControlAdvanced.Controls.Add(this.panelAdvanced);
            resources.ApplyResources(this.groupControlAdvanced, "groupControlAdvanced");
            this.groupControlAdvanced.Name = "groupControlAdvanced";
            // 
            // panelAdvanced
            // 
            resources.ApplyResources(this.panelAdvanced, "panelAdvanced");
            this.panelAdvanced.Controls.Add(this.labelControlAdvanced);
            this.panelAdvanced.Controls.Add(this.buttonAdvanced);
            this.panelAdvanced.Name = "panelAdvanced";
            // 
            // labelControlAdvanced
            // 
            this.labelControlAdvanced.AllowHtmlString = true;
            resources.ApplyResources(this.labelControlAdvanced, "labelControlAdvanced");
            this.labelControlAdvanced.Name = "labelControlAdvanced";
            // 
            // groupControlNbIAP
            // 
            this.groupControlNbIAP.Controls.Add(this.panelNbClientsGroup);
            resources.ApplyResources(this.groupControlNbIAP, "groupControlNbIAP");
            this.groupControlNbIAP.Name = "groupControlNbIAP";
            // 
            // panelNbClientsGroup
            // 
            this.panelNbClientsGroup.Controls.Add(this.tableLayoutPanelNbClientGroup);
            resources.ApplyResources(this.panelNbClientsGroup, "panelNbClientsGroup");
            this.panelNbClientsGroup.Name = "panelNbClientsGroup";
            // 
            // tableLayoutPanelNbClientGroup
            // 
            resources.ApplyResources(this.tableLayoutPanelNbClientGroup, "tableLayoutPanelNbClientGroup");
            this.tableLayoutPanelNbClientGroup.Controls.Add(this.labelControlAllowedIAP, 1, 0);
            this.tableLayoutPanelNbClientGroup.Controls.Add(this.textEditAllowedIAP, 3, 0);
            this.tableLayoutPanelNbClientGroup.Controls.Add(this.comboBoxEditAllowedIAP, 2, 0);
            this.tableLayoutPanelNbClientGroup.Controls.Add(this.pictureEditAllowedClientSessions, 0, 0);
            this.tableLayoutPanelNbClientGroup.Name = "tableLayoutPanelNbClientGroup";
            // 
            // labelControlAllowedIAP
            // 
            resources.ApplyResources(this.labelControlAllowedIAP, "labelControlAllowedIAP");
            this.labelControlAllowedIAP.Name = "labelControlAllowedIAP";
            // 
            // textEditAllowedIAP
            // 
            resources.ApplyResources(this.textEditAllowedIAP, "textEditAllowedIAP");
            this.textEditAllowedIAP.Name = "textEditAllowedIAP";
            this.textEditAllowedIAP.Properties.Mask.EditMask = resources.GetString("textEditAllowedIAP.Properties.Mask.EditMask");
            this.textEditAllowedIAP.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAllowedIAP.Properties.Mask.MaskType")));
            this.textEditAllowedIAP.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // comboBoxEditAllowedIAP
            // 
            resources.ApplyResources(this.comboBoxEditAllowedIAP, "comboBoxEditAllowedIAP");
            this.comboBoxEditAllowedIAP.Name = "comboBoxEditAllowedIAP";
            this.comboBoxEditAllowedIAP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditAllowedIAP.Properties.Buttons"))))});
            this.comboBoxEditAllowedIAP.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAllowedIAP.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // pictureEditAllowedClientSessions
            // 
            resources.ApplyResources(this.pictureEditAllowedClientSessions, "pictureEditAllowedClientSessions");
            this.pictureEditAllowedClientSessions.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditAllowedClientSessions.EditValue = ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureEditAllowedClientSessions.Name = "pictureEditAllowedClientSessions";
            this.pictureEditAllowedClientSessions.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditAllowedClientSessions.Properties.Appearance.BackColor")));
            this.pictureEditAllowedClientSessions.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditAllowedClientSessions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // ProtectedAccountGeneralSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ProtectedAccountGeneralSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupControlNbIAP);
            this.Controls.Add(this.groupControlAdvanced);
            this.Controls.Add(this.groupControlNbSessions);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.labelControlInformation);
            this.Controls.Add(this.labelControlOnlyOneActiveSession);
            this.Controls.Add(this.labelControlWelcomeMessage);
            this.Controls.Add(this.labelControlAllowLogoffPrevious);
            this.Controls.Add(this.textEditAccountName);
            this.Controls.Add(this.labelControlAccountName);
            this.Controls.Add(this.comboBoxEditOnlyOneActiveSession);
            this.Controls.Add(this.comboBoxEditEnabledSameCredNotifs);
            this.Controls.Add(this.comboBoxEditWelcomeMessage);
            this.Controls.Add(this.comboBoxEditAllowLogoffPrevious);
            this.Name = "ProtectedAccountGeneralSection";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNbSessions)).EndInit();
            this.groupControlNbSessions.ResumeLayout(false);
            this.panelNbSessionsGroup.ResumeLayout(false);
            this.panelNbSessionsGroup.PerformLayout();
            this.tableLayoutPanelAllowedIISSessions.ResumeLayout(false);
            this.tableLayoutPanelAllowedIISSessions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedIISSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedIISSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedIISSessions.Properties)).EndInit();
            this.tableLayoutPanelAllowedRASSessions.ResumeLayout(false);
            this.tableLayoutPanelAllowedRASSessions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedRASSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedRASSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedRASSessions.Properties)).EndInit();
            this.tableLayoutPanelAllowedInteractiveSessions.ResumeLayout(false);
            this.tableLayoutPanelAllowedInteractiveSessions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedInteractiveSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedInteractiveSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedInteractiveSessions.Properties)).EndInit();
            this.tableLayoutPanelAllowedTerminalSessions.ResumeLayout(false);
            this.tableLayoutPanelAllowedTerminalSessions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedTerminalSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedTerminalSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedTerminalSessions.Properties)).EndInit();
            this.tableLayoutPanelAllowedWorkstationSessions.ResumeLayout(false);
            this.tableLayoutPanelAllowedWorkstationSessions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedWorkstationSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedWorkstationSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedWorkstationSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccountName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowLogoffPrevious.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWelcomeMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOnlyOneActiveSession.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEnabledSameCredNotifs.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAdvanced)).EndInit();
            this.groupControlAdvanced.ResumeLayout(false);
            this.panelAdvanced.ResumeLayout(false);
            this.panelAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNbIAP)).EndInit();
            this.groupControlNbIAP.ResumeLayout(false);
            this.panelNbClientsGroup.ResumeLayout(false);
            this.panelNbClientsGroup.PerformLayout();
            this.tableLayoutPanelNbClientGroup.ResumeLayout(false);
            this.tableLayoutPanelNbClientGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllowedIAP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedIAP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedClientSessions.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private DevExpress.XtraEditors.GroupControl groupControlNbSessions;
        private DevExpress.XtraEditors.TextEdit textEditAllowedInteractiveSessions;
        private DevExpress.XtraEditors.TextEdit textEditAllowedTerminalSessions;
        private DevExpress.XtraEditors.TextEdit textEditAllowedWorkstationSessions;
        private DevExpress.XtraEditors.LabelControl labelControlAccountName;
        private DevExpress.XtraEditors.TextEdit textEditAccountName;
        private DevExpress.XtraEditors.TextEdit textEditAllowedRASSessions;
        private DevExpress.XtraEditors.TextEdit textEditAllowedIISSessions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAllowedWorkstationSessions;
        private DevExpress.XtraEditors.LabelControl labelControlAllowedWorkstationSessions;
        private DevExpress.XtraEditors.LabelControl labelControlAllowedTerminalSessions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAllowedTerminalSessions;
        private DevExpress.XtraEditors.LabelControl labelControlAllowedRASSessions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAllowedRASSessions;
        private DevExpress.XtraEditors.LabelControl labelControlAllowedIISSessions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAllowedIISSessions;
        private DevExpress.XtraEditors.LabelControl labelControlAllowedInteractiveSessions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAllowedInteractiveSessions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAllowLogoffPrevious;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditWelcomeMessage;
        private DevExpress.XtraEditors.LabelControl labelControlAllowLogoffPrevious;
        private DevExpress.XtraEditors.LabelControl labelControlWelcomeMessage;
        private DevExpress.XtraEditors.LabelControl labelControlInformation;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOnlyOneActiveSession;
        private DevExpress.XtraEditors.LabelControl labelControlOnlyOneActiveSession;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEnabledSameCredNotifs;
        private DevExpress.XtraEditors.LabelControl labelControlWarnUsers;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton buttonAdvanced;
        private DevExpress.XtraEditors.GroupControl groupControlAdvanced;
        private DevExpress.XtraEditors.LabelControl labelControlAdvanced;
        private System.Windows.Forms.Panel panelAdvanced;
        private DevExpress.XtraEditors.GroupControl groupControlNbIAP;
        private DevExpress.XtraEditors.LabelControl labelControlAllowedIAP;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAllowedIAP;
        private DevExpress.XtraEditors.TextEdit textEditAllowedIAP;
        private DevExpress.XtraEditors.PictureEdit pictureEditAllowedClientSessions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNbClientGroup;
        private DevExpress.XtraEditors.PictureEdit pictureEditAllowedWorkstationSessions;
        private DevExpress.XtraEditors.PictureEdit pictureEditAllowedIISSessions;
        private DevExpress.XtraEditors.PictureEdit pictureEditAllowedRASSessions;
        private DevExpress.XtraEditors.PictureEdit pictureEditAllowedInteractiveSessions;
        private DevExpress.XtraEditors.PictureEdit pictureEditAllowedTerminalSessions;
        private System.Windows.Forms.Panel panelNbSessionsGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAllowedWorkstationSessions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAllowedTerminalSessions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAllowedInteractiveSessions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAllowedRASSessions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAllowedIISSessions;
        private System.Windows.Forms.Panel panelNbClientsGroup;
        private DevExpress.XtraEditors.LabelControl labelControlWarnUsers2;
        private Controls.EventSessionNewControl eventSessionControlSameCredNotifs;
    }
}
