namespace ObtaTia.UserLockLibrary.ConfigurationSections.AgentDistribution
{
    partial class GeneralSection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSection));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupControlReboot = new DevExpress.XtraEditors.GroupControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelControlRebootTimeOut = new DevExpress.XtraEditors.LabelControl();
            this.textEditRebootTimeOut = new DevExpress.XtraEditors.TextEdit();
            this.checkEditCloseApplicationsUnsaved = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditForceReboot = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlAutomaticDeployer = new DevExpress.XtraEditors.GroupControl();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelControlDistribution = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditDistribution = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditCheckPreviousInstallAgent = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditExcluseServersDeployment = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlRemoteReg = new DevExpress.XtraEditors.GroupControl();
            this.labelControlRemoteRegistry = new DevExpress.XtraEditors.LabelControl();
            this.checkEditEnableRemoteRegistry = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlReboot)).BeginInit();
            this.groupControlReboot.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRebootTimeOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseApplicationsUnsaved.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditForceReboot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAutomaticDeployer)).BeginInit();
            this.groupControlAutomaticDeployer.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDistribution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCheckPreviousInstallAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExcluseServersDeployment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlRemoteReg)).BeginInit();
            this.groupControlRemoteReg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableRemoteRegistry.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.groupControlReboot);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.groupControlAutomaticDeployer);
            // 
            // groupControlReboot
            // 
            resources.ApplyResources(this.groupControlReboot, "groupControlReboot");
            this.groupControlReboot.Controls.Add(this.flowLayoutPanel1);
            this.groupControlReboot.Controls.Add(this.checkEditCloseApplicationsUnsaved);
            this.groupControlReboot.Controls.Add(this.checkEditForceReboot);
            this.groupControlReboot.Name = "groupControlReboot";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.labelControlRebootTimeOut);
            this.flowLayoutPanel1.Controls.Add(this.textEditRebootTimeOut);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // labelControlRebootTimeOut
            // 
            resources.ApplyResources(this.labelControlRebootTimeOut, "labelControlRebootTimeOut");
            this.labelControlRebootTimeOut.Name = "labelControlRebootTimeOut";
            // 
            // textEditRebootTimeOut
            // 
            resources.ApplyResources(this.textEditRebootTimeOut, "textEditRebootTimeOut");
            this.textEditRebootTimeOut.Name = "textEditRebootTimeOut";
            this.textEditRebootTimeOut.Properties.AccessibleDescription = resources.GetString("textEditRebootTimeOut.Properties.AccessibleDescription");
            this.textEditRebootTimeOut.Properties.AccessibleName = resources.GetString("textEditRebootTimeOut.Properties.AccessibleName");
            this.textEditRebootTimeOut.Properties.AutoHeight = ((bool)(resources.GetObject("textEditRebootTimeOut.Properties.AutoHeight")));
            this.textEditRebootTimeOut.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditRebootTimeOut.Properties.Mask.AutoComplete")));
            this.textEditRebootTimeOut.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditRebootTimeOut.Properties.Mask.BeepOnError")));
            this.textEditRebootTimeOut.Properties.Mask.EditMask = resources.GetString("textEditRebootTimeOut.Properties.Mask.EditMask");
            this.textEditRebootTimeOut.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditRebootTimeOut.Properties.Mask.IgnoreMaskBlank")));
            this.textEditRebootTimeOut.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditRebootTimeOut.Properties.Mask.MaskType")));
            this.textEditRebootTimeOut.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditRebootTimeOut.Properties.Mask.PlaceHolder")));
            this.textEditRebootTimeOut.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditRebootTimeOut.Properties.Mask.SaveLiteral")));
            this.textEditRebootTimeOut.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditRebootTimeOut.Properties.Mask.ShowPlaceHolders")));
            this.textEditRebootTimeOut.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditRebootTimeOut.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditRebootTimeOut.Properties.NullValuePrompt = resources.GetString("textEditRebootTimeOut.Properties.NullValuePrompt");
            this.textEditRebootTimeOut.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditRebootTimeOut.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditRebootTimeOut.EditValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // checkEditCloseApplicationsUnsaved
            // 
            resources.ApplyResources(this.checkEditCloseApplicationsUnsaved, "checkEditCloseApplicationsUnsaved");
            this.checkEditCloseApplicationsUnsaved.Name = "checkEditCloseApplicationsUnsaved";
            this.checkEditCloseApplicationsUnsaved.Properties.AccessibleDescription = resources.GetString("checkEditCloseApplicationsUnsaved.Properties.AccessibleDescription");
            this.checkEditCloseApplicationsUnsaved.Properties.AccessibleName = resources.GetString("checkEditCloseApplicationsUnsaved.Properties.AccessibleName");
            this.checkEditCloseApplicationsUnsaved.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCloseApplicationsUnsaved.Properties.AutoHeight")));
            this.checkEditCloseApplicationsUnsaved.Properties.Caption = resources.GetString("checkEditCloseApplicationsUnsaved.Properties.Caption");
            this.checkEditCloseApplicationsUnsaved.Properties.DisplayValueChecked = resources.GetString("checkEditCloseApplicationsUnsaved.Properties.DisplayValueChecked");
            this.checkEditCloseApplicationsUnsaved.Properties.DisplayValueGrayed = resources.GetString("checkEditCloseApplicationsUnsaved.Properties.DisplayValueGrayed");
            this.checkEditCloseApplicationsUnsaved.Properties.DisplayValueUnchecked = resources.GetString("checkEditCloseApplicationsUnsaved.Properties.DisplayValueUnchecked");
            this.checkEditCloseApplicationsUnsaved.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // checkEditForceReboot
            // 
            resources.ApplyResources(this.checkEditForceReboot, "checkEditForceReboot");
            this.checkEditForceReboot.Name = "checkEditForceReboot";
            this.checkEditForceReboot.Properties.AccessibleDescription = resources.GetString("checkEditForceReboot.Properties.AccessibleDescription");
            this.checkEditForceReboot.Properties.AccessibleName = resources.GetString("checkEditForceReboot.Properties.AccessibleName");
            this.checkEditForceReboot.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditForceReboot.Properties.AutoHeight")));
            this.checkEditForceReboot.Properties.Caption = resources.GetString("checkEditForceReboot.Properties.Caption");
            this.checkEditForceReboot.Properties.DisplayValueChecked = resources.GetString("checkEditForceReboot.Properties.DisplayValueChecked");
            this.checkEditForceReboot.Properties.DisplayValueGrayed = resources.GetString("checkEditForceReboot.Properties.DisplayValueGrayed");
            this.checkEditForceReboot.Properties.DisplayValueUnchecked = resources.GetString("checkEditForceReboot.Properties.DisplayValueUnchecked");
            this.checkEditForceReboot.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // groupControlAutomaticDeployer
            // 
            resources.ApplyResources(this.groupControlAutomaticDeployer, "groupControlAutomaticDeployer");
            this.groupControlAutomaticDeployer.Controls.Add(this.flowLayoutPanel2);
            this.groupControlAutomaticDeployer.Controls.Add(this.checkEditCheckPreviousInstallAgent);
            this.groupControlAutomaticDeployer.Controls.Add(this.checkEditExcluseServersDeployment);
            this.groupControlAutomaticDeployer.Name = "groupControlAutomaticDeployer";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.labelControlDistribution);
            this.flowLayoutPanel2.Controls.Add(this.comboBoxEditDistribution);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // labelControlDistribution
            // 
            resources.ApplyResources(this.labelControlDistribution, "labelControlDistribution");
            this.labelControlDistribution.Name = "labelControlDistribution";
            // 
            // comboBoxEditDistribution
            // 
            resources.ApplyResources(this.comboBoxEditDistribution, "comboBoxEditDistribution");
            this.comboBoxEditDistribution.Name = "comboBoxEditDistribution";
            this.comboBoxEditDistribution.Properties.AccessibleDescription = resources.GetString("comboBoxEditDistribution.Properties.AccessibleDescription");
            this.comboBoxEditDistribution.Properties.AccessibleName = resources.GetString("comboBoxEditDistribution.Properties.AccessibleName");
            this.comboBoxEditDistribution.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEditDistribution.Properties.AutoHeight")));
            this.comboBoxEditDistribution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditDistribution.Properties.Buttons"))))});
            this.comboBoxEditDistribution.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditDistribution.Properties.Items"),
            resources.GetString("comboBoxEditDistribution.Properties.Items1")});
            this.comboBoxEditDistribution.Properties.NullValuePrompt = resources.GetString("comboBoxEditDistribution.Properties.NullValuePrompt");
            this.comboBoxEditDistribution.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("comboBoxEditDistribution.Properties.NullValuePromptShowForEmptyValue")));
            this.comboBoxEditDistribution.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditDistribution.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
            // 
            // checkEditCheckPreviousInstallAgent
            // 
            resources.ApplyResources(this.checkEditCheckPreviousInstallAgent, "checkEditCheckPreviousInstallAgent");
            this.checkEditCheckPreviousInstallAgent.Name = "checkEditCheckPreviousInstallAgent";
            this.checkEditCheckPreviousInstallAgent.Properties.AccessibleDescription = resources.GetString("checkEditCheckPreviousInstallAgent.Properties.AccessibleDescription");
            this.checkEditCheckPreviousInstallAgent.Properties.AccessibleName = resources.GetString("checkEditCheckPreviousInstallAgent.Properties.AccessibleName");
            this.checkEditCheckPreviousInstallAgent.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCheckPreviousInstallAgent.Properties.AutoHeight")));
            this.checkEditCheckPreviousInstallAgent.Properties.Caption = resources.GetString("checkEditCheckPreviousInstallAgent.Properties.Caption");
            this.checkEditCheckPreviousInstallAgent.Properties.DisplayValueChecked = resources.GetString("checkEditCheckPreviousInstallAgent.Properties.DisplayValueChecked");
            this.checkEditCheckPreviousInstallAgent.Properties.DisplayValueGrayed = resources.GetString("checkEditCheckPreviousInstallAgent.Properties.DisplayValueGrayed");
            this.checkEditCheckPreviousInstallAgent.Properties.DisplayValueUnchecked = resources.GetString("checkEditCheckPreviousInstallAgent.Properties.DisplayValueUnchecked");
            this.checkEditCheckPreviousInstallAgent.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // checkEditExcluseServersDeployment
            // 
            resources.ApplyResources(this.checkEditExcluseServersDeployment, "checkEditExcluseServersDeployment");
            this.checkEditExcluseServersDeployment.Name = "checkEditExcluseServersDeployment";
            this.checkEditExcluseServersDeployment.Properties.AccessibleDescription = resources.GetString("checkEditExcluseServersDeployment.Properties.AccessibleDescription");
            this.checkEditExcluseServersDeployment.Properties.AccessibleName = resources.GetString("checkEditExcluseServersDeployment.Properties.AccessibleName");
            this.checkEditExcluseServersDeployment.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditExcluseServersDeployment.Properties.AutoHeight")));
            this.checkEditExcluseServersDeployment.Properties.Caption = resources.GetString("checkEditExcluseServersDeployment.Properties.Caption");
            this.checkEditExcluseServersDeployment.Properties.DisplayValueChecked = resources.GetString("checkEditExcluseServersDeployment.Properties.DisplayValueChecked");
            this.checkEditExcluseServersDeployment.Properties.DisplayValueGrayed = resources.GetString("checkEditExcluseServersDeployment.Properties.DisplayValueGrayed");
            this.checkEditExcluseServersDeployment.Properties.DisplayValueUnchecked = resources.GetString("checkEditExcluseServersDeployment.Properties.DisplayValueUnchecked");
            this.checkEditExcluseServersDeployment.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // groupControlRemoteReg
            // 
            resources.ApplyResources(this.groupControlRemoteReg, "groupControlRemoteReg");
            this.groupControlRemoteReg.Controls.Add(this.labelControlRemoteRegistry);
            this.groupControlRemoteReg.Controls.Add(this.checkEditEnableRemoteRegistry);
            this.groupControlRemoteReg.Name = "groupControlRemoteReg";
            // 
            // labelControlRemoteRegistry
            // 
            resources.ApplyResources(this.labelControlRemoteRegistry, "labelControlRemoteRegistry");
            this.labelControlRemoteRegistry.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControlRemoteRegistry.Appearance.DisabledImage")));
            this.labelControlRemoteRegistry.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControlRemoteRegistry.Appearance.ForeColor")));
            this.labelControlRemoteRegistry.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControlRemoteRegistry.Appearance.GradientMode")));
            this.labelControlRemoteRegistry.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControlRemoteRegistry.Appearance.HoverImage")));
            this.labelControlRemoteRegistry.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControlRemoteRegistry.Appearance.Image")));
            this.labelControlRemoteRegistry.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControlRemoteRegistry.Appearance.PressedImage")));
            this.labelControlRemoteRegistry.Name = "labelControlRemoteRegistry";
            // 
            // checkEditEnableRemoteRegistry
            // 
            resources.ApplyResources(this.checkEditEnableRemoteRegistry, "checkEditEnableRemoteRegistry");
            this.checkEditEnableRemoteRegistry.Name = "checkEditEnableRemoteRegistry";
            this.checkEditEnableRemoteRegistry.Properties.AccessibleDescription = resources.GetString("checkEditEnableRemoteRegistry.Properties.AccessibleDescription");
            this.checkEditEnableRemoteRegistry.Properties.AccessibleName = resources.GetString("checkEditEnableRemoteRegistry.Properties.AccessibleName");
            this.checkEditEnableRemoteRegistry.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditEnableRemoteRegistry.Properties.Appearance.GradientMode")));
            this.checkEditEnableRemoteRegistry.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditEnableRemoteRegistry.Properties.Appearance.Image")));
            this.checkEditEnableRemoteRegistry.Properties.Appearance.Options.UseTextOptions = true;
            this.checkEditEnableRemoteRegistry.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.checkEditEnableRemoteRegistry.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditEnableRemoteRegistry.Properties.AutoHeight")));
            this.checkEditEnableRemoteRegistry.Properties.Caption = resources.GetString("checkEditEnableRemoteRegistry.Properties.Caption");
            this.checkEditEnableRemoteRegistry.Properties.DisplayValueChecked = resources.GetString("checkEditEnableRemoteRegistry.Properties.DisplayValueChecked");
            this.checkEditEnableRemoteRegistry.Properties.DisplayValueGrayed = resources.GetString("checkEditEnableRemoteRegistry.Properties.DisplayValueGrayed");
            this.checkEditEnableRemoteRegistry.Properties.DisplayValueUnchecked = resources.GetString("checkEditEnableRemoteRegistry.Properties.DisplayValueUnchecked");
            this.checkEditEnableRemoteRegistry.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // GeneralSection
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("GeneralSection.Appearance.BackColor")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("GeneralSection.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("GeneralSection.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControlRemoteReg);
            this.Controls.Add(this.splitContainer1);
            this.Name = "GeneralSection";
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlReboot)).EndInit();
            this.groupControlReboot.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRebootTimeOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseApplicationsUnsaved.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditForceReboot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAutomaticDeployer)).EndInit();
            this.groupControlAutomaticDeployer.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDistribution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCheckPreviousInstallAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExcluseServersDeployment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlRemoteReg)).EndInit();
            this.groupControlRemoteReg.ResumeLayout(false);
            this.groupControlRemoteReg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableRemoteRegistry.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.GroupControl groupControlReboot;
        private DevExpress.XtraEditors.GroupControl groupControlAutomaticDeployer;
        private DevExpress.XtraEditors.CheckEdit checkEditCloseApplicationsUnsaved;
        private DevExpress.XtraEditors.CheckEdit checkEditForceReboot;
        private DevExpress.XtraEditors.TextEdit textEditRebootTimeOut;
        private DevExpress.XtraEditors.LabelControl labelControlRebootTimeOut;
        private DevExpress.XtraEditors.LabelControl labelControlDistribution;
        private DevExpress.XtraEditors.CheckEdit checkEditCheckPreviousInstallAgent;
        private DevExpress.XtraEditors.CheckEdit checkEditExcluseServersDeployment;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDistribution;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private DevExpress.XtraEditors.GroupControl groupControlRemoteReg;
        private DevExpress.XtraEditors.LabelControl labelControlRemoteRegistry;
        private DevExpress.XtraEditors.CheckEdit checkEditEnableRemoteRegistry;

    }
}
