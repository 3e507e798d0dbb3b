/*
 * A property-page section that shows a ServerProperties object's terminal-server settings in four
 * check boxes and a join-mode combo box, and writes them back. LoadProperties fills the controls
 * from the object and ApplyProperties copies them back, so the two must stay mirror images,
 * including which boxes are inverted. Every editor's EditValueChanged sets IsModified.
 */
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.UserLockLibrary.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
    public class ServerPropertiesTerminalServerSection : PropertySection
    {
        private IContainer components;
        private SplitContainer splitContainer1;
        private DevExpress.XtraEditors.CheckEdit checkEditNotDisplayErrors;
        private DevExpress.XtraEditors.CheckEdit checkEditNotRestrictLogonConsole;
        private DevExpress.XtraEditors.CheckEdit checkEditNotNotifyRefusedCnx;
        private DevExpress.XtraEditors.LabelControl labelControlJoinMode;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditJoinMode;
        private DevExpress.XtraEditors.CheckEdit checkEditTsScreenSaverAsLock;

        
        public ServerPropertiesTerminalServerSection()
        {
            InitializeComponent();
            
            // Change combobox
            comboBoxEditJoinMode.Properties.Items.Clear();
            // Each item's position is cast straight to and from JoinMode, so this order fixes the
            // mapping: reordering these lines changes which mode is loaded and saved.
            comboBoxEditJoinMode.Properties.Items.Add(Resources.Always);
            comboBoxEditJoinMode.Properties.Items.Add(Resources.IfNewSessionNotAllowed);
            comboBoxEditJoinMode.Properties.Items.Add(Resources.Never);
            comboBoxEditJoinMode.SelectedIndex = 0;
        }

        public override void LoadProperties(object propertyObject)
        {
            ServerProperties serverProperties = (ServerProperties)propertyObject;
            // Inverted: TsDisplayErrors true shows this box unchecked, and ApplyProperties inverts
            // it back; the refused-connection box on the next line is not inverted.
            checkEditNotDisplayErrors.Checked = !serverProperties.TsDisplayErrors;
            checkEditNotNotifyRefusedCnx.Checked = serverProperties.TsDisableRefusedConnections;
            checkEditNotRestrictLogonConsole.Checked = !serverProperties.TsProtectConsole;
            checkEditTsScreenSaverAsLock.Checked = serverProperties.TsScreenSaverAsLock;
            comboBoxEditJoinMode.SelectedIndex = (int)serverProperties.TsJoinMode;
            // Two rights are checked on the server connection; DisabledControls is called only
            // when the first is allowed and the second is not, after the values are already
            // loaded.
            if ((serverProperties.UserLockServer.Connection.IsAllowed((UserLockRights)1024)) &&
                (!serverProperties.UserLockServer.Connection.IsAllowed((UserLockRights)16)))
            {
                DisabledControls();
            }
        }

        public override void ApplyProperties(object propertyObject)
        {
            ServerProperties serverProperties = (ServerProperties)propertyObject;
            serverProperties.TsDisplayErrors = !checkEditNotDisplayErrors.Checked;
            serverProperties.TsDisableRefusedConnections = checkEditNotNotifyRefusedCnx.Checked;
            serverProperties.TsProtectConsole = !checkEditNotRestrictLogonConsole.Checked;
            serverProperties.TsScreenSaverAsLock = checkEditTsScreenSaverAsLock.Checked;
            // A selected index of 2 saves JoinMode value 2, matching the constructor's item order.
            serverProperties.TsJoinMode = (JoinMode)comboBoxEditJoinMode.SelectedIndex;
        }
        /// <summary>
        /// Shared handler wired to all five editors in InitializeComponent.
        /// </summary>
        private void IsModified_EditValueChanged(object sender, EventArgs e)
        {
            IsModified = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Check boxes go in Panel1 and the join-mode label and combo in Panel2; captions and
        /// layout come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerPropertiesTerminalServerSection));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.checkEditTsScreenSaverAsLock = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNotRestrictLogonConsole = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNotNotifyRefusedCnx = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNotDisplayErrors = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditJoinMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlJoinMode = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTsScreenSaverAsLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNotRestrictLogonConsole.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNotNotifyRefusedCnx.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNotDisplayErrors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditJoinMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.checkEditTsScreenSaverAsLock);
            this.splitContainer1.Panel1.Controls.Add(this.checkEditNotRestrictLogonConsole);
            this.splitContainer1.Panel1.Controls.Add(this.checkEditNotNotifyRefusedCnx);
            this.splitContainer1.Panel1.Controls.Add(this.checkEditNotDisplayErrors);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.comboBoxEditJoinMode);
            this.splitContainer1.Panel2.Controls.Add(this.labelControlJoinMode);
            this.splitContainer1.TabStop = false;
            // 
            // checkEditTsScreenSaverAsLock
            // 
            resources.ApplyResources(this.checkEditTsScreenSaverAsLock, "checkEditTsScreenSaverAsLock");
            this.checkEditTsScreenSaverAsLock.Name = "checkEditTsScreenSaverAsLock";
            this.checkEditTsScreenSaverAsLock.Properties.Caption = resources.GetString("checkEditTsScreenSaverAsLock.Properties.Caption");
            this.checkEditTsScreenSaverAsLock.EditValueChanged += new System.EventHandler(this.IsModified_EditValueChanged);
            // 
            // checkEditNotRestrictLogonConsole
            // 
            resources.ApplyResources(this.checkEditNotRestrictLogonConsole, "checkEditNotRestrictLogonConsole");
            this.checkEditNotRestrictLogonConsole.Name = "checkEditNotRestrictLogonConsole";
            this.checkEditNotRestrictLogonConsole.Properties.Caption = resources.GetString("checkEditNotRestrictLogonConsole.Properties.Caption");
            this.checkEditNotRestrictLogonConsole.EditValueChanged += new System.EventHandler(this.IsModified_EditValueChanged);
            // 
            // checkEditNotNotifyRefusedCnx
            // 
            resources.ApplyResources(this.checkEditNotNotifyRefusedCnx, "checkEditNotNotifyRefusedCnx");
            this.checkEditNotNotifyRefusedCnx.Name = "checkEditNotNotifyRefusedCnx";
            this.checkEditNotNotifyRefusedCnx.Properties.Caption = resources.GetString("checkEditNotNotifyRefusedCnx.Properties.Caption");
            this.checkEditNotNotifyRefusedCnx.EditValueChanged += new System.EventHandler(this.IsModified_EditValueChanged);
            // 
            // checkEditNotDisplayErrors
            // 
            resources.ApplyResources(this.checkEditNotDisplayErrors, "checkEditNotDisplayErrors");
            this.checkEditNotDisplayErrors.Name = "checkEditNotDisplayErrors";
            this.checkEditNotDisplayErrors.Properties.Caption = resources.GetString("checkEditNotDisplayErrors.Properties.Caption");
            this.checkEditNotDisplayErrors.EditValueChanged += new System.EventHandler(this.IsModified_EditValueChanged);
            // 
            // comboBoxEditJoinMode
            // 
            resources.ApplyResources(this.comboBoxEditJoinMode, "comboBoxEditJoinMode");
            this.comboBoxEditJoinMode.Name = "comboBoxEditJoinMode";
            this.comboBoxEditJoinMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditJoinMode.Properties.Buttons"))))});
            this.comboBoxEditJoinMode.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditJoinMode.Properties.Items"),
            resources.GetString("comboBoxEditJoinMode.Properties.Items1"),
            resources.GetString("comboBoxEditJoinMode.Properties.Items2")});
            this.comboBoxEditJoinMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditJoinMode.EditValueChanged += new System.EventHandler(this.IsModified_EditValueChanged);
            // 
            // labelControlJoinMode
            // 
            resources.ApplyResources(this.labelControlJoinMode, "labelControlJoinMode");
            this.labelControlJoinMode.Name = "labelControlJoinMode";
            // 
            // ServerPropertiesTerminalServerSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerPropertiesTerminalServerSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ServerPropertiesTerminalServerSection";
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTsScreenSaverAsLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNotRestrictLogonConsole.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNotNotifyRefusedCnx.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNotDisplayErrors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditJoinMode.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
