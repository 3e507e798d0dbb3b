namespace ObtaTia.UserLockLibrary.Forms
{
    partial class CustomConnectionEventsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomConnectionEventsForm));
            this.checkEdit_OnInteractiveLogon = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit_OnInteractiveLogoff = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveUnlock = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLogonDeniedUserLock = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLogonDeniedWindowsPassword = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit_OnRasLogoff = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogon = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogonDeniedUserLock = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit_OnIisLogon = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogoff = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogonDeniedUserLock = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnTerminalLogonDeniedWindowsRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnTerminalLogonDeniedWindowsPassword = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogonDeniedWindowsPassword = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogonDeniedWindowsRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogonDeniedWindowsLockedOut = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogonDeniedWindowsLockedOut = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogonDeniedWindowsRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogonDeniedWindowsPassword = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveReconnection = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel_RasAllLogonDeniedWindows = new System.Windows.Forms.TableLayoutPanel();
            this.checkEdit_RasAllLogonDeniedWindows = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel_IisAllLogonDeniedWindows = new System.Windows.Forms.TableLayoutPanel();
            this.checkEdit_IisAllLogonDeniedWindows = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows = new System.Windows.Forms.TableLayoutPanel();
            this.checkEdit_InteractiveAllLogonDeniedWindows = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect = new System.Windows.Forms.TableLayoutPanel();
            this.checkEdit_InteractiveAllLogonUnlockReconnect = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveDisconnection = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLock = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_InteractiveAllLogonLockDisconnect = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogoff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveUnlock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedUserLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogoff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedUserLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogoff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedUserLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsLockedOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsLockedOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveReconnection.Properties)).BeginInit();
            this.tableLayoutPanel_RasAllLogonDeniedWindows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RasAllLogonDeniedWindows.Properties)).BeginInit();
            this.tableLayoutPanel_IisAllLogonDeniedWindows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_IisAllLogonDeniedWindows.Properties)).BeginInit();
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonDeniedWindows.Properties)).BeginInit();
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonUnlockReconnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveDisconnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonLockDisconnect.Properties)).BeginInit();
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_IisAllLogonDeniedWindows);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_RasAllLogonDeniedWindows);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_InteractiveAllLogonUnlockReconnect);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_InteractiveAllLogonLockDisconnect);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel_InteractiveAllLogonLockDisconnect);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel_InteractiveAllLogonDeniedWindows);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_InteractiveAllLogonDeniedWindows);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel_IisAllLogonDeniedWindows);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel_RasAllLogonDeniedWindows);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_OnIisLogonDeniedUserLock);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_OnRasLogonDeniedUserLock);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_OnIisLogoff);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_OnRasLogoff);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_OnIisLogon);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_OnRasLogon);
            this.splitContainer1.Panel2.Controls.Add(this.labelControl3);
            this.splitContainer1.Panel2.Controls.Add(this.labelControl2);
            this.splitContainer1.Panel2.Controls.Add(this.labelControl1);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_OnInteractiveLogonDeniedUserLock);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_OnInteractiveLogoff);
            this.splitContainer1.Panel2.Controls.Add(this.checkEdit_OnInteractiveLogon);
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BorderColor")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Appearance.Options.UseBorderColor = true;
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            // 
            // simpleButtonReset
            // 
            resources.ApplyResources(this.simpleButtonReset, "simpleButtonReset");
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            // 
            // checkEdit_OnInteractiveLogon
            // 
            resources.ApplyResources(this.checkEdit_OnInteractiveLogon, "checkEdit_OnInteractiveLogon");
            this.checkEdit_OnInteractiveLogon.Name = "checkEdit_OnInteractiveLogon";
            this.checkEdit_OnInteractiveLogon.Properties.Caption = resources.GetString("checkEdit_OnInteractiveLogon.Properties.Caption");
            this.checkEdit_OnInteractiveLogon.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // checkEdit_OnInteractiveLogoff
            // 
            resources.ApplyResources(this.checkEdit_OnInteractiveLogoff, "checkEdit_OnInteractiveLogoff");
            this.checkEdit_OnInteractiveLogoff.Name = "checkEdit_OnInteractiveLogoff";
            this.checkEdit_OnInteractiveLogoff.Properties.Caption = resources.GetString("checkEdit_OnInteractiveLogoff.Properties.Caption");
            this.checkEdit_OnInteractiveLogoff.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnInteractiveUnlock
            // 
            resources.ApplyResources(this.checkEdit_OnInteractiveUnlock, "checkEdit_OnInteractiveUnlock");
            this.checkEdit_OnInteractiveUnlock.Name = "checkEdit_OnInteractiveUnlock";
            this.checkEdit_OnInteractiveUnlock.Properties.Caption = resources.GetString("checkEdit_OnInteractiveUnlock.Properties.Caption");
            // 
            // checkEdit_OnInteractiveLogonDeniedUserLock
            // 
            resources.ApplyResources(this.checkEdit_OnInteractiveLogonDeniedUserLock, "checkEdit_OnInteractiveLogonDeniedUserLock");
            this.checkEdit_OnInteractiveLogonDeniedUserLock.Name = "checkEdit_OnInteractiveLogonDeniedUserLock";
            this.checkEdit_OnInteractiveLogonDeniedUserLock.Properties.Caption = resources.GetString("checkEdit_OnInteractiveLogonDeniedUserLock.Properties.Caption");
            this.checkEdit_OnInteractiveLogonDeniedUserLock.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnInteractiveLogonDeniedWindowsPassword
            // 
            resources.ApplyResources(this.checkEdit_OnInteractiveLogonDeniedWindowsPassword, "checkEdit_OnInteractiveLogonDeniedWindowsPassword");
            this.checkEdit_OnInteractiveLogonDeniedWindowsPassword.Name = "checkEdit_OnInteractiveLogonDeniedWindowsPassword";
            this.checkEdit_OnInteractiveLogonDeniedWindowsPassword.Properties.Caption = resources.GetString("checkEdit_OnInteractiveLogonDeniedWindowsPassword.Properties.Caption");
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // checkEdit_OnRasLogoff
            // 
            resources.ApplyResources(this.checkEdit_OnRasLogoff, "checkEdit_OnRasLogoff");
            this.checkEdit_OnRasLogoff.Name = "checkEdit_OnRasLogoff";
            this.checkEdit_OnRasLogoff.Properties.Caption = resources.GetString("checkEdit_OnRasLogoff.Properties.Caption");
            this.checkEdit_OnRasLogoff.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnRasLogon
            // 
            resources.ApplyResources(this.checkEdit_OnRasLogon, "checkEdit_OnRasLogon");
            this.checkEdit_OnRasLogon.Name = "checkEdit_OnRasLogon";
            this.checkEdit_OnRasLogon.Properties.Caption = resources.GetString("checkEdit_OnRasLogon.Properties.Caption");
            this.checkEdit_OnRasLogon.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnRasLogonDeniedUserLock
            // 
            resources.ApplyResources(this.checkEdit_OnRasLogonDeniedUserLock, "checkEdit_OnRasLogonDeniedUserLock");
            this.checkEdit_OnRasLogonDeniedUserLock.Name = "checkEdit_OnRasLogonDeniedUserLock";
            this.checkEdit_OnRasLogonDeniedUserLock.Properties.Caption = resources.GetString("checkEdit_OnRasLogonDeniedUserLock.Properties.Caption");
            this.checkEdit_OnRasLogonDeniedUserLock.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // checkEdit_OnIisLogon
            // 
            resources.ApplyResources(this.checkEdit_OnIisLogon, "checkEdit_OnIisLogon");
            this.checkEdit_OnIisLogon.Name = "checkEdit_OnIisLogon";
            this.checkEdit_OnIisLogon.Properties.Caption = resources.GetString("checkEdit_OnIisLogon.Properties.Caption");
            this.checkEdit_OnIisLogon.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnIisLogoff
            // 
            resources.ApplyResources(this.checkEdit_OnIisLogoff, "checkEdit_OnIisLogoff");
            this.checkEdit_OnIisLogoff.Name = "checkEdit_OnIisLogoff";
            this.checkEdit_OnIisLogoff.Properties.Caption = resources.GetString("checkEdit_OnIisLogoff.Properties.Caption");
            this.checkEdit_OnIisLogoff.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnIisLogonDeniedUserLock
            // 
            resources.ApplyResources(this.checkEdit_OnIisLogonDeniedUserLock, "checkEdit_OnIisLogonDeniedUserLock");
            this.checkEdit_OnIisLogonDeniedUserLock.Name = "checkEdit_OnIisLogonDeniedUserLock";
            this.checkEdit_OnIisLogonDeniedUserLock.Properties.Caption = resources.GetString("checkEdit_OnIisLogonDeniedUserLock.Properties.Caption");
            this.checkEdit_OnIisLogonDeniedUserLock.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnInteractiveLogonDeniedWindowsRestriction
            // 
            resources.ApplyResources(this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction, "checkEdit_OnInteractiveLogonDeniedWindowsRestriction");
            this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction.Name = "checkEdit_OnInteractiveLogonDeniedWindowsRestriction";
            this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction.Properties.Caption = resources.GetString("checkEdit_OnInteractiveLogonDeniedWindowsRestriction.Properties.Caption");
            // 
            // checkEdit_OnInteractiveLogonDeniedWindowsLockedOut
            // 
            resources.ApplyResources(this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut, "checkEdit_OnInteractiveLogonDeniedWindowsLockedOut");
            this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.Name = "checkEdit_OnInteractiveLogonDeniedWindowsLockedOut";
            this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.Properties.Caption = resources.GetString("checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.Properties.Caption");
            // 
            // checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction
            // 
            resources.ApplyResources(this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction, "checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction");
            this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.Name = "checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.Properties.Caption = resources.GetString("checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.Properties.Caption");
            // 
            // checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction
            // 
            resources.ApplyResources(this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction, "checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction");
            this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.Name = "checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.Properties.Caption = resources.GetString("checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.Properties.Caption");
            // 
            // checkEdit_OnTerminalLogonDeniedWindowsLockedOut
            // 
            resources.ApplyResources(this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut, "checkEdit_OnTerminalLogonDeniedWindowsLockedOut");
            this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut.Name = "checkEdit_OnTerminalLogonDeniedWindowsLockedOut";
            this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut.Properties.Caption = resources.GetString("checkEdit_OnTerminalLogonDeniedWindowsLockedOut.Properties.Caption");
            // 
            // checkEdit_OnTerminalLogonDeniedWindowsRestriction
            // 
            resources.ApplyResources(this.checkEdit_OnTerminalLogonDeniedWindowsRestriction, "checkEdit_OnTerminalLogonDeniedWindowsRestriction");
            this.checkEdit_OnTerminalLogonDeniedWindowsRestriction.Name = "checkEdit_OnTerminalLogonDeniedWindowsRestriction";
            this.checkEdit_OnTerminalLogonDeniedWindowsRestriction.Properties.Caption = resources.GetString("checkEdit_OnTerminalLogonDeniedWindowsRestriction.Properties.Caption");
            // 
            // checkEdit_OnTerminalLogonDeniedWindowsPassword
            // 
            resources.ApplyResources(this.checkEdit_OnTerminalLogonDeniedWindowsPassword, "checkEdit_OnTerminalLogonDeniedWindowsPassword");
            this.checkEdit_OnTerminalLogonDeniedWindowsPassword.Name = "checkEdit_OnTerminalLogonDeniedWindowsPassword";
            this.checkEdit_OnTerminalLogonDeniedWindowsPassword.Properties.Caption = resources.GetString("checkEdit_OnTerminalLogonDeniedWindowsPassword.Properties.Caption");
            // 
            // checkEdit_OnRasLogonDeniedWindowsPassword
            // 
            resources.ApplyResources(this.checkEdit_OnRasLogonDeniedWindowsPassword, "checkEdit_OnRasLogonDeniedWindowsPassword");
            this.checkEdit_OnRasLogonDeniedWindowsPassword.Name = "checkEdit_OnRasLogonDeniedWindowsPassword";
            this.checkEdit_OnRasLogonDeniedWindowsPassword.Properties.Caption = resources.GetString("checkEdit_OnRasLogonDeniedWindowsPassword.Properties.Caption");
            // 
            // checkEdit_OnRasLogonDeniedWindowsRestriction
            // 
            resources.ApplyResources(this.checkEdit_OnRasLogonDeniedWindowsRestriction, "checkEdit_OnRasLogonDeniedWindowsRestriction");
            this.checkEdit_OnRasLogonDeniedWindowsRestriction.Name = "checkEdit_OnRasLogonDeniedWindowsRestriction";
            this.checkEdit_OnRasLogonDeniedWindowsRestriction.Properties.Caption = resources.GetString("checkEdit_OnRasLogonDeniedWindowsRestriction.Properties.Caption");
            // 
            // checkEdit_OnRasLogonDeniedWindowsLockedOut
            // 
            resources.ApplyResources(this.checkEdit_OnRasLogonDeniedWindowsLockedOut, "checkEdit_OnRasLogonDeniedWindowsLockedOut");
            this.checkEdit_OnRasLogonDeniedWindowsLockedOut.Name = "checkEdit_OnRasLogonDeniedWindowsLockedOut";
            this.checkEdit_OnRasLogonDeniedWindowsLockedOut.Properties.Caption = resources.GetString("checkEdit_OnRasLogonDeniedWindowsLockedOut.Properties.Caption");
            // 
            // checkEdit_OnRasLogonDeniedWindowsTimeRestriction
            // 
            resources.ApplyResources(this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction, "checkEdit_OnRasLogonDeniedWindowsTimeRestriction");
            this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction.Name = "checkEdit_OnRasLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction.Properties.Caption = resources.GetString("checkEdit_OnRasLogonDeniedWindowsTimeRestriction.Properties.Caption");
            // 
            // checkEdit_OnIisLogonDeniedWindowsTimeRestriction
            // 
            resources.ApplyResources(this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction, "checkEdit_OnIisLogonDeniedWindowsTimeRestriction");
            this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction.Name = "checkEdit_OnIisLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction.Properties.Caption = resources.GetString("checkEdit_OnIisLogonDeniedWindowsTimeRestriction.Properties.Caption");
            // 
            // checkEdit_OnIisLogonDeniedWindowsLockedOut
            // 
            resources.ApplyResources(this.checkEdit_OnIisLogonDeniedWindowsLockedOut, "checkEdit_OnIisLogonDeniedWindowsLockedOut");
            this.checkEdit_OnIisLogonDeniedWindowsLockedOut.Name = "checkEdit_OnIisLogonDeniedWindowsLockedOut";
            this.checkEdit_OnIisLogonDeniedWindowsLockedOut.Properties.Caption = resources.GetString("checkEdit_OnIisLogonDeniedWindowsLockedOut.Properties.Caption");
            // 
            // checkEdit_OnIisLogonDeniedWindowsRestriction
            // 
            resources.ApplyResources(this.checkEdit_OnIisLogonDeniedWindowsRestriction, "checkEdit_OnIisLogonDeniedWindowsRestriction");
            this.checkEdit_OnIisLogonDeniedWindowsRestriction.Name = "checkEdit_OnIisLogonDeniedWindowsRestriction";
            this.checkEdit_OnIisLogonDeniedWindowsRestriction.Properties.Caption = resources.GetString("checkEdit_OnIisLogonDeniedWindowsRestriction.Properties.Caption");
            // 
            // checkEdit_OnIisLogonDeniedWindowsPassword
            // 
            resources.ApplyResources(this.checkEdit_OnIisLogonDeniedWindowsPassword, "checkEdit_OnIisLogonDeniedWindowsPassword");
            this.checkEdit_OnIisLogonDeniedWindowsPassword.Name = "checkEdit_OnIisLogonDeniedWindowsPassword";
            this.checkEdit_OnIisLogonDeniedWindowsPassword.Properties.Caption = resources.GetString("checkEdit_OnIisLogonDeniedWindowsPassword.Properties.Caption");
            // 
            // checkEdit_OnInteractiveReconnection
            // 
            resources.ApplyResources(this.checkEdit_OnInteractiveReconnection, "checkEdit_OnInteractiveReconnection");
            this.checkEdit_OnInteractiveReconnection.Name = "checkEdit_OnInteractiveReconnection";
            this.checkEdit_OnInteractiveReconnection.Properties.Caption = resources.GetString("checkEdit_OnInteractiveReconnection.Properties.Caption");
            // 
            // tableLayoutPanel_RasAllLogonDeniedWindows
            // 
            resources.ApplyResources(this.tableLayoutPanel_RasAllLogonDeniedWindows, "tableLayoutPanel_RasAllLogonDeniedWindows");
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnRasLogonDeniedWindowsPassword, 0, 0);
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnRasLogonDeniedWindowsRestriction, 0, 1);
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnRasLogonDeniedWindowsLockedOut, 0, 2);
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction, 0, 3);
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Name = "tableLayoutPanel_RasAllLogonDeniedWindows";
            // 
            // checkEdit_RasAllLogonDeniedWindows
            // 
            resources.ApplyResources(this.checkEdit_RasAllLogonDeniedWindows, "checkEdit_RasAllLogonDeniedWindows");
            this.checkEdit_RasAllLogonDeniedWindows.Name = "checkEdit_RasAllLogonDeniedWindows";
            this.checkEdit_RasAllLogonDeniedWindows.Properties.Caption = resources.GetString("checkEdit_RasAllLogonDeniedWindows.Properties.Caption");
            this.checkEdit_RasAllLogonDeniedWindows.Tag = "tableLayoutPanel_RasAllLogonDeniedWindows";
            this.checkEdit_RasAllLogonDeniedWindows.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // tableLayoutPanel_IisAllLogonDeniedWindows
            // 
            resources.ApplyResources(this.tableLayoutPanel_IisAllLogonDeniedWindows, "tableLayoutPanel_IisAllLogonDeniedWindows");
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnIisLogonDeniedWindowsPassword, 0, 0);
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnIisLogonDeniedWindowsRestriction, 0, 1);
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnIisLogonDeniedWindowsLockedOut, 0, 2);
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction, 0, 3);
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Name = "tableLayoutPanel_IisAllLogonDeniedWindows";
            // 
            // checkEdit_IisAllLogonDeniedWindows
            // 
            resources.ApplyResources(this.checkEdit_IisAllLogonDeniedWindows, "checkEdit_IisAllLogonDeniedWindows");
            this.checkEdit_IisAllLogonDeniedWindows.Name = "checkEdit_IisAllLogonDeniedWindows";
            this.checkEdit_IisAllLogonDeniedWindows.Properties.Caption = resources.GetString("checkEdit_IisAllLogonDeniedWindows.Properties.Caption");
            this.checkEdit_IisAllLogonDeniedWindows.Tag = "tableLayoutPanel_IisAllLogonDeniedWindows";
            this.checkEdit_IisAllLogonDeniedWindows.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // tableLayoutPanel_InteractiveAllLogonDeniedWindows
            // 
            resources.ApplyResources(this.tableLayoutPanel_InteractiveAllLogonDeniedWindows, "tableLayoutPanel_InteractiveAllLogonDeniedWindows");
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction, 1, 3);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut, 1, 2);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnTerminalLogonDeniedWindowsRestriction, 1, 1);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnInteractiveLogonDeniedWindowsPassword, 0, 0);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction, 0, 1);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut, 0, 2);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnTerminalLogonDeniedWindowsPassword, 1, 0);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction, 0, 3);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Name = "tableLayoutPanel_InteractiveAllLogonDeniedWindows";
            // 
            // checkEdit_InteractiveAllLogonDeniedWindows
            // 
            resources.ApplyResources(this.checkEdit_InteractiveAllLogonDeniedWindows, "checkEdit_InteractiveAllLogonDeniedWindows");
            this.checkEdit_InteractiveAllLogonDeniedWindows.Name = "checkEdit_InteractiveAllLogonDeniedWindows";
            this.checkEdit_InteractiveAllLogonDeniedWindows.Properties.Caption = resources.GetString("checkEdit_InteractiveAllLogonDeniedWindows.Properties.Caption");
            this.checkEdit_InteractiveAllLogonDeniedWindows.Tag = "tableLayoutPanel_InteractiveAllLogonDeniedWindows";
            this.checkEdit_InteractiveAllLogonDeniedWindows.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // tableLayoutPanel_InteractiveAllLogonUnlockReconnect
            // 
            resources.ApplyResources(this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect, "tableLayoutPanel_InteractiveAllLogonUnlockReconnect");
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.Controls.Add(this.checkEdit_OnInteractiveReconnection, 0, 1);
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.Controls.Add(this.checkEdit_OnInteractiveUnlock, 0, 0);
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.Name = "tableLayoutPanel_InteractiveAllLogonUnlockReconnect";
            // 
            // checkEdit_InteractiveAllLogonUnlockReconnect
            // 
            resources.ApplyResources(this.checkEdit_InteractiveAllLogonUnlockReconnect, "checkEdit_InteractiveAllLogonUnlockReconnect");
            this.checkEdit_InteractiveAllLogonUnlockReconnect.Name = "checkEdit_InteractiveAllLogonUnlockReconnect";
            this.checkEdit_InteractiveAllLogonUnlockReconnect.Properties.Caption = resources.GetString("checkEdit_InteractiveAllLogonUnlockReconnect.Properties.Caption");
            this.checkEdit_InteractiveAllLogonUnlockReconnect.Tag = "tableLayoutPanel_InteractiveAllLogonUnlockReconnect";
            this.checkEdit_InteractiveAllLogonUnlockReconnect.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnInteractiveDisconnection
            // 
            resources.ApplyResources(this.checkEdit_OnInteractiveDisconnection, "checkEdit_OnInteractiveDisconnection");
            this.checkEdit_OnInteractiveDisconnection.Name = "checkEdit_OnInteractiveDisconnection";
            this.checkEdit_OnInteractiveDisconnection.Properties.Caption = resources.GetString("checkEdit_OnInteractiveDisconnection.Properties.Caption");
            // 
            // checkEdit_OnInteractiveLock
            // 
            resources.ApplyResources(this.checkEdit_OnInteractiveLock, "checkEdit_OnInteractiveLock");
            this.checkEdit_OnInteractiveLock.Name = "checkEdit_OnInteractiveLock";
            this.checkEdit_OnInteractiveLock.Properties.Caption = resources.GetString("checkEdit_OnInteractiveLock.Properties.Caption");
            // 
            // checkEdit_InteractiveAllLogonLockDisconnect
            // 
            resources.ApplyResources(this.checkEdit_InteractiveAllLogonLockDisconnect, "checkEdit_InteractiveAllLogonLockDisconnect");
            this.checkEdit_InteractiveAllLogonLockDisconnect.Name = "checkEdit_InteractiveAllLogonLockDisconnect";
            this.checkEdit_InteractiveAllLogonLockDisconnect.Properties.Caption = resources.GetString("checkEdit_InteractiveAllLogonLockDisconnect.Properties.Caption");
            this.checkEdit_InteractiveAllLogonLockDisconnect.Tag = "tableLayoutPanel_InteractiveAllLogonLockDisconnect";
            this.checkEdit_InteractiveAllLogonLockDisconnect.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // tableLayoutPanel_InteractiveAllLogonLockDisconnect
            // 
            resources.ApplyResources(this.tableLayoutPanel_InteractiveAllLogonLockDisconnect, "tableLayoutPanel_InteractiveAllLogonLockDisconnect");
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.Controls.Add(this.checkEdit_OnInteractiveLock, 0, 0);
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.Controls.Add(this.checkEdit_OnInteractiveDisconnection, 0, 1);
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.Name = "tableLayoutPanel_InteractiveAllLogonLockDisconnect";
            // 
            // CustomConnectionEventsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CustomConnectionEventsForm";
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogoff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveUnlock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedUserLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogoff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedUserLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogoff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedUserLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsLockedOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsLockedOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveReconnection.Properties)).EndInit();
            this.tableLayoutPanel_RasAllLogonDeniedWindows.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RasAllLogonDeniedWindows.Properties)).EndInit();
            this.tableLayoutPanel_IisAllLogonDeniedWindows.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_IisAllLogonDeniedWindows.Properties)).EndInit();
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonDeniedWindows.Properties)).EndInit();
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonUnlockReconnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveDisconnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonLockDisconnect.Properties)).EndInit();
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogon;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogonDeniedWindowsPassword;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogonDeniedUserLock;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveUnlock;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogoff;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogonDeniedUserLock;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogonDeniedUserLock;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogoff;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogoff;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogon;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogon;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogonDeniedWindowsLockedOut;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogonDeniedWindowsRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnTerminalLogonDeniedWindowsLockedOut;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnTerminalLogonDeniedWindowsRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnTerminalLogonDeniedWindowsPassword;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogonDeniedWindowsTimeRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogonDeniedWindowsLockedOut;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogonDeniedWindowsRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogonDeniedWindowsPassword;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogonDeniedWindowsTimeRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogonDeniedWindowsLockedOut;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogonDeniedWindowsRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogonDeniedWindowsPassword;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveReconnection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_RasAllLogonDeniedWindows;
        private DevExpress.XtraEditors.CheckEdit checkEdit_RasAllLogonDeniedWindows;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_IisAllLogonDeniedWindows;
        private DevExpress.XtraEditors.CheckEdit checkEdit_IisAllLogonDeniedWindows;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_InteractiveAllLogonDeniedWindows;
        private DevExpress.XtraEditors.CheckEdit checkEdit_InteractiveAllLogonDeniedWindows;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_InteractiveAllLogonUnlockReconnect;
        private DevExpress.XtraEditors.CheckEdit checkEdit_InteractiveAllLogonUnlockReconnect;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_InteractiveAllLogonLockDisconnect;
        private DevExpress.XtraEditors.CheckEdit checkEdit_InteractiveAllLogonLockDisconnect;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLock;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveDisconnection;
    }
}
