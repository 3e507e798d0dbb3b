namespace ObtaTia.UserLockLibrary.Controls
{
    partial class EventSessionNewControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.popupContainerEditSelect = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerControlEvent = new DevExpress.XtraEditors.PopupContainerControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutUnlockReco = new System.Windows.Forms.TableLayoutPanel();
            this.labelUnlockReco = new DevExpress.XtraEditors.LabelControl();
            this.check_OnInteractiveUnlock = new DevExpress.XtraEditors.CheckEdit();
            this.pictureUnlockReco = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutLockDisc = new System.Windows.Forms.TableLayoutPanel();
            this.labelLockDisc = new DevExpress.XtraEditors.LabelControl();
            this.check_OnInteractiveLock = new DevExpress.XtraEditors.CheckEdit();
            this.pictureLockDisc = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutLogoff = new System.Windows.Forms.TableLayoutPanel();
            this.labelLogoff = new DevExpress.XtraEditors.LabelControl();
            this.check_OnInteractiveLogoff = new DevExpress.XtraEditors.CheckEdit();
            this.check_OnRasLogoff = new DevExpress.XtraEditors.CheckEdit();
            this.check_OnIisLogoff = new DevExpress.XtraEditors.CheckEdit();
            this.pictureLogoff = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutLogon = new System.Windows.Forms.TableLayoutPanel();
            this.labelLogon = new DevExpress.XtraEditors.LabelControl();
            this.check_OnInteractiveLogon = new DevExpress.XtraEditors.CheckEdit();
            this.check_OnRasLogon = new DevExpress.XtraEditors.CheckEdit();
            this.check_OnIisLogon = new DevExpress.XtraEditors.CheckEdit();
            this.pictureLogon = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutLogonDeniedWin = new System.Windows.Forms.TableLayoutPanel();
            this.labelLogonDeniedWindows = new DevExpress.XtraEditors.LabelControl();
            this.check_OnInteractiveLogonDeniedWindows = new DevExpress.XtraEditors.CheckEdit();
            this.check_OnRasLogonDeniedWindows = new DevExpress.XtraEditors.CheckEdit();
            this.check_OnIisLogonDeniedWindows = new DevExpress.XtraEditors.CheckEdit();
            this.pictureLogonDeniedWin = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutLogonDeniedUL = new System.Windows.Forms.TableLayoutPanel();
            this.check_OnInteractiveLogonDeniedUserLock = new DevExpress.XtraEditors.CheckEdit();
            this.check_OnRasLogonDeniedUserLock = new DevExpress.XtraEditors.CheckEdit();
            this.check_OnIisLogonDeniedUserLock = new DevExpress.XtraEditors.CheckEdit();
            this.pictureLogonDeniedUL = new DevExpress.XtraEditors.PictureEdit();
            this.labelLogonDeniedUserLock = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutHeader = new System.Windows.Forms.TableLayoutPanel();
            this.labelSessionsInteractives = new DevExpress.XtraEditors.LabelControl();
            this.labelSessionsRas = new DevExpress.XtraEditors.LabelControl();
            this.labelSessionsIis = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditSelect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlEvent)).BeginInit();
            this.popupContainerControlEvent.SuspendLayout();
            this.tableLayoutUnlockReco.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveUnlock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureUnlockReco.Properties)).BeginInit();
            this.tableLayoutLockDisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLockDisc.Properties)).BeginInit();
            this.tableLayoutLogoff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveLogoff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnRasLogoff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnIisLogoff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogoff.Properties)).BeginInit();
            this.tableLayoutLogon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveLogon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnRasLogon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnIisLogon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogon.Properties)).BeginInit();
            this.tableLayoutLogonDeniedWin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveLogonDeniedWindows.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnRasLogonDeniedWindows.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnIisLogonDeniedWindows.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogonDeniedWin.Properties)).BeginInit();
            this.tableLayoutLogonDeniedUL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveLogonDeniedUserLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnRasLogonDeniedUserLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnIisLogonDeniedUserLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogonDeniedUL.Properties)).BeginInit();
            this.tableLayoutHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // popupContainerEditSelect
            // 
            this.popupContainerEditSelect.EditValue = "All events";
            this.popupContainerEditSelect.Location = new System.Drawing.Point(0, 0);
            this.popupContainerEditSelect.Name = "popupContainerEditSelect";
            this.popupContainerEditSelect.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEditSelect.Properties.PopupControl = this.popupContainerControlEvent;
            this.popupContainerEditSelect.Properties.PopupSizeable = false;
            this.popupContainerEditSelect.Properties.ShowPopupCloseButton = false;
            this.popupContainerEditSelect.Size = new System.Drawing.Size(157, 20);
            this.popupContainerEditSelect.TabIndex = 0;
            // 
            // popupContainerControlEvent
            // 
            this.popupContainerControlEvent.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.popupContainerControlEvent.Appearance.Options.UseBackColor = true;
            this.popupContainerControlEvent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.popupContainerControlEvent.Controls.Add(this.buttonCancel);
            this.popupContainerControlEvent.Controls.Add(this.buttonOK);
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutUnlockReco);
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutLockDisc);
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutLogoff);
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutLogon);
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutLogonDeniedWin);
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutLogonDeniedUL);
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutHeader);
            this.popupContainerControlEvent.Location = new System.Drawing.Point(0, 25);
            this.popupContainerControlEvent.Name = "popupContainerControlEvent";
            this.popupContainerControlEvent.Size = new System.Drawing.Size(540, 274);
            this.popupContainerControlEvent.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(469, 242);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(63, 23);
            this.buttonCancel.TabIndex = 32;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(388, 242);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(63, 23);
            this.buttonOK.TabIndex = 31;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tableLayoutUnlockReco
            // 
            this.tableLayoutUnlockReco.BackColor = System.Drawing.Color.White;
            this.tableLayoutUnlockReco.ColumnCount = 5;
            this.tableLayoutUnlockReco.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutUnlockReco.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutUnlockReco.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutUnlockReco.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutUnlockReco.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutUnlockReco.Controls.Add(this.labelUnlockReco, 1, 0);
            this.tableLayoutUnlockReco.Controls.Add(this.check_OnInteractiveUnlock, 2, 0);
            this.tableLayoutUnlockReco.Controls.Add(this.pictureUnlockReco, 0, 0);
            this.tableLayoutUnlockReco.Location = new System.Drawing.Point(1, 203);
            this.tableLayoutUnlockReco.Name = "tableLayoutUnlockReco";
            this.tableLayoutUnlockReco.RowCount = 1;
            this.tableLayoutUnlockReco.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutUnlockReco.Size = new System.Drawing.Size(538, 30);
            this.tableLayoutUnlockReco.TabIndex = 2;
            // 
            // labelUnlockReco
            // 
            this.labelUnlockReco.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnlockReco.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelUnlockReco.Location = new System.Drawing.Point(35, 3);
            this.labelUnlockReco.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.labelUnlockReco.Name = "labelUnlockReco";
            this.labelUnlockReco.Size = new System.Drawing.Size(260, 24);
            this.labelUnlockReco.TabIndex = 3;
            this.labelUnlockReco.Text = "Unlock / Reconnection";
            // 
            // check_OnInteractiveUnlock
            // 
            this.check_OnInteractiveUnlock.Location = new System.Drawing.Point(328, 5);
            this.check_OnInteractiveUnlock.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnInteractiveUnlock.Name = "check_OnInteractiveUnlock";
            this.check_OnInteractiveUnlock.Properties.Caption = "";
            this.check_OnInteractiveUnlock.Size = new System.Drawing.Size(19, 19);
            this.check_OnInteractiveUnlock.TabIndex = 0;
            this.check_OnInteractiveUnlock.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // pictureUnlockReco
            // 
            this.pictureUnlockReco.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.pictureUnlockReco.EditValue = global::ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureUnlockReco.Location = new System.Drawing.Point(0, 5);
            this.pictureUnlockReco.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pictureUnlockReco.Name = "pictureUnlockReco";
            this.pictureUnlockReco.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureUnlockReco.Properties.Appearance.Options.UseBackColor = true;
            this.pictureUnlockReco.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureUnlockReco.Size = new System.Drawing.Size(25, 20);
            this.pictureUnlockReco.TabIndex = 1;
            // 
            // tableLayoutLockDisc
            // 
            this.tableLayoutLockDisc.BackColor = System.Drawing.Color.White;
            this.tableLayoutLockDisc.ColumnCount = 5;
            this.tableLayoutLockDisc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutLockDisc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLockDisc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLockDisc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLockDisc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLockDisc.Controls.Add(this.labelLockDisc, 1, 0);
            this.tableLayoutLockDisc.Controls.Add(this.check_OnInteractiveLock, 2, 0);
            this.tableLayoutLockDisc.Controls.Add(this.pictureLockDisc, 0, 0);
            this.tableLayoutLockDisc.Location = new System.Drawing.Point(1, 172);
            this.tableLayoutLockDisc.Name = "tableLayoutLockDisc";
            this.tableLayoutLockDisc.RowCount = 1;
            this.tableLayoutLockDisc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLockDisc.Size = new System.Drawing.Size(538, 30);
            this.tableLayoutLockDisc.TabIndex = 2;
            // 
            // labelLockDisc
            // 
            this.labelLockDisc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLockDisc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelLockDisc.Location = new System.Drawing.Point(35, 3);
            this.labelLockDisc.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.labelLockDisc.Name = "labelLockDisc";
            this.labelLockDisc.Size = new System.Drawing.Size(260, 24);
            this.labelLockDisc.TabIndex = 3;
            this.labelLockDisc.Text = "Lock / Disconnection";
            // 
            // check_OnInteractiveLock
            // 
            this.check_OnInteractiveLock.Location = new System.Drawing.Point(328, 5);
            this.check_OnInteractiveLock.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnInteractiveLock.Name = "check_OnInteractiveLock";
            this.check_OnInteractiveLock.Properties.Caption = "";
            this.check_OnInteractiveLock.Size = new System.Drawing.Size(19, 19);
            this.check_OnInteractiveLock.TabIndex = 0;
            this.check_OnInteractiveLock.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // pictureLockDisc
            // 
            this.pictureLockDisc.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.pictureLockDisc.EditValue = global::ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureLockDisc.Location = new System.Drawing.Point(0, 5);
            this.pictureLockDisc.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pictureLockDisc.Name = "pictureLockDisc";
            this.pictureLockDisc.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureLockDisc.Properties.Appearance.Options.UseBackColor = true;
            this.pictureLockDisc.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureLockDisc.Size = new System.Drawing.Size(25, 20);
            this.pictureLockDisc.TabIndex = 1;
            // 
            // tableLayoutLogoff
            // 
            this.tableLayoutLogoff.BackColor = System.Drawing.Color.White;
            this.tableLayoutLogoff.ColumnCount = 5;
            this.tableLayoutLogoff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutLogoff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogoff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogoff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogoff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogoff.Controls.Add(this.labelLogoff, 1, 0);
            this.tableLayoutLogoff.Controls.Add(this.check_OnInteractiveLogoff, 2, 0);
            this.tableLayoutLogoff.Controls.Add(this.check_OnRasLogoff, 3, 0);
            this.tableLayoutLogoff.Controls.Add(this.check_OnIisLogoff, 4, 0);
            this.tableLayoutLogoff.Controls.Add(this.pictureLogoff, 0, 0);
            this.tableLayoutLogoff.Location = new System.Drawing.Point(1, 140);
            this.tableLayoutLogoff.Name = "tableLayoutLogoff";
            this.tableLayoutLogoff.RowCount = 1;
            this.tableLayoutLogoff.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogoff.Size = new System.Drawing.Size(538, 30);
            this.tableLayoutLogoff.TabIndex = 2;
            // 
            // labelLogoff
            // 
            this.labelLogoff.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLogoff.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelLogoff.Location = new System.Drawing.Point(35, 3);
            this.labelLogoff.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.labelLogoff.Name = "labelLogoff";
            this.labelLogoff.Size = new System.Drawing.Size(260, 24);
            this.labelLogoff.TabIndex = 3;
            this.labelLogoff.Text = "Logoff";
            // 
            // check_OnInteractiveLogoff
            // 
            this.check_OnInteractiveLogoff.Location = new System.Drawing.Point(328, 5);
            this.check_OnInteractiveLogoff.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnInteractiveLogoff.Name = "check_OnInteractiveLogoff";
            this.check_OnInteractiveLogoff.Properties.Caption = "";
            this.check_OnInteractiveLogoff.Size = new System.Drawing.Size(19, 19);
            this.check_OnInteractiveLogoff.TabIndex = 0;
            this.check_OnInteractiveLogoff.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // check_OnRasLogoff
            // 
            this.check_OnRasLogoff.Location = new System.Drawing.Point(408, 5);
            this.check_OnRasLogoff.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnRasLogoff.Name = "check_OnRasLogoff";
            this.check_OnRasLogoff.Properties.Caption = "";
            this.check_OnRasLogoff.Size = new System.Drawing.Size(19, 19);
            this.check_OnRasLogoff.TabIndex = 0;
            this.check_OnRasLogoff.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // check_OnIisLogoff
            // 
            this.check_OnIisLogoff.Location = new System.Drawing.Point(488, 5);
            this.check_OnIisLogoff.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnIisLogoff.Name = "check_OnIisLogoff";
            this.check_OnIisLogoff.Properties.Caption = "";
            this.check_OnIisLogoff.Size = new System.Drawing.Size(19, 19);
            this.check_OnIisLogoff.TabIndex = 0;
            this.check_OnIisLogoff.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // pictureLogoff
            // 
            this.pictureLogoff.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.pictureLogoff.EditValue = global::ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureLogoff.Location = new System.Drawing.Point(0, 5);
            this.pictureLogoff.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pictureLogoff.Name = "pictureLogoff";
            this.pictureLogoff.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureLogoff.Properties.Appearance.Options.UseBackColor = true;
            this.pictureLogoff.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureLogoff.Size = new System.Drawing.Size(25, 20);
            this.pictureLogoff.TabIndex = 1;
            // 
            // tableLayoutLogon
            // 
            this.tableLayoutLogon.BackColor = System.Drawing.Color.White;
            this.tableLayoutLogon.ColumnCount = 5;
            this.tableLayoutLogon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutLogon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogon.Controls.Add(this.labelLogon, 1, 0);
            this.tableLayoutLogon.Controls.Add(this.check_OnInteractiveLogon, 2, 0);
            this.tableLayoutLogon.Controls.Add(this.check_OnRasLogon, 3, 0);
            this.tableLayoutLogon.Controls.Add(this.check_OnIisLogon, 4, 0);
            this.tableLayoutLogon.Controls.Add(this.pictureLogon, 0, 0);
            this.tableLayoutLogon.Location = new System.Drawing.Point(1, 109);
            this.tableLayoutLogon.Name = "tableLayoutLogon";
            this.tableLayoutLogon.RowCount = 1;
            this.tableLayoutLogon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogon.Size = new System.Drawing.Size(538, 30);
            this.tableLayoutLogon.TabIndex = 2;
            // 
            // labelLogon
            // 
            this.labelLogon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLogon.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelLogon.Location = new System.Drawing.Point(35, 3);
            this.labelLogon.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.labelLogon.Name = "labelLogon";
            this.labelLogon.Size = new System.Drawing.Size(260, 24);
            this.labelLogon.TabIndex = 3;
            this.labelLogon.Text = "Logon accepted";
            // 
            // check_OnInteractiveLogon
            // 
            this.check_OnInteractiveLogon.Location = new System.Drawing.Point(328, 5);
            this.check_OnInteractiveLogon.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnInteractiveLogon.Name = "check_OnInteractiveLogon";
            this.check_OnInteractiveLogon.Properties.Caption = "";
            this.check_OnInteractiveLogon.Size = new System.Drawing.Size(19, 19);
            this.check_OnInteractiveLogon.TabIndex = 0;
            this.check_OnInteractiveLogon.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // check_OnRasLogon
            // 
            this.check_OnRasLogon.Location = new System.Drawing.Point(408, 5);
            this.check_OnRasLogon.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnRasLogon.Name = "check_OnRasLogon";
            this.check_OnRasLogon.Properties.Caption = "";
            this.check_OnRasLogon.Size = new System.Drawing.Size(19, 19);
            this.check_OnRasLogon.TabIndex = 0;
            this.check_OnRasLogon.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // check_OnIisLogon
            // 
            this.check_OnIisLogon.Location = new System.Drawing.Point(488, 5);
            this.check_OnIisLogon.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnIisLogon.Name = "check_OnIisLogon";
            this.check_OnIisLogon.Properties.Caption = "";
            this.check_OnIisLogon.Size = new System.Drawing.Size(19, 19);
            this.check_OnIisLogon.TabIndex = 0;
            this.check_OnIisLogon.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // pictureLogon
            // 
            this.pictureLogon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.pictureLogon.EditValue = global::ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureLogon.Location = new System.Drawing.Point(0, 5);
            this.pictureLogon.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pictureLogon.Name = "pictureLogon";
            this.pictureLogon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureLogon.Properties.Appearance.Options.UseBackColor = true;
            this.pictureLogon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureLogon.Size = new System.Drawing.Size(25, 20);
            this.pictureLogon.TabIndex = 1;
            // 
            // tableLayoutLogonDeniedWin
            // 
            this.tableLayoutLogonDeniedWin.BackColor = System.Drawing.Color.White;
            this.tableLayoutLogonDeniedWin.ColumnCount = 5;
            this.tableLayoutLogonDeniedWin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutLogonDeniedWin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogonDeniedWin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogonDeniedWin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogonDeniedWin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogonDeniedWin.Controls.Add(this.labelLogonDeniedWindows, 1, 0);
            this.tableLayoutLogonDeniedWin.Controls.Add(this.check_OnInteractiveLogonDeniedWindows, 2, 0);
            this.tableLayoutLogonDeniedWin.Controls.Add(this.check_OnRasLogonDeniedWindows, 3, 0);
            this.tableLayoutLogonDeniedWin.Controls.Add(this.check_OnIisLogonDeniedWindows, 4, 0);
            this.tableLayoutLogonDeniedWin.Controls.Add(this.pictureLogonDeniedWin, 0, 0);
            this.tableLayoutLogonDeniedWin.Location = new System.Drawing.Point(1, 78);
            this.tableLayoutLogonDeniedWin.Name = "tableLayoutLogonDeniedWin";
            this.tableLayoutLogonDeniedWin.RowCount = 1;
            this.tableLayoutLogonDeniedWin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogonDeniedWin.Size = new System.Drawing.Size(538, 30);
            this.tableLayoutLogonDeniedWin.TabIndex = 2;
            // 
            // labelLogonDeniedWindows
            // 
            this.labelLogonDeniedWindows.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLogonDeniedWindows.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelLogonDeniedWindows.Location = new System.Drawing.Point(35, 3);
            this.labelLogonDeniedWindows.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.labelLogonDeniedWindows.Name = "labelLogonDeniedWindows";
            this.labelLogonDeniedWindows.Size = new System.Drawing.Size(260, 24);
            this.labelLogonDeniedWindows.TabIndex = 3;
            this.labelLogonDeniedWindows.Text = "Logon denied by Windows";
            // 
            // check_OnInteractiveLogonDeniedWindows
            // 
            this.check_OnInteractiveLogonDeniedWindows.Location = new System.Drawing.Point(328, 5);
            this.check_OnInteractiveLogonDeniedWindows.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnInteractiveLogonDeniedWindows.Name = "check_OnInteractiveLogonDeniedWindows";
            this.check_OnInteractiveLogonDeniedWindows.Properties.Caption = "";
            this.check_OnInteractiveLogonDeniedWindows.Size = new System.Drawing.Size(19, 19);
            this.check_OnInteractiveLogonDeniedWindows.TabIndex = 0;
            this.check_OnInteractiveLogonDeniedWindows.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // check_OnRasLogonDeniedWindows
            // 
            this.check_OnRasLogonDeniedWindows.Location = new System.Drawing.Point(408, 5);
            this.check_OnRasLogonDeniedWindows.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnRasLogonDeniedWindows.Name = "check_OnRasLogonDeniedWindows";
            this.check_OnRasLogonDeniedWindows.Properties.Caption = "";
            this.check_OnRasLogonDeniedWindows.Size = new System.Drawing.Size(19, 19);
            this.check_OnRasLogonDeniedWindows.TabIndex = 0;
            this.check_OnRasLogonDeniedWindows.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // check_OnIisLogonDeniedWindows
            // 
            this.check_OnIisLogonDeniedWindows.Location = new System.Drawing.Point(488, 5);
            this.check_OnIisLogonDeniedWindows.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnIisLogonDeniedWindows.Name = "check_OnIisLogonDeniedWindows";
            this.check_OnIisLogonDeniedWindows.Properties.Caption = "";
            this.check_OnIisLogonDeniedWindows.Size = new System.Drawing.Size(19, 19);
            this.check_OnIisLogonDeniedWindows.TabIndex = 0;
            this.check_OnIisLogonDeniedWindows.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // pictureLogonDeniedWin
            // 
            this.pictureLogonDeniedWin.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.pictureLogonDeniedWin.EditValue = global::ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureLogonDeniedWin.Location = new System.Drawing.Point(0, 5);
            this.pictureLogonDeniedWin.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pictureLogonDeniedWin.Name = "pictureLogonDeniedWin";
            this.pictureLogonDeniedWin.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureLogonDeniedWin.Properties.Appearance.Options.UseBackColor = true;
            this.pictureLogonDeniedWin.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureLogonDeniedWin.Size = new System.Drawing.Size(25, 20);
            this.pictureLogonDeniedWin.TabIndex = 1;
            // 
            // tableLayoutLogonDeniedUL
            // 
            this.tableLayoutLogonDeniedUL.BackColor = System.Drawing.Color.White;
            this.tableLayoutLogonDeniedUL.ColumnCount = 5;
            this.tableLayoutLogonDeniedUL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutLogonDeniedUL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogonDeniedUL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogonDeniedUL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogonDeniedUL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogonDeniedUL.Controls.Add(this.check_OnInteractiveLogonDeniedUserLock, 2, 0);
            this.tableLayoutLogonDeniedUL.Controls.Add(this.check_OnRasLogonDeniedUserLock, 3, 0);
            this.tableLayoutLogonDeniedUL.Controls.Add(this.check_OnIisLogonDeniedUserLock, 4, 0);
            this.tableLayoutLogonDeniedUL.Controls.Add(this.pictureLogonDeniedUL, 0, 0);
            this.tableLayoutLogonDeniedUL.Controls.Add(this.labelLogonDeniedUserLock, 1, 0);
            this.tableLayoutLogonDeniedUL.Location = new System.Drawing.Point(1, 47);
            this.tableLayoutLogonDeniedUL.Name = "tableLayoutLogonDeniedUL";
            this.tableLayoutLogonDeniedUL.RowCount = 1;
            this.tableLayoutLogonDeniedUL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogonDeniedUL.Size = new System.Drawing.Size(538, 30);
            this.tableLayoutLogonDeniedUL.TabIndex = 2;
            // 
            // check_OnInteractiveLogonDeniedUserLock
            // 
            this.check_OnInteractiveLogonDeniedUserLock.Location = new System.Drawing.Point(328, 5);
            this.check_OnInteractiveLogonDeniedUserLock.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnInteractiveLogonDeniedUserLock.Name = "check_OnInteractiveLogonDeniedUserLock";
            this.check_OnInteractiveLogonDeniedUserLock.Properties.Caption = "";
            this.check_OnInteractiveLogonDeniedUserLock.Size = new System.Drawing.Size(19, 19);
            this.check_OnInteractiveLogonDeniedUserLock.TabIndex = 0;
            this.check_OnInteractiveLogonDeniedUserLock.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // check_OnRasLogonDeniedUserLock
            // 
            this.check_OnRasLogonDeniedUserLock.Location = new System.Drawing.Point(408, 5);
            this.check_OnRasLogonDeniedUserLock.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnRasLogonDeniedUserLock.Name = "check_OnRasLogonDeniedUserLock";
            this.check_OnRasLogonDeniedUserLock.Properties.Caption = "";
            this.check_OnRasLogonDeniedUserLock.Size = new System.Drawing.Size(19, 19);
            this.check_OnRasLogonDeniedUserLock.TabIndex = 0;
            this.check_OnRasLogonDeniedUserLock.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // check_OnIisLogonDeniedUserLock
            // 
            this.check_OnIisLogonDeniedUserLock.Location = new System.Drawing.Point(488, 5);
            this.check_OnIisLogonDeniedUserLock.Margin = new System.Windows.Forms.Padding(30, 5, 3, 3);
            this.check_OnIisLogonDeniedUserLock.Name = "check_OnIisLogonDeniedUserLock";
            this.check_OnIisLogonDeniedUserLock.Properties.Caption = "";
            this.check_OnIisLogonDeniedUserLock.Size = new System.Drawing.Size(19, 19);
            this.check_OnIisLogonDeniedUserLock.TabIndex = 0;
            this.check_OnIisLogonDeniedUserLock.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // pictureLogonDeniedUL
            // 
            this.pictureLogonDeniedUL.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.pictureLogonDeniedUL.EditValue = global::ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureLogonDeniedUL.Location = new System.Drawing.Point(0, 5);
            this.pictureLogonDeniedUL.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pictureLogonDeniedUL.Name = "pictureLogonDeniedUL";
            this.pictureLogonDeniedUL.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureLogonDeniedUL.Properties.Appearance.Options.UseBackColor = true;
            this.pictureLogonDeniedUL.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureLogonDeniedUL.Size = new System.Drawing.Size(25, 20);
            this.pictureLogonDeniedUL.TabIndex = 1;
            // 
            // labelLogonDeniedUserLock
            // 
            this.labelLogonDeniedUserLock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLogonDeniedUserLock.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelLogonDeniedUserLock.Location = new System.Drawing.Point(35, 3);
            this.labelLogonDeniedUserLock.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.labelLogonDeniedUserLock.Name = "labelLogonDeniedUserLock";
            this.labelLogonDeniedUserLock.Size = new System.Drawing.Size(260, 24);
            this.labelLogonDeniedUserLock.TabIndex = 2;
            this.labelLogonDeniedUserLock.Text = "Logon denied by UserLock";
            // 
            // tableLayoutHeader
            // 
            this.tableLayoutHeader.BackColor = System.Drawing.Color.White;
            this.tableLayoutHeader.ColumnCount = 4;
            this.tableLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutHeader.Controls.Add(this.labelSessionsInteractives, 1, 0);
            this.tableLayoutHeader.Controls.Add(this.labelSessionsRas, 2, 0);
            this.tableLayoutHeader.Controls.Add(this.labelSessionsIis, 3, 0);
            this.tableLayoutHeader.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutHeader.Name = "tableLayoutHeader";
            this.tableLayoutHeader.RowCount = 1;
            this.tableLayoutHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutHeader.Size = new System.Drawing.Size(538, 44);
            this.tableLayoutHeader.TabIndex = 2;
            // 
            // labelSessionsInteractives
            // 
            this.labelSessionsInteractives.AllowHtmlString = true;
            this.labelSessionsInteractives.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.labelSessionsInteractives.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSessionsInteractives.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(181)))), ((int)(((byte)(47)))));
            this.labelSessionsInteractives.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelSessionsInteractives.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelSessionsInteractives.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelSessionsInteractives.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelSessionsInteractives.Location = new System.Drawing.Point(301, 3);
            this.labelSessionsInteractives.Name = "labelSessionsInteractives";
            this.labelSessionsInteractives.Size = new System.Drawing.Size(74, 38);
            this.labelSessionsInteractives.TabIndex = 0;
            this.labelSessionsInteractives.Text = "Sessions interactives";
            // 
            // labelSessionsRas
            // 
            this.labelSessionsRas.AllowHtmlString = true;
            this.labelSessionsRas.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.labelSessionsRas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSessionsRas.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(181)))), ((int)(((byte)(47)))));
            this.labelSessionsRas.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelSessionsRas.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelSessionsRas.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelSessionsRas.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelSessionsRas.Location = new System.Drawing.Point(381, 3);
            this.labelSessionsRas.Name = "labelSessionsRas";
            this.labelSessionsRas.Size = new System.Drawing.Size(74, 38);
            this.labelSessionsRas.TabIndex = 0;
            this.labelSessionsRas.Text = "Sessions\r\nWifi / VPN";
            // 
            // labelSessionsIis
            // 
            this.labelSessionsIis.AllowHtmlString = true;
            this.labelSessionsIis.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.labelSessionsIis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSessionsIis.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(181)))), ((int)(((byte)(47)))));
            this.labelSessionsIis.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelSessionsIis.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelSessionsIis.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelSessionsIis.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelSessionsIis.Location = new System.Drawing.Point(461, 3);
            this.labelSessionsIis.Name = "labelSessionsIis";
            this.labelSessionsIis.Size = new System.Drawing.Size(74, 38);
            this.labelSessionsIis.TabIndex = 0;
            this.labelSessionsIis.Text = "Sessions\r\nIIS";
            // 
            // EventSessionNewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerControlEvent);
            this.Controls.Add(this.popupContainerEditSelect);
            this.Name = "EventSessionNewControl";
            this.Size = new System.Drawing.Size(543, 302);
            this.SizeChanged += new System.EventHandler(this.EventSessionNewControl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditSelect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlEvent)).EndInit();
            this.popupContainerControlEvent.ResumeLayout(false);
            this.tableLayoutUnlockReco.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveUnlock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureUnlockReco.Properties)).EndInit();
            this.tableLayoutLockDisc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLockDisc.Properties)).EndInit();
            this.tableLayoutLogoff.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveLogoff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnRasLogoff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnIisLogoff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogoff.Properties)).EndInit();
            this.tableLayoutLogon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveLogon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnRasLogon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnIisLogon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogon.Properties)).EndInit();
            this.tableLayoutLogonDeniedWin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveLogonDeniedWindows.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnRasLogonDeniedWindows.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnIisLogonDeniedWindows.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogonDeniedWin.Properties)).EndInit();
            this.tableLayoutLogonDeniedUL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check_OnInteractiveLogonDeniedUserLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnRasLogonDeniedUserLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_OnIisLogonDeniedUserLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogonDeniedUL.Properties)).EndInit();
            this.tableLayoutHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PopupContainerControl popupContainerControlEvent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutHeader;
        private DevExpress.XtraEditors.LabelControl labelSessionsInteractives;
        private DevExpress.XtraEditors.LabelControl labelSessionsRas;
        private DevExpress.XtraEditors.LabelControl labelSessionsIis;
        private System.Windows.Forms.TableLayoutPanel tableLayoutLogonDeniedWin;
        private DevExpress.XtraEditors.CheckEdit check_OnInteractiveLogonDeniedWindows;
        private DevExpress.XtraEditors.CheckEdit check_OnRasLogonDeniedWindows;
        private DevExpress.XtraEditors.CheckEdit check_OnIisLogonDeniedWindows;
        private DevExpress.XtraEditors.PictureEdit pictureLogonDeniedWin;
        private System.Windows.Forms.TableLayoutPanel tableLayoutLogonDeniedUL;
        private DevExpress.XtraEditors.CheckEdit check_OnInteractiveLogonDeniedUserLock;
        private DevExpress.XtraEditors.CheckEdit check_OnRasLogonDeniedUserLock;
        private DevExpress.XtraEditors.CheckEdit check_OnIisLogonDeniedUserLock;
        private DevExpress.XtraEditors.PictureEdit pictureLogonDeniedUL;
        private System.Windows.Forms.TableLayoutPanel tableLayoutLogon;
        private DevExpress.XtraEditors.CheckEdit check_OnInteractiveLogon;
        private DevExpress.XtraEditors.CheckEdit check_OnRasLogon;
        private DevExpress.XtraEditors.CheckEdit check_OnIisLogon;
        private DevExpress.XtraEditors.PictureEdit pictureLogon;
        private System.Windows.Forms.TableLayoutPanel tableLayoutUnlockReco;
        private DevExpress.XtraEditors.CheckEdit check_OnInteractiveUnlock;
        private DevExpress.XtraEditors.PictureEdit pictureUnlockReco;
        private System.Windows.Forms.TableLayoutPanel tableLayoutLockDisc;
        private DevExpress.XtraEditors.CheckEdit check_OnInteractiveLock;
        private DevExpress.XtraEditors.PictureEdit pictureLockDisc;
        private System.Windows.Forms.TableLayoutPanel tableLayoutLogoff;
        private DevExpress.XtraEditors.CheckEdit check_OnInteractiveLogoff;
        private DevExpress.XtraEditors.CheckEdit check_OnRasLogoff;
        private DevExpress.XtraEditors.CheckEdit check_OnIisLogoff;
        private DevExpress.XtraEditors.PictureEdit pictureLogoff;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.LabelControl labelLogonDeniedUserLock;
        private DevExpress.XtraEditors.LabelControl labelUnlockReco;
        private DevExpress.XtraEditors.LabelControl labelLockDisc;
        private DevExpress.XtraEditors.LabelControl labelLogoff;
        private DevExpress.XtraEditors.LabelControl labelLogon;
        private DevExpress.XtraEditors.LabelControl labelLogonDeniedWindows;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditSelect;
    }
}
