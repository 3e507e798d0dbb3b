namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
    partial class ServerPropertiesSecuritySection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerPropertiesSecuritySection));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupControlGroupUser = new DevExpress.XtraEditors.GroupControl();
            this.dropDownButtonAdd = new DevExpress.XtraEditors.DropDownButton();
            this.imageListBoxControlGroupUser = new DevExpress.XtraEditors.ImageListBoxControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.groupControlPermissionsAccount = new DevExpress.XtraEditors.GroupControl();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.labelControlPermissions = new DevExpress.XtraEditors.LabelControl();
            this.labelControlServerProperties = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAgentDistribution = new DevExpress.XtraEditors.LabelControl();
            this.labelControlUserSessions = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMessages = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProtectedAccount = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelControlAllow = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDeny = new DevExpress.XtraEditors.LabelControl();
            this.checkEditCustomMessagesDeny = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUserSessionsAllow = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPermissionsAllow = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCustomMessagesAllow = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditProtectedAccountDeny = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditServerPropertiesDeny = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUserSessionsDeny = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAgentDistributionAllow = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditProtectedAccountAllow = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPermissionsDeny = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAgentDistributionDeny = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditServerPropertiesAllow = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxRead = new System.Windows.Forms.GroupBox();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditPermissionsAllowRO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditProtectedAccountDenyRO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCustomMessagesDenyRO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditServerPropertiesDenyRO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUserSessionsAllowRO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCustomMessagesAllowRO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUserSessionsDenyRO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPermissionsDenyRO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAgentDistributionAllowRO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditProtectedAccountAllowRO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditServerPropertiesAllowRO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAgentDistributionDenyRO = new DevExpress.XtraEditors.CheckEdit();
            this.labelPermissions = new DevExpress.XtraEditors.LabelControl();
            this.labelNotifications = new DevExpress.XtraEditors.LabelControl();
            this.memoNotifications = new DevExpress.XtraEditors.MemoEdit();
            this.checkEditAuditNotifications = new DevExpress.XtraEditors.CheckEdit();
            this.textEditAuditRecipient = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEditWarning = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlInformation = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGroupUser)).BeginInit();
            this.groupControlGroupUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControlGroupUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPermissionsAccount)).BeginInit();
            this.groupControlPermissionsAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomMessagesDeny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUserSessionsAllow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPermissionsAllow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomMessagesAllow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProtectedAccountDeny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditServerPropertiesDeny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUserSessionsDeny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgentDistributionAllow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProtectedAccountAllow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPermissionsDeny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgentDistributionDeny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditServerPropertiesAllow.Properties)).BeginInit();
            this.groupBoxRead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPermissionsAllowRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProtectedAccountDenyRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomMessagesDenyRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditServerPropertiesDenyRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUserSessionsAllowRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomMessagesAllowRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUserSessionsDenyRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPermissionsDenyRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgentDistributionAllowRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProtectedAccountAllowRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditServerPropertiesAllowRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgentDistributionDenyRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoNotifications.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAuditNotifications.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAuditRecipient.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditWarning.Properties)).BeginInit();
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
            this.splitContainer1.Panel1.Controls.Add(this.groupControlGroupUser);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.groupControlPermissionsAccount);
            this.splitContainer1.TabStop = false;
            // 
            // groupControlGroupUser
            // 
            resources.ApplyResources(this.groupControlGroupUser, "groupControlGroupUser");
            this.groupControlGroupUser.Controls.Add(this.dropDownButtonAdd);
            this.groupControlGroupUser.Controls.Add(this.imageListBoxControlGroupUser);
            this.groupControlGroupUser.Controls.Add(this.simpleButtonRemove);
            this.groupControlGroupUser.Name = "groupControlGroupUser";
            // 
            // dropDownButtonAdd
            // 
            resources.ApplyResources(this.dropDownButtonAdd, "dropDownButtonAdd");
            this.dropDownButtonAdd.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.dropDownButtonAdd.Name = "dropDownButtonAdd";
            // 
            // imageListBoxControlGroupUser
            // 
            resources.ApplyResources(this.imageListBoxControlGroupUser, "imageListBoxControlGroupUser");
            this.imageListBoxControlGroupUser.ImageList = this.imageCollection1;
            this.imageListBoxControlGroupUser.Name = "imageListBoxControlGroupUser";
            this.imageListBoxControlGroupUser.TabStop = false;
            this.imageListBoxControlGroupUser.SelectedIndexChanged += new System.EventHandler(this.imageListBoxControlGroupUser_SelectedIndexChanged);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // simpleButtonRemove
            // 
            resources.ApplyResources(this.simpleButtonRemove, "simpleButtonRemove");
            this.simpleButtonRemove.Name = "simpleButtonRemove";
            this.simpleButtonRemove.Click += new System.EventHandler(this.simpleButtonRemove_Click);
            // 
            // groupControlPermissionsAccount
            // 
            resources.ApplyResources(this.groupControlPermissionsAccount, "groupControlPermissionsAccount");
            this.groupControlPermissionsAccount.Controls.Add(this.splitContainer2);
            this.groupControlPermissionsAccount.Name = "groupControlPermissionsAccount";
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.labelControlPermissions);
            this.splitContainer2.Panel1.Controls.Add(this.labelControlServerProperties);
            this.splitContainer2.Panel1.Controls.Add(this.labelControlAgentDistribution);
            this.splitContainer2.Panel1.Controls.Add(this.labelControlUserSessions);
            this.splitContainer2.Panel1.Controls.Add(this.labelControlMessages);
            this.splitContainer2.Panel1.Controls.Add(this.labelControlProtectedAccount);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer2.Panel2.Controls.Add(this.groupBoxRead);
            this.splitContainer2.TabStop = false;
            // 
            // labelControlPermissions
            // 
            resources.ApplyResources(this.labelControlPermissions, "labelControlPermissions");
            this.labelControlPermissions.Name = "labelControlPermissions";
            // 
            // labelControlServerProperties
            // 
            resources.ApplyResources(this.labelControlServerProperties, "labelControlServerProperties");
            this.labelControlServerProperties.Name = "labelControlServerProperties";
            // 
            // labelControlAgentDistribution
            // 
            resources.ApplyResources(this.labelControlAgentDistribution, "labelControlAgentDistribution");
            this.labelControlAgentDistribution.Name = "labelControlAgentDistribution";
            // 
            // labelControlUserSessions
            // 
            resources.ApplyResources(this.labelControlUserSessions, "labelControlUserSessions");
            this.labelControlUserSessions.Name = "labelControlUserSessions";
            // 
            // labelControlMessages
            // 
            resources.ApplyResources(this.labelControlMessages, "labelControlMessages");
            this.labelControlMessages.Name = "labelControlMessages";
            // 
            // labelControlProtectedAccount
            // 
            resources.ApplyResources(this.labelControlProtectedAccount, "labelControlProtectedAccount");
            this.labelControlProtectedAccount.Name = "labelControlProtectedAccount";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.labelControlAllow);
            this.groupBox2.Controls.Add(this.labelControlDeny);
            this.groupBox2.Controls.Add(this.checkEditCustomMessagesDeny);
            this.groupBox2.Controls.Add(this.checkEditUserSessionsAllow);
            this.groupBox2.Controls.Add(this.checkEditPermissionsAllow);
            this.groupBox2.Controls.Add(this.checkEditCustomMessagesAllow);
            this.groupBox2.Controls.Add(this.checkEditProtectedAccountDeny);
            this.groupBox2.Controls.Add(this.checkEditServerPropertiesDeny);
            this.groupBox2.Controls.Add(this.checkEditUserSessionsDeny);
            this.groupBox2.Controls.Add(this.checkEditAgentDistributionAllow);
            this.groupBox2.Controls.Add(this.checkEditProtectedAccountAllow);
            this.groupBox2.Controls.Add(this.checkEditPermissionsDeny);
            this.groupBox2.Controls.Add(this.checkEditAgentDistributionDeny);
            this.groupBox2.Controls.Add(this.checkEditServerPropertiesAllow);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // labelControlAllow
            // 
            resources.ApplyResources(this.labelControlAllow, "labelControlAllow");
            this.labelControlAllow.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControlAllow.Appearance.DisabledImage")));
            this.labelControlAllow.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlAllow.Appearance.Font")));
            this.labelControlAllow.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControlAllow.Appearance.GradientMode")));
            this.labelControlAllow.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControlAllow.Appearance.HoverImage")));
            this.labelControlAllow.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControlAllow.Appearance.Image")));
            this.labelControlAllow.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControlAllow.Appearance.PressedImage")));
            this.labelControlAllow.Name = "labelControlAllow";
            // 
            // labelControlDeny
            // 
            resources.ApplyResources(this.labelControlDeny, "labelControlDeny");
            this.labelControlDeny.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControlDeny.Appearance.DisabledImage")));
            this.labelControlDeny.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlDeny.Appearance.Font")));
            this.labelControlDeny.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControlDeny.Appearance.GradientMode")));
            this.labelControlDeny.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControlDeny.Appearance.HoverImage")));
            this.labelControlDeny.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControlDeny.Appearance.Image")));
            this.labelControlDeny.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControlDeny.Appearance.PressedImage")));
            this.labelControlDeny.Name = "labelControlDeny";
            // 
            // checkEditCustomMessagesDeny
            // 
            resources.ApplyResources(this.checkEditCustomMessagesDeny, "checkEditCustomMessagesDeny");
            this.checkEditCustomMessagesDeny.Name = "checkEditCustomMessagesDeny";
            this.checkEditCustomMessagesDeny.Properties.AccessibleDescription = resources.GetString("checkEditCustomMessagesDeny.Properties.AccessibleDescription");
            this.checkEditCustomMessagesDeny.Properties.AccessibleName = resources.GetString("checkEditCustomMessagesDeny.Properties.AccessibleName");
            this.checkEditCustomMessagesDeny.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCustomMessagesDeny.Properties.AutoHeight")));
            this.checkEditCustomMessagesDeny.Properties.Caption = resources.GetString("checkEditCustomMessagesDeny.Properties.Caption");
            this.checkEditCustomMessagesDeny.Properties.DisplayValueChecked = resources.GetString("checkEditCustomMessagesDeny.Properties.DisplayValueChecked");
            this.checkEditCustomMessagesDeny.Properties.DisplayValueGrayed = resources.GetString("checkEditCustomMessagesDeny.Properties.DisplayValueGrayed");
            this.checkEditCustomMessagesDeny.Properties.DisplayValueUnchecked = resources.GetString("checkEditCustomMessagesDeny.Properties.DisplayValueUnchecked");
            this.checkEditCustomMessagesDeny.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditCustomMessagesDeny.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditUserSessionsAllow
            // 
            resources.ApplyResources(this.checkEditUserSessionsAllow, "checkEditUserSessionsAllow");
            this.checkEditUserSessionsAllow.Name = "checkEditUserSessionsAllow";
            this.checkEditUserSessionsAllow.Properties.AccessibleDescription = resources.GetString("checkEditUserSessionsAllow.Properties.AccessibleDescription");
            this.checkEditUserSessionsAllow.Properties.AccessibleName = resources.GetString("checkEditUserSessionsAllow.Properties.AccessibleName");
            this.checkEditUserSessionsAllow.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditUserSessionsAllow.Properties.AutoHeight")));
            this.checkEditUserSessionsAllow.Properties.Caption = resources.GetString("checkEditUserSessionsAllow.Properties.Caption");
            this.checkEditUserSessionsAllow.Properties.DisplayValueChecked = resources.GetString("checkEditUserSessionsAllow.Properties.DisplayValueChecked");
            this.checkEditUserSessionsAllow.Properties.DisplayValueGrayed = resources.GetString("checkEditUserSessionsAllow.Properties.DisplayValueGrayed");
            this.checkEditUserSessionsAllow.Properties.DisplayValueUnchecked = resources.GetString("checkEditUserSessionsAllow.Properties.DisplayValueUnchecked");
            this.checkEditUserSessionsAllow.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditUserSessionsAllow.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditPermissionsAllow
            // 
            resources.ApplyResources(this.checkEditPermissionsAllow, "checkEditPermissionsAllow");
            this.checkEditPermissionsAllow.Name = "checkEditPermissionsAllow";
            this.checkEditPermissionsAllow.Properties.AccessibleDescription = resources.GetString("checkEditPermissionsAllow.Properties.AccessibleDescription");
            this.checkEditPermissionsAllow.Properties.AccessibleName = resources.GetString("checkEditPermissionsAllow.Properties.AccessibleName");
            this.checkEditPermissionsAllow.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditPermissionsAllow.Properties.AutoHeight")));
            this.checkEditPermissionsAllow.Properties.Caption = resources.GetString("checkEditPermissionsAllow.Properties.Caption");
            this.checkEditPermissionsAllow.Properties.DisplayValueChecked = resources.GetString("checkEditPermissionsAllow.Properties.DisplayValueChecked");
            this.checkEditPermissionsAllow.Properties.DisplayValueGrayed = resources.GetString("checkEditPermissionsAllow.Properties.DisplayValueGrayed");
            this.checkEditPermissionsAllow.Properties.DisplayValueUnchecked = resources.GetString("checkEditPermissionsAllow.Properties.DisplayValueUnchecked");
            this.checkEditPermissionsAllow.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditPermissionsAllow.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditCustomMessagesAllow
            // 
            resources.ApplyResources(this.checkEditCustomMessagesAllow, "checkEditCustomMessagesAllow");
            this.checkEditCustomMessagesAllow.Name = "checkEditCustomMessagesAllow";
            this.checkEditCustomMessagesAllow.Properties.AccessibleDescription = resources.GetString("checkEditCustomMessagesAllow.Properties.AccessibleDescription");
            this.checkEditCustomMessagesAllow.Properties.AccessibleName = resources.GetString("checkEditCustomMessagesAllow.Properties.AccessibleName");
            this.checkEditCustomMessagesAllow.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCustomMessagesAllow.Properties.AutoHeight")));
            this.checkEditCustomMessagesAllow.Properties.Caption = resources.GetString("checkEditCustomMessagesAllow.Properties.Caption");
            this.checkEditCustomMessagesAllow.Properties.DisplayValueChecked = resources.GetString("checkEditCustomMessagesAllow.Properties.DisplayValueChecked");
            this.checkEditCustomMessagesAllow.Properties.DisplayValueGrayed = resources.GetString("checkEditCustomMessagesAllow.Properties.DisplayValueGrayed");
            this.checkEditCustomMessagesAllow.Properties.DisplayValueUnchecked = resources.GetString("checkEditCustomMessagesAllow.Properties.DisplayValueUnchecked");
            this.checkEditCustomMessagesAllow.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditCustomMessagesAllow.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditProtectedAccountDeny
            // 
            resources.ApplyResources(this.checkEditProtectedAccountDeny, "checkEditProtectedAccountDeny");
            this.checkEditProtectedAccountDeny.Name = "checkEditProtectedAccountDeny";
            this.checkEditProtectedAccountDeny.Properties.AccessibleDescription = resources.GetString("checkEditProtectedAccountDeny.Properties.AccessibleDescription");
            this.checkEditProtectedAccountDeny.Properties.AccessibleName = resources.GetString("checkEditProtectedAccountDeny.Properties.AccessibleName");
            this.checkEditProtectedAccountDeny.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditProtectedAccountDeny.Properties.AutoHeight")));
            this.checkEditProtectedAccountDeny.Properties.Caption = resources.GetString("checkEditProtectedAccountDeny.Properties.Caption");
            this.checkEditProtectedAccountDeny.Properties.DisplayValueChecked = resources.GetString("checkEditProtectedAccountDeny.Properties.DisplayValueChecked");
            this.checkEditProtectedAccountDeny.Properties.DisplayValueGrayed = resources.GetString("checkEditProtectedAccountDeny.Properties.DisplayValueGrayed");
            this.checkEditProtectedAccountDeny.Properties.DisplayValueUnchecked = resources.GetString("checkEditProtectedAccountDeny.Properties.DisplayValueUnchecked");
            this.checkEditProtectedAccountDeny.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditProtectedAccountDeny.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditServerPropertiesDeny
            // 
            resources.ApplyResources(this.checkEditServerPropertiesDeny, "checkEditServerPropertiesDeny");
            this.checkEditServerPropertiesDeny.Name = "checkEditServerPropertiesDeny";
            this.checkEditServerPropertiesDeny.Properties.AccessibleDescription = resources.GetString("checkEditServerPropertiesDeny.Properties.AccessibleDescription");
            this.checkEditServerPropertiesDeny.Properties.AccessibleName = resources.GetString("checkEditServerPropertiesDeny.Properties.AccessibleName");
            this.checkEditServerPropertiesDeny.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditServerPropertiesDeny.Properties.AutoHeight")));
            this.checkEditServerPropertiesDeny.Properties.Caption = resources.GetString("checkEditServerPropertiesDeny.Properties.Caption");
            this.checkEditServerPropertiesDeny.Properties.DisplayValueChecked = resources.GetString("checkEditServerPropertiesDeny.Properties.DisplayValueChecked");
            this.checkEditServerPropertiesDeny.Properties.DisplayValueGrayed = resources.GetString("checkEditServerPropertiesDeny.Properties.DisplayValueGrayed");
            this.checkEditServerPropertiesDeny.Properties.DisplayValueUnchecked = resources.GetString("checkEditServerPropertiesDeny.Properties.DisplayValueUnchecked");
            this.checkEditServerPropertiesDeny.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditServerPropertiesDeny.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditUserSessionsDeny
            // 
            resources.ApplyResources(this.checkEditUserSessionsDeny, "checkEditUserSessionsDeny");
            this.checkEditUserSessionsDeny.Name = "checkEditUserSessionsDeny";
            this.checkEditUserSessionsDeny.Properties.AccessibleDescription = resources.GetString("checkEditUserSessionsDeny.Properties.AccessibleDescription");
            this.checkEditUserSessionsDeny.Properties.AccessibleName = resources.GetString("checkEditUserSessionsDeny.Properties.AccessibleName");
            this.checkEditUserSessionsDeny.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditUserSessionsDeny.Properties.AutoHeight")));
            this.checkEditUserSessionsDeny.Properties.Caption = resources.GetString("checkEditUserSessionsDeny.Properties.Caption");
            this.checkEditUserSessionsDeny.Properties.DisplayValueChecked = resources.GetString("checkEditUserSessionsDeny.Properties.DisplayValueChecked");
            this.checkEditUserSessionsDeny.Properties.DisplayValueGrayed = resources.GetString("checkEditUserSessionsDeny.Properties.DisplayValueGrayed");
            this.checkEditUserSessionsDeny.Properties.DisplayValueUnchecked = resources.GetString("checkEditUserSessionsDeny.Properties.DisplayValueUnchecked");
            this.checkEditUserSessionsDeny.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditUserSessionsDeny.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditAgentDistributionAllow
            // 
            resources.ApplyResources(this.checkEditAgentDistributionAllow, "checkEditAgentDistributionAllow");
            this.checkEditAgentDistributionAllow.Name = "checkEditAgentDistributionAllow";
            this.checkEditAgentDistributionAllow.Properties.AccessibleDescription = resources.GetString("checkEditAgentDistributionAllow.Properties.AccessibleDescription");
            this.checkEditAgentDistributionAllow.Properties.AccessibleName = resources.GetString("checkEditAgentDistributionAllow.Properties.AccessibleName");
            this.checkEditAgentDistributionAllow.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAgentDistributionAllow.Properties.AutoHeight")));
            this.checkEditAgentDistributionAllow.Properties.Caption = resources.GetString("checkEditAgentDistributionAllow.Properties.Caption");
            this.checkEditAgentDistributionAllow.Properties.DisplayValueChecked = resources.GetString("checkEditAgentDistributionAllow.Properties.DisplayValueChecked");
            this.checkEditAgentDistributionAllow.Properties.DisplayValueGrayed = resources.GetString("checkEditAgentDistributionAllow.Properties.DisplayValueGrayed");
            this.checkEditAgentDistributionAllow.Properties.DisplayValueUnchecked = resources.GetString("checkEditAgentDistributionAllow.Properties.DisplayValueUnchecked");
            this.checkEditAgentDistributionAllow.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditAgentDistributionAllow.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditProtectedAccountAllow
            // 
            resources.ApplyResources(this.checkEditProtectedAccountAllow, "checkEditProtectedAccountAllow");
            this.checkEditProtectedAccountAllow.Name = "checkEditProtectedAccountAllow";
            this.checkEditProtectedAccountAllow.Properties.AccessibleDescription = resources.GetString("checkEditProtectedAccountAllow.Properties.AccessibleDescription");
            this.checkEditProtectedAccountAllow.Properties.AccessibleName = resources.GetString("checkEditProtectedAccountAllow.Properties.AccessibleName");
            this.checkEditProtectedAccountAllow.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditProtectedAccountAllow.Properties.AutoHeight")));
            this.checkEditProtectedAccountAllow.Properties.Caption = resources.GetString("checkEditProtectedAccountAllow.Properties.Caption");
            this.checkEditProtectedAccountAllow.Properties.DisplayValueChecked = resources.GetString("checkEditProtectedAccountAllow.Properties.DisplayValueChecked");
            this.checkEditProtectedAccountAllow.Properties.DisplayValueGrayed = resources.GetString("checkEditProtectedAccountAllow.Properties.DisplayValueGrayed");
            this.checkEditProtectedAccountAllow.Properties.DisplayValueUnchecked = resources.GetString("checkEditProtectedAccountAllow.Properties.DisplayValueUnchecked");
            this.checkEditProtectedAccountAllow.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditProtectedAccountAllow.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditPermissionsDeny
            // 
            resources.ApplyResources(this.checkEditPermissionsDeny, "checkEditPermissionsDeny");
            this.checkEditPermissionsDeny.Name = "checkEditPermissionsDeny";
            this.checkEditPermissionsDeny.Properties.AccessibleDescription = resources.GetString("checkEditPermissionsDeny.Properties.AccessibleDescription");
            this.checkEditPermissionsDeny.Properties.AccessibleName = resources.GetString("checkEditPermissionsDeny.Properties.AccessibleName");
            this.checkEditPermissionsDeny.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditPermissionsDeny.Properties.AutoHeight")));
            this.checkEditPermissionsDeny.Properties.Caption = resources.GetString("checkEditPermissionsDeny.Properties.Caption");
            this.checkEditPermissionsDeny.Properties.DisplayValueChecked = resources.GetString("checkEditPermissionsDeny.Properties.DisplayValueChecked");
            this.checkEditPermissionsDeny.Properties.DisplayValueGrayed = resources.GetString("checkEditPermissionsDeny.Properties.DisplayValueGrayed");
            this.checkEditPermissionsDeny.Properties.DisplayValueUnchecked = resources.GetString("checkEditPermissionsDeny.Properties.DisplayValueUnchecked");
            this.checkEditPermissionsDeny.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditPermissionsDeny.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditAgentDistributionDeny
            // 
            resources.ApplyResources(this.checkEditAgentDistributionDeny, "checkEditAgentDistributionDeny");
            this.checkEditAgentDistributionDeny.Name = "checkEditAgentDistributionDeny";
            this.checkEditAgentDistributionDeny.Properties.AccessibleDescription = resources.GetString("checkEditAgentDistributionDeny.Properties.AccessibleDescription");
            this.checkEditAgentDistributionDeny.Properties.AccessibleName = resources.GetString("checkEditAgentDistributionDeny.Properties.AccessibleName");
            this.checkEditAgentDistributionDeny.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAgentDistributionDeny.Properties.AutoHeight")));
            this.checkEditAgentDistributionDeny.Properties.Caption = resources.GetString("checkEditAgentDistributionDeny.Properties.Caption");
            this.checkEditAgentDistributionDeny.Properties.DisplayValueChecked = resources.GetString("checkEditAgentDistributionDeny.Properties.DisplayValueChecked");
            this.checkEditAgentDistributionDeny.Properties.DisplayValueGrayed = resources.GetString("checkEditAgentDistributionDeny.Properties.DisplayValueGrayed");
            this.checkEditAgentDistributionDeny.Properties.DisplayValueUnchecked = resources.GetString("checkEditAgentDistributionDeny.Properties.DisplayValueUnchecked");
            this.checkEditAgentDistributionDeny.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditAgentDistributionDeny.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditServerPropertiesAllow
            // 
            resources.ApplyResources(this.checkEditServerPropertiesAllow, "checkEditServerPropertiesAllow");
            this.checkEditServerPropertiesAllow.Name = "checkEditServerPropertiesAllow";
            this.checkEditServerPropertiesAllow.Properties.AccessibleDescription = resources.GetString("checkEditServerPropertiesAllow.Properties.AccessibleDescription");
            this.checkEditServerPropertiesAllow.Properties.AccessibleName = resources.GetString("checkEditServerPropertiesAllow.Properties.AccessibleName");
            this.checkEditServerPropertiesAllow.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditServerPropertiesAllow.Properties.AutoHeight")));
            this.checkEditServerPropertiesAllow.Properties.Caption = resources.GetString("checkEditServerPropertiesAllow.Properties.Caption");
            this.checkEditServerPropertiesAllow.Properties.DisplayValueChecked = resources.GetString("checkEditServerPropertiesAllow.Properties.DisplayValueChecked");
            this.checkEditServerPropertiesAllow.Properties.DisplayValueGrayed = resources.GetString("checkEditServerPropertiesAllow.Properties.DisplayValueGrayed");
            this.checkEditServerPropertiesAllow.Properties.DisplayValueUnchecked = resources.GetString("checkEditServerPropertiesAllow.Properties.DisplayValueUnchecked");
            this.checkEditServerPropertiesAllow.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditServerPropertiesAllow.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // groupBoxRead
            // 
            resources.ApplyResources(this.groupBoxRead, "groupBoxRead");
            this.groupBoxRead.Controls.Add(this.labelControl8);
            this.groupBoxRead.Controls.Add(this.labelControl7);
            this.groupBoxRead.Controls.Add(this.checkEditPermissionsAllowRO);
            this.groupBoxRead.Controls.Add(this.checkEditProtectedAccountDenyRO);
            this.groupBoxRead.Controls.Add(this.checkEditCustomMessagesDenyRO);
            this.groupBoxRead.Controls.Add(this.checkEditServerPropertiesDenyRO);
            this.groupBoxRead.Controls.Add(this.checkEditUserSessionsAllowRO);
            this.groupBoxRead.Controls.Add(this.checkEditCustomMessagesAllowRO);
            this.groupBoxRead.Controls.Add(this.checkEditUserSessionsDenyRO);
            this.groupBoxRead.Controls.Add(this.checkEditPermissionsDenyRO);
            this.groupBoxRead.Controls.Add(this.checkEditAgentDistributionAllowRO);
            this.groupBoxRead.Controls.Add(this.checkEditProtectedAccountAllowRO);
            this.groupBoxRead.Controls.Add(this.checkEditServerPropertiesAllowRO);
            this.groupBoxRead.Controls.Add(this.checkEditAgentDistributionDenyRO);
            this.groupBoxRead.Name = "groupBoxRead";
            this.groupBoxRead.TabStop = false;
            // 
            // labelControl8
            // 
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl8.Appearance.DisabledImage")));
            this.labelControl8.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl8.Appearance.Font")));
            this.labelControl8.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl8.Appearance.GradientMode")));
            this.labelControl8.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl8.Appearance.HoverImage")));
            this.labelControl8.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl8.Appearance.Image")));
            this.labelControl8.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl8.Appearance.PressedImage")));
            this.labelControl8.Name = "labelControl8";
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.DisabledImage")));
            this.labelControl7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl7.Appearance.Font")));
            this.labelControl7.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl7.Appearance.GradientMode")));
            this.labelControl7.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.HoverImage")));
            this.labelControl7.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.Image")));
            this.labelControl7.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.PressedImage")));
            this.labelControl7.Name = "labelControl7";
            // 
            // checkEditPermissionsAllowRO
            // 
            resources.ApplyResources(this.checkEditPermissionsAllowRO, "checkEditPermissionsAllowRO");
            this.checkEditPermissionsAllowRO.Name = "checkEditPermissionsAllowRO";
            this.checkEditPermissionsAllowRO.Properties.AccessibleDescription = resources.GetString("checkEditPermissionsAllowRO.Properties.AccessibleDescription");
            this.checkEditPermissionsAllowRO.Properties.AccessibleName = resources.GetString("checkEditPermissionsAllowRO.Properties.AccessibleName");
            this.checkEditPermissionsAllowRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditPermissionsAllowRO.Properties.AutoHeight")));
            this.checkEditPermissionsAllowRO.Properties.Caption = resources.GetString("checkEditPermissionsAllowRO.Properties.Caption");
            this.checkEditPermissionsAllowRO.Properties.DisplayValueChecked = resources.GetString("checkEditPermissionsAllowRO.Properties.DisplayValueChecked");
            this.checkEditPermissionsAllowRO.Properties.DisplayValueGrayed = resources.GetString("checkEditPermissionsAllowRO.Properties.DisplayValueGrayed");
            this.checkEditPermissionsAllowRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditPermissionsAllowRO.Properties.DisplayValueUnchecked");
            this.checkEditPermissionsAllowRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditPermissionsAllowRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditProtectedAccountDenyRO
            // 
            resources.ApplyResources(this.checkEditProtectedAccountDenyRO, "checkEditProtectedAccountDenyRO");
            this.checkEditProtectedAccountDenyRO.Name = "checkEditProtectedAccountDenyRO";
            this.checkEditProtectedAccountDenyRO.Properties.AccessibleDescription = resources.GetString("checkEditProtectedAccountDenyRO.Properties.AccessibleDescription");
            this.checkEditProtectedAccountDenyRO.Properties.AccessibleName = resources.GetString("checkEditProtectedAccountDenyRO.Properties.AccessibleName");
            this.checkEditProtectedAccountDenyRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditProtectedAccountDenyRO.Properties.AutoHeight")));
            this.checkEditProtectedAccountDenyRO.Properties.Caption = resources.GetString("checkEditProtectedAccountDenyRO.Properties.Caption");
            this.checkEditProtectedAccountDenyRO.Properties.DisplayValueChecked = resources.GetString("checkEditProtectedAccountDenyRO.Properties.DisplayValueChecked");
            this.checkEditProtectedAccountDenyRO.Properties.DisplayValueGrayed = resources.GetString("checkEditProtectedAccountDenyRO.Properties.DisplayValueGrayed");
            this.checkEditProtectedAccountDenyRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditProtectedAccountDenyRO.Properties.DisplayValueUnchecked");
            this.checkEditProtectedAccountDenyRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditProtectedAccountDenyRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditCustomMessagesDenyRO
            // 
            resources.ApplyResources(this.checkEditCustomMessagesDenyRO, "checkEditCustomMessagesDenyRO");
            this.checkEditCustomMessagesDenyRO.Name = "checkEditCustomMessagesDenyRO";
            this.checkEditCustomMessagesDenyRO.Properties.AccessibleDescription = resources.GetString("checkEditCustomMessagesDenyRO.Properties.AccessibleDescription");
            this.checkEditCustomMessagesDenyRO.Properties.AccessibleName = resources.GetString("checkEditCustomMessagesDenyRO.Properties.AccessibleName");
            this.checkEditCustomMessagesDenyRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCustomMessagesDenyRO.Properties.AutoHeight")));
            this.checkEditCustomMessagesDenyRO.Properties.Caption = resources.GetString("checkEditCustomMessagesDenyRO.Properties.Caption");
            this.checkEditCustomMessagesDenyRO.Properties.DisplayValueChecked = resources.GetString("checkEditCustomMessagesDenyRO.Properties.DisplayValueChecked");
            this.checkEditCustomMessagesDenyRO.Properties.DisplayValueGrayed = resources.GetString("checkEditCustomMessagesDenyRO.Properties.DisplayValueGrayed");
            this.checkEditCustomMessagesDenyRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditCustomMessagesDenyRO.Properties.DisplayValueUnchecked");
            this.checkEditCustomMessagesDenyRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditCustomMessagesDenyRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditServerPropertiesDenyRO
            // 
            resources.ApplyResources(this.checkEditServerPropertiesDenyRO, "checkEditServerPropertiesDenyRO");
            this.checkEditServerPropertiesDenyRO.Name = "checkEditServerPropertiesDenyRO";
            this.checkEditServerPropertiesDenyRO.Properties.AccessibleDescription = resources.GetString("checkEditServerPropertiesDenyRO.Properties.AccessibleDescription");
            this.checkEditServerPropertiesDenyRO.Properties.AccessibleName = resources.GetString("checkEditServerPropertiesDenyRO.Properties.AccessibleName");
            this.checkEditServerPropertiesDenyRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditServerPropertiesDenyRO.Properties.AutoHeight")));
            this.checkEditServerPropertiesDenyRO.Properties.Caption = resources.GetString("checkEditServerPropertiesDenyRO.Properties.Caption");
            this.checkEditServerPropertiesDenyRO.Properties.DisplayValueChecked = resources.GetString("checkEditServerPropertiesDenyRO.Properties.DisplayValueChecked");
            this.checkEditServerPropertiesDenyRO.Properties.DisplayValueGrayed = resources.GetString("checkEditServerPropertiesDenyRO.Properties.DisplayValueGrayed");
            this.checkEditServerPropertiesDenyRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditServerPropertiesDenyRO.Properties.DisplayValueUnchecked");
            this.checkEditServerPropertiesDenyRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditServerPropertiesDenyRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditUserSessionsAllowRO
            // 
            resources.ApplyResources(this.checkEditUserSessionsAllowRO, "checkEditUserSessionsAllowRO");
            this.checkEditUserSessionsAllowRO.Name = "checkEditUserSessionsAllowRO";
            this.checkEditUserSessionsAllowRO.Properties.AccessibleDescription = resources.GetString("checkEditUserSessionsAllowRO.Properties.AccessibleDescription");
            this.checkEditUserSessionsAllowRO.Properties.AccessibleName = resources.GetString("checkEditUserSessionsAllowRO.Properties.AccessibleName");
            this.checkEditUserSessionsAllowRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditUserSessionsAllowRO.Properties.AutoHeight")));
            this.checkEditUserSessionsAllowRO.Properties.Caption = resources.GetString("checkEditUserSessionsAllowRO.Properties.Caption");
            this.checkEditUserSessionsAllowRO.Properties.DisplayValueChecked = resources.GetString("checkEditUserSessionsAllowRO.Properties.DisplayValueChecked");
            this.checkEditUserSessionsAllowRO.Properties.DisplayValueGrayed = resources.GetString("checkEditUserSessionsAllowRO.Properties.DisplayValueGrayed");
            this.checkEditUserSessionsAllowRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditUserSessionsAllowRO.Properties.DisplayValueUnchecked");
            this.checkEditUserSessionsAllowRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditUserSessionsAllowRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditCustomMessagesAllowRO
            // 
            resources.ApplyResources(this.checkEditCustomMessagesAllowRO, "checkEditCustomMessagesAllowRO");
            this.checkEditCustomMessagesAllowRO.Name = "checkEditCustomMessagesAllowRO";
            this.checkEditCustomMessagesAllowRO.Properties.AccessibleDescription = resources.GetString("checkEditCustomMessagesAllowRO.Properties.AccessibleDescription");
            this.checkEditCustomMessagesAllowRO.Properties.AccessibleName = resources.GetString("checkEditCustomMessagesAllowRO.Properties.AccessibleName");
            this.checkEditCustomMessagesAllowRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCustomMessagesAllowRO.Properties.AutoHeight")));
            this.checkEditCustomMessagesAllowRO.Properties.Caption = resources.GetString("checkEditCustomMessagesAllowRO.Properties.Caption");
            this.checkEditCustomMessagesAllowRO.Properties.DisplayValueChecked = resources.GetString("checkEditCustomMessagesAllowRO.Properties.DisplayValueChecked");
            this.checkEditCustomMessagesAllowRO.Properties.DisplayValueGrayed = resources.GetString("checkEditCustomMessagesAllowRO.Properties.DisplayValueGrayed");
            this.checkEditCustomMessagesAllowRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditCustomMessagesAllowRO.Properties.DisplayValueUnchecked");
            this.checkEditCustomMessagesAllowRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditCustomMessagesAllowRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditUserSessionsDenyRO
            // 
            resources.ApplyResources(this.checkEditUserSessionsDenyRO, "checkEditUserSessionsDenyRO");
            this.checkEditUserSessionsDenyRO.Name = "checkEditUserSessionsDenyRO";
            this.checkEditUserSessionsDenyRO.Properties.AccessibleDescription = resources.GetString("checkEditUserSessionsDenyRO.Properties.AccessibleDescription");
            this.checkEditUserSessionsDenyRO.Properties.AccessibleName = resources.GetString("checkEditUserSessionsDenyRO.Properties.AccessibleName");
            this.checkEditUserSessionsDenyRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditUserSessionsDenyRO.Properties.AutoHeight")));
            this.checkEditUserSessionsDenyRO.Properties.Caption = resources.GetString("checkEditUserSessionsDenyRO.Properties.Caption");
            this.checkEditUserSessionsDenyRO.Properties.DisplayValueChecked = resources.GetString("checkEditUserSessionsDenyRO.Properties.DisplayValueChecked");
            this.checkEditUserSessionsDenyRO.Properties.DisplayValueGrayed = resources.GetString("checkEditUserSessionsDenyRO.Properties.DisplayValueGrayed");
            this.checkEditUserSessionsDenyRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditUserSessionsDenyRO.Properties.DisplayValueUnchecked");
            this.checkEditUserSessionsDenyRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditUserSessionsDenyRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditPermissionsDenyRO
            // 
            resources.ApplyResources(this.checkEditPermissionsDenyRO, "checkEditPermissionsDenyRO");
            this.checkEditPermissionsDenyRO.Name = "checkEditPermissionsDenyRO";
            this.checkEditPermissionsDenyRO.Properties.AccessibleDescription = resources.GetString("checkEditPermissionsDenyRO.Properties.AccessibleDescription");
            this.checkEditPermissionsDenyRO.Properties.AccessibleName = resources.GetString("checkEditPermissionsDenyRO.Properties.AccessibleName");
            this.checkEditPermissionsDenyRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditPermissionsDenyRO.Properties.AutoHeight")));
            this.checkEditPermissionsDenyRO.Properties.Caption = resources.GetString("checkEditPermissionsDenyRO.Properties.Caption");
            this.checkEditPermissionsDenyRO.Properties.DisplayValueChecked = resources.GetString("checkEditPermissionsDenyRO.Properties.DisplayValueChecked");
            this.checkEditPermissionsDenyRO.Properties.DisplayValueGrayed = resources.GetString("checkEditPermissionsDenyRO.Properties.DisplayValueGrayed");
            this.checkEditPermissionsDenyRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditPermissionsDenyRO.Properties.DisplayValueUnchecked");
            this.checkEditPermissionsDenyRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditPermissionsDenyRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditAgentDistributionAllowRO
            // 
            resources.ApplyResources(this.checkEditAgentDistributionAllowRO, "checkEditAgentDistributionAllowRO");
            this.checkEditAgentDistributionAllowRO.Name = "checkEditAgentDistributionAllowRO";
            this.checkEditAgentDistributionAllowRO.Properties.AccessibleDescription = resources.GetString("checkEditAgentDistributionAllowRO.Properties.AccessibleDescription");
            this.checkEditAgentDistributionAllowRO.Properties.AccessibleName = resources.GetString("checkEditAgentDistributionAllowRO.Properties.AccessibleName");
            this.checkEditAgentDistributionAllowRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAgentDistributionAllowRO.Properties.AutoHeight")));
            this.checkEditAgentDistributionAllowRO.Properties.Caption = resources.GetString("checkEditAgentDistributionAllowRO.Properties.Caption");
            this.checkEditAgentDistributionAllowRO.Properties.DisplayValueChecked = resources.GetString("checkEditAgentDistributionAllowRO.Properties.DisplayValueChecked");
            this.checkEditAgentDistributionAllowRO.Properties.DisplayValueGrayed = resources.GetString("checkEditAgentDistributionAllowRO.Properties.DisplayValueGrayed");
            this.checkEditAgentDistributionAllowRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditAgentDistributionAllowRO.Properties.DisplayValueUnchecked");
            this.checkEditAgentDistributionAllowRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditAgentDistributionAllowRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditProtectedAccountAllowRO
            // 
            resources.ApplyResources(this.checkEditProtectedAccountAllowRO, "checkEditProtectedAccountAllowRO");
            this.checkEditProtectedAccountAllowRO.Name = "checkEditProtectedAccountAllowRO";
            this.checkEditProtectedAccountAllowRO.Properties.AccessibleDescription = resources.GetString("checkEditProtectedAccountAllowRO.Properties.AccessibleDescription");
            this.checkEditProtectedAccountAllowRO.Properties.AccessibleName = resources.GetString("checkEditProtectedAccountAllowRO.Properties.AccessibleName");
            this.checkEditProtectedAccountAllowRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditProtectedAccountAllowRO.Properties.AutoHeight")));
            this.checkEditProtectedAccountAllowRO.Properties.Caption = resources.GetString("checkEditProtectedAccountAllowRO.Properties.Caption");
            this.checkEditProtectedAccountAllowRO.Properties.DisplayValueChecked = resources.GetString("checkEditProtectedAccountAllowRO.Properties.DisplayValueChecked");
            this.checkEditProtectedAccountAllowRO.Properties.DisplayValueGrayed = resources.GetString("checkEditProtectedAccountAllowRO.Properties.DisplayValueGrayed");
            this.checkEditProtectedAccountAllowRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditProtectedAccountAllowRO.Properties.DisplayValueUnchecked");
            this.checkEditProtectedAccountAllowRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditProtectedAccountAllowRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditServerPropertiesAllowRO
            // 
            resources.ApplyResources(this.checkEditServerPropertiesAllowRO, "checkEditServerPropertiesAllowRO");
            this.checkEditServerPropertiesAllowRO.Name = "checkEditServerPropertiesAllowRO";
            this.checkEditServerPropertiesAllowRO.Properties.AccessibleDescription = resources.GetString("checkEditServerPropertiesAllowRO.Properties.AccessibleDescription");
            this.checkEditServerPropertiesAllowRO.Properties.AccessibleName = resources.GetString("checkEditServerPropertiesAllowRO.Properties.AccessibleName");
            this.checkEditServerPropertiesAllowRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditServerPropertiesAllowRO.Properties.AutoHeight")));
            this.checkEditServerPropertiesAllowRO.Properties.Caption = resources.GetString("checkEditServerPropertiesAllowRO.Properties.Caption");
            this.checkEditServerPropertiesAllowRO.Properties.DisplayValueChecked = resources.GetString("checkEditServerPropertiesAllowRO.Properties.DisplayValueChecked");
            this.checkEditServerPropertiesAllowRO.Properties.DisplayValueGrayed = resources.GetString("checkEditServerPropertiesAllowRO.Properties.DisplayValueGrayed");
            this.checkEditServerPropertiesAllowRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditServerPropertiesAllowRO.Properties.DisplayValueUnchecked");
            this.checkEditServerPropertiesAllowRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditServerPropertiesAllowRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // checkEditAgentDistributionDenyRO
            // 
            resources.ApplyResources(this.checkEditAgentDistributionDenyRO, "checkEditAgentDistributionDenyRO");
            this.checkEditAgentDistributionDenyRO.Name = "checkEditAgentDistributionDenyRO";
            this.checkEditAgentDistributionDenyRO.Properties.AccessibleDescription = resources.GetString("checkEditAgentDistributionDenyRO.Properties.AccessibleDescription");
            this.checkEditAgentDistributionDenyRO.Properties.AccessibleName = resources.GetString("checkEditAgentDistributionDenyRO.Properties.AccessibleName");
            this.checkEditAgentDistributionDenyRO.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAgentDistributionDenyRO.Properties.AutoHeight")));
            this.checkEditAgentDistributionDenyRO.Properties.Caption = resources.GetString("checkEditAgentDistributionDenyRO.Properties.Caption");
            this.checkEditAgentDistributionDenyRO.Properties.DisplayValueChecked = resources.GetString("checkEditAgentDistributionDenyRO.Properties.DisplayValueChecked");
            this.checkEditAgentDistributionDenyRO.Properties.DisplayValueGrayed = resources.GetString("checkEditAgentDistributionDenyRO.Properties.DisplayValueGrayed");
            this.checkEditAgentDistributionDenyRO.Properties.DisplayValueUnchecked = resources.GetString("checkEditAgentDistributionDenyRO.Properties.DisplayValueUnchecked");
            this.checkEditAgentDistributionDenyRO.CheckedChanged += new System.EventHandler(this.CheckChanged);
            this.checkEditAgentDistributionDenyRO.CheckStateChanged += new System.EventHandler(this.CheckEditAllowDeny_CheckStateChanged);
            // 
            // labelPermissions
            // 
            resources.ApplyResources(this.labelPermissions, "labelPermissions");
            this.labelPermissions.Name = "labelPermissions";
            this.labelPermissions.StyleController = this.styleControllerMedium;
            // 
            // labelNotifications
            // 
            resources.ApplyResources(this.labelNotifications, "labelNotifications");
            this.labelNotifications.Name = "labelNotifications";
            this.labelNotifications.StyleController = this.styleControllerMedium;
            // 
            // memoNotifications
            // 
            resources.ApplyResources(this.memoNotifications, "memoNotifications");
            this.memoNotifications.Name = "memoNotifications";
            this.memoNotifications.Properties.AccessibleDescription = resources.GetString("memoNotifications.Properties.AccessibleDescription");
            this.memoNotifications.Properties.AccessibleName = resources.GetString("memoNotifications.Properties.AccessibleName");
            this.memoNotifications.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("memoNotifications.Properties.Appearance.ForeColor")));
            this.memoNotifications.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoNotifications.Properties.Appearance.GradientMode")));
            this.memoNotifications.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoNotifications.Properties.Appearance.Image")));
            this.memoNotifications.Properties.Appearance.Options.UseForeColor = true;
            this.memoNotifications.Properties.AppearanceReadOnly.BackColor = ((System.Drawing.Color)(resources.GetObject("memoNotifications.Properties.AppearanceReadOnly.BackColor")));
            this.memoNotifications.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoNotifications.Properties.AppearanceReadOnly.GradientMode")));
            this.memoNotifications.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("memoNotifications.Properties.AppearanceReadOnly.Image")));
            this.memoNotifications.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.memoNotifications.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoNotifications.Properties.NullValuePrompt = resources.GetString("memoNotifications.Properties.NullValuePrompt");
            this.memoNotifications.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoNotifications.Properties.NullValuePromptShowForEmptyValue")));
            this.memoNotifications.Properties.ReadOnly = true;
            this.memoNotifications.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoNotifications.TabStop = false;
            this.memoNotifications.UseOptimizedRendering = true;
            // 
            // checkEditAuditNotifications
            // 
            resources.ApplyResources(this.checkEditAuditNotifications, "checkEditAuditNotifications");
            this.checkEditAuditNotifications.Name = "checkEditAuditNotifications";
            this.checkEditAuditNotifications.Properties.AccessibleDescription = resources.GetString("checkEditAuditNotifications.Properties.AccessibleDescription");
            this.checkEditAuditNotifications.Properties.AccessibleName = resources.GetString("checkEditAuditNotifications.Properties.AccessibleName");
            this.checkEditAuditNotifications.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAuditNotifications.Properties.AutoHeight")));
            this.checkEditAuditNotifications.Properties.Caption = resources.GetString("checkEditAuditNotifications.Properties.Caption");
            this.checkEditAuditNotifications.Properties.DisplayValueChecked = resources.GetString("checkEditAuditNotifications.Properties.DisplayValueChecked");
            this.checkEditAuditNotifications.Properties.DisplayValueGrayed = resources.GetString("checkEditAuditNotifications.Properties.DisplayValueGrayed");
            this.checkEditAuditNotifications.Properties.DisplayValueUnchecked = resources.GetString("checkEditAuditNotifications.Properties.DisplayValueUnchecked");
            this.checkEditAuditNotifications.Properties.CheckedChanged += new System.EventHandler(this.textEditAuditRecipient_TextChanged);
            this.checkEditAuditNotifications.CheckedChanged += new System.EventHandler(this.checkEditAuditNotifications_CheckedChanged);
            // 
            // textEditAuditRecipient
            // 
            resources.ApplyResources(this.textEditAuditRecipient, "textEditAuditRecipient");
            this.textEditAuditRecipient.Name = "textEditAuditRecipient";
            this.textEditAuditRecipient.Properties.AccessibleDescription = resources.GetString("textEditAuditRecipient.Properties.AccessibleDescription");
            this.textEditAuditRecipient.Properties.AccessibleName = resources.GetString("textEditAuditRecipient.Properties.AccessibleName");
            this.textEditAuditRecipient.Properties.AutoHeight = ((bool)(resources.GetObject("textEditAuditRecipient.Properties.AutoHeight")));
            this.textEditAuditRecipient.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditAuditRecipient.Properties.Mask.AutoComplete")));
            this.textEditAuditRecipient.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditAuditRecipient.Properties.Mask.BeepOnError")));
            this.textEditAuditRecipient.Properties.Mask.EditMask = resources.GetString("textEditAuditRecipient.Properties.Mask.EditMask");
            this.textEditAuditRecipient.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditAuditRecipient.Properties.Mask.IgnoreMaskBlank")));
            this.textEditAuditRecipient.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAuditRecipient.Properties.Mask.MaskType")));
            this.textEditAuditRecipient.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditAuditRecipient.Properties.Mask.PlaceHolder")));
            this.textEditAuditRecipient.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditAuditRecipient.Properties.Mask.SaveLiteral")));
            this.textEditAuditRecipient.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditAuditRecipient.Properties.Mask.ShowPlaceHolders")));
            this.textEditAuditRecipient.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditAuditRecipient.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditAuditRecipient.Properties.NullValuePrompt = resources.GetString("textEditAuditRecipient.Properties.NullValuePrompt");
            this.textEditAuditRecipient.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditAuditRecipient.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditAuditRecipient.TextChanged += new System.EventHandler(this.textEditAuditRecipient_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.textEditAuditRecipient, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkEditAuditNotifications, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // pictureEditWarning
            // 
            resources.ApplyResources(this.pictureEditWarning, "pictureEditWarning");
            this.pictureEditWarning.Name = "pictureEditWarning";
            this.pictureEditWarning.Properties.AccessibleDescription = resources.GetString("pictureEditWarning.Properties.AccessibleDescription");
            this.pictureEditWarning.Properties.AccessibleName = resources.GetString("pictureEditWarning.Properties.AccessibleName");
            this.pictureEditWarning.Properties.AllowFocused = false;
            this.pictureEditWarning.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditWarning.Properties.Appearance.BackColor")));
            this.pictureEditWarning.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pictureEditWarning.Properties.Appearance.GradientMode")));
            this.pictureEditWarning.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("pictureEditWarning.Properties.Appearance.Image")));
            this.pictureEditWarning.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditWarning.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditWarning.Properties.ReadOnly = true;
            // 
            // labelControlInformation
            // 
            resources.ApplyResources(this.labelControlInformation, "labelControlInformation");
            this.labelControlInformation.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControlInformation.Appearance.DisabledImage")));
            this.labelControlInformation.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlInformation.Appearance.Font")));
            this.labelControlInformation.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControlInformation.Appearance.GradientMode")));
            this.labelControlInformation.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControlInformation.Appearance.HoverImage")));
            this.labelControlInformation.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControlInformation.Appearance.Image")));
            this.labelControlInformation.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControlInformation.Appearance.PressedImage")));
            this.labelControlInformation.Name = "labelControlInformation";
            // 
            // ServerPropertiesSecuritySection
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerPropertiesSecuritySection.Appearance.BackColor")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ServerPropertiesSecuritySection.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ServerPropertiesSecuritySection.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pictureEditWarning);
            this.Controls.Add(this.labelControlInformation);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.memoNotifications);
            this.Controls.Add(this.labelNotifications);
            this.Controls.Add(this.labelPermissions);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ServerPropertiesSecuritySection";
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGroupUser)).EndInit();
            this.groupControlGroupUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControlGroupUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPermissionsAccount)).EndInit();
            this.groupControlPermissionsAccount.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomMessagesDeny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUserSessionsAllow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPermissionsAllow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomMessagesAllow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProtectedAccountDeny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditServerPropertiesDeny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUserSessionsDeny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgentDistributionAllow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProtectedAccountAllow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPermissionsDeny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgentDistributionDeny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditServerPropertiesAllow.Properties)).EndInit();
            this.groupBoxRead.ResumeLayout(false);
            this.groupBoxRead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPermissionsAllowRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProtectedAccountDenyRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomMessagesDenyRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditServerPropertiesDenyRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUserSessionsAllowRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomMessagesAllowRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUserSessionsDenyRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPermissionsDenyRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgentDistributionAllowRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProtectedAccountAllowRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditServerPropertiesAllowRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgentDistributionDenyRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoNotifications.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAuditNotifications.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAuditRecipient.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditWarning.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.GroupControl groupControlGroupUser;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemove;
        private DevExpress.XtraEditors.GroupControl groupControlPermissionsAccount;
        private DevExpress.XtraEditors.LabelControl labelControlDeny;
        private DevExpress.XtraEditors.LabelControl labelControlAllow;
        private DevExpress.XtraEditors.CheckEdit checkEditProtectedAccountDeny;
        private DevExpress.XtraEditors.LabelControl labelControlProtectedAccount;
        private DevExpress.XtraEditors.CheckEdit checkEditPermissionsAllow;
        private DevExpress.XtraEditors.CheckEdit checkEditServerPropertiesAllow;
        private DevExpress.XtraEditors.CheckEdit checkEditAgentDistributionAllow;
        private DevExpress.XtraEditors.CheckEdit checkEditUserSessionsAllow;
        private DevExpress.XtraEditors.CheckEdit checkEditCustomMessagesDeny;
        private DevExpress.XtraEditors.CheckEdit checkEditCustomMessagesAllow;
        private DevExpress.XtraEditors.CheckEdit checkEditUserSessionsDeny;
        private DevExpress.XtraEditors.CheckEdit checkEditProtectedAccountAllow;
        private DevExpress.XtraEditors.CheckEdit checkEditAgentDistributionDeny;
        private DevExpress.XtraEditors.CheckEdit checkEditPermissionsDeny;
        private DevExpress.XtraEditors.CheckEdit checkEditServerPropertiesDeny;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.LabelControl labelControlMessages;
        private DevExpress.XtraEditors.LabelControl labelControlPermissions;
        private DevExpress.XtraEditors.LabelControl labelControlServerProperties;
        private DevExpress.XtraEditors.LabelControl labelControlAgentDistribution;
        private DevExpress.XtraEditors.LabelControl labelControlUserSessions;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxControlGroupUser;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.CheckEdit checkEditProtectedAccountAllowRO;
        private DevExpress.XtraEditors.CheckEdit checkEditProtectedAccountDenyRO;
        private DevExpress.XtraEditors.CheckEdit checkEditCustomMessagesAllowRO;
        private DevExpress.XtraEditors.CheckEdit checkEditCustomMessagesDenyRO;
        private DevExpress.XtraEditors.CheckEdit checkEditServerPropertiesDenyRO;
        private DevExpress.XtraEditors.CheckEdit checkEditServerPropertiesAllowRO;
        private DevExpress.XtraEditors.CheckEdit checkEditAgentDistributionDenyRO;
        private DevExpress.XtraEditors.CheckEdit checkEditAgentDistributionAllowRO;
        private DevExpress.XtraEditors.CheckEdit checkEditUserSessionsDenyRO;
        private DevExpress.XtraEditors.CheckEdit checkEditUserSessionsAllowRO;
        private DevExpress.XtraEditors.CheckEdit checkEditPermissionsAllowRO;
        private DevExpress.XtraEditors.CheckEdit checkEditPermissionsDenyRO;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBoxRead;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelPermissions;
        private DevExpress.XtraEditors.LabelControl labelNotifications;
        private DevExpress.XtraEditors.MemoEdit memoNotifications;
        private DevExpress.XtraEditors.CheckEdit checkEditAuditNotifications;
        private DevExpress.XtraEditors.TextEdit textEditAuditRecipient;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PictureEdit pictureEditWarning;
        private DevExpress.XtraEditors.LabelControl labelControlInformation;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonAdd;
    }
}
