using ObtaTia.ConfigurationItems;
namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    partial class TemporarySection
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemporarySection));
            this.labelAccountName = new DevExpress.XtraEditors.LabelControl();
            this.labelIdentifier = new DevExpress.XtraEditors.LabelControl();
            this.labelStartDate = new DevExpress.XtraEditors.LabelControl();
            this.labelEndDate = new DevExpress.XtraEditors.LabelControl();
            this.dateTimeConfigEnd = new ObtaTia.ConfigurationItems.DateTimeConfig();
            this.dateTimeConfigStart = new ObtaTia.ConfigurationItems.DateTimeConfig();
            this.labelControlInformation = new DevExpress.XtraEditors.LabelControl();
            this.pictureAccountType = new DevExpress.XtraEditors.PictureEdit();
            this.labelDescription = new DevExpress.XtraEditors.LabelControl();
            this.buttonViewAccount = new DevExpress.XtraEditors.SimpleButton();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.labelTempoRules = new DevExpress.XtraEditors.LabelControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureEditWarning = new DevExpress.XtraEditors.PictureEdit();
            this.labelWarning = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAccountType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditWarning.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelAccountName
            // 
            this.labelAccountName.Location = new System.Drawing.Point(110, 55);
            this.labelAccountName.Name = "labelAccountName";
            this.labelAccountName.Size = new System.Drawing.Size(68, 13);
            this.labelAccountName.TabIndex = 1;
            this.labelAccountName.Text = "Account name";
            // 
            // labelIdentifier
            // 
            this.labelIdentifier.AllowHtmlString = true;
            this.labelIdentifier.Location = new System.Drawing.Point(216, 55);
            this.labelIdentifier.Name = "labelIdentifier";
            this.labelIdentifier.Size = new System.Drawing.Size(44, 13);
            this.labelIdentifier.TabIndex = 1;
            this.labelIdentifier.Text = "Identifier";
            // 
            // labelStartDate
            // 
            this.labelStartDate.Location = new System.Drawing.Point(110, 86);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.Size = new System.Drawing.Size(49, 13);
            this.labelStartDate.TabIndex = 1;
            this.labelStartDate.Text = "Start date";
            // 
            // labelEndDate
            // 
            this.labelEndDate.Location = new System.Drawing.Point(110, 119);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new System.Drawing.Size(43, 13);
            this.labelEndDate.TabIndex = 1;
            this.labelEndDate.Text = "End date";
            // 
            // dateTimeConfigEnd
            // 
            this.dateTimeConfigEnd.Appearance.BackColor = System.Drawing.Color.White;
            this.dateTimeConfigEnd.Appearance.Options.UseBackColor = true;
            this.dateTimeConfigEnd.BorderColor = System.Drawing.Color.Empty;
            this.dateTimeConfigEnd.Date = new System.DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigEnd.DateTime = new System.DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigEnd.Location = new System.Drawing.Point(216, 119);
            this.dateTimeConfigEnd.Name = "dateTimeConfigEnd";
            this.dateTimeConfigEnd.ParentDisplayName = null;
            this.dateTimeConfigEnd.ReceiveNotifications = false;
            this.dateTimeConfigEnd.SendNotifications = false;
            this.dateTimeConfigEnd.Size = new System.Drawing.Size(230, 22);
            this.dateTimeConfigEnd.TabIndex = 1;
            this.dateTimeConfigEnd.Time = new System.DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigEnd.UseBorderColor = false;
            this.dateTimeConfigEnd.OnChanged += new System.EventHandler(this.dateTimeConfig_OnChanged);
            // 
            // dateTimeConfigStart
            // 
            this.dateTimeConfigStart.Appearance.BackColor = System.Drawing.Color.White;
            this.dateTimeConfigStart.Appearance.Options.UseBackColor = true;
            this.dateTimeConfigStart.BorderColor = System.Drawing.Color.Empty;
            this.dateTimeConfigStart.Date = new System.DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigStart.DateTime = new System.DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigStart.Location = new System.Drawing.Point(216, 86);
            this.dateTimeConfigStart.Name = "dateTimeConfigStart";
            this.dateTimeConfigStart.ParentDisplayName = null;
            this.dateTimeConfigStart.ReceiveNotifications = false;
            this.dateTimeConfigStart.SendNotifications = false;
            this.dateTimeConfigStart.Size = new System.Drawing.Size(230, 22);
            this.dateTimeConfigStart.TabIndex = 0;
            this.dateTimeConfigStart.Time = new System.DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigStart.UseBorderColor = false;
            this.dateTimeConfigStart.OnChanged += new System.EventHandler(this.dateTimeConfig_OnChanged);
            // 
            // labelControlInformation
            // 
            this.labelControlInformation.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControlInformation.Location = new System.Drawing.Point(3, 141);
            this.labelControlInformation.Name = "labelControlInformation";
            this.labelControlInformation.Size = new System.Drawing.Size(75, 13);
            this.labelControlInformation.TabIndex = 3;
            this.labelControlInformation.Text = "labelControl2";
            this.labelControlInformation.Visible = false;
            // 
            // pictureAccountType
            // 
            this.pictureAccountType.AllowDrop = true;
            this.pictureAccountType.Location = new System.Drawing.Point(21, 17);
            this.pictureAccountType.Margin = new System.Windows.Forms.Padding(0);
            this.pictureAccountType.Name = "pictureAccountType";
            this.pictureAccountType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureAccountType.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureAccountType.Size = new System.Drawing.Size(48, 48);
            this.pictureAccountType.TabIndex = 0;
            // 
            // labelDescription
            // 
            this.labelDescription.AllowHtmlString = true;
            this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDescription.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelDescription.Location = new System.Drawing.Point(0, 36);
            this.labelDescription.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(538, 45);
            this.labelDescription.TabIndex = 7;
            this.labelDescription.Text = "labelDescription\r\nlabel\r\nlabpelj";
            // 
            // buttonViewAccount
            // 
            this.buttonViewAccount.Location = new System.Drawing.Point(0, 121);
            this.buttonViewAccount.Name = "buttonViewAccount";
            this.buttonViewAccount.Size = new System.Drawing.Size(264, 23);
            this.buttonViewAccount.TabIndex = 0;
            this.buttonViewAccount.Text = "View the account";
            this.buttonViewAccount.Click += new System.EventHandler(this.buttonViewAccount_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(68)))));
            this.labelTitle.Location = new System.Drawing.Point(0, 11);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(125, 13);
            this.labelTitle.StyleController = this.styleControllerMedium;
            this.labelTitle.TabIndex = 4;
            this.labelTitle.Text = "Temporary account active";
            // 
            // labelTempoRules
            // 
            this.labelTempoRules.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(130)))), ((int)(((byte)(134)))));
            this.labelTempoRules.Location = new System.Drawing.Point(110, 23);
            this.labelTempoRules.Name = "labelTempoRules";
            this.labelTempoRules.Size = new System.Drawing.Size(78, 13);
            this.labelTempoRules.StyleController = this.styleControllerMedium;
            this.labelTempoRules.TabIndex = 5;
            this.labelTempoRules.Text = "Temporary rules";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(48, 48);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "temporary_account_disabled");
            this.imageCollection1.Images.SetKeyName(1, "temporary_account_active");
            this.imageCollection1.Images.SetKeyName(2, "temporary_account_inactive");
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.IsSplitterFixed = true;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.splitContainer4);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.labelControl2);
            this.splitContainerMain.Panel2.Controls.Add(this.labelControlInformation);
            this.splitContainerMain.Panel2.Controls.Add(this.labelAccountName);
            this.splitContainerMain.Panel2.Controls.Add(this.labelTempoRules);
            this.splitContainerMain.Panel2.Controls.Add(this.labelStartDate);
            this.splitContainerMain.Panel2.Controls.Add(this.labelIdentifier);
            this.splitContainerMain.Panel2.Controls.Add(this.dateTimeConfigStart);
            this.splitContainerMain.Panel2.Controls.Add(this.labelEndDate);
            this.splitContainerMain.Panel2.Controls.Add(this.dateTimeConfigEnd);
            this.splitContainerMain.Size = new System.Drawing.Size(654, 319);
            this.splitContainerMain.SplitterDistance = 145;
            this.splitContainerMain.TabIndex = 0;
            this.splitContainerMain.TabStop = false;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer4.IsSplitterFixed = true;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.pictureAccountType);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer4.Panel2.Controls.Add(this.buttonViewAccount);
            this.splitContainer4.Panel2.Controls.Add(this.labelDescription);
            this.splitContainer4.Panel2.Controls.Add(this.labelTitle);
            this.splitContainer4.Size = new System.Drawing.Size(654, 145);
            this.splitContainer4.SplitterDistance = 106;
            this.splitContainer4.TabIndex = 0;
            this.splitContainer4.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pictureEditWarning, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelWarning, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 84);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(541, 32);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // pictureEditWarning
            // 
            this.pictureEditWarning.EditValue = ((object)(resources.GetObject("pictureEditWarning.EditValue")));
            this.pictureEditWarning.Location = new System.Drawing.Point(0, 0);
            this.pictureEditWarning.Margin = new System.Windows.Forms.Padding(0);
            this.pictureEditWarning.Name = "pictureEditWarning";
            this.pictureEditWarning.Properties.AllowFocused = false;
            this.pictureEditWarning.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEditWarning.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditWarning.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditWarning.Properties.ReadOnly = true;
            this.pictureEditWarning.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEditWarning.Size = new System.Drawing.Size(19, 19);
            this.pictureEditWarning.TabIndex = 8;
            // 
            // labelWarning
            // 
            this.labelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWarning.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelWarning.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelWarning.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelWarning.Location = new System.Drawing.Point(23, 2);
            this.labelWarning.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(515, 26);
            this.labelWarning.TabIndex = 9;
            this.labelWarning.Text = "labelWarning labelWarning labelWarning labelWarning labelWarning labelWarning labelWarning labelWarning labelWarning labelWarning labelWarning labelWarning labelWarning ";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.LineVisible = true;
            this.labelControl2.Location = new System.Drawing.Point(110, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(538, 10);
            this.labelControl2.TabIndex = 6;
            // 
            // TemporarySection
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.BorderColor = System.Drawing.Color.Red;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseBorderColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.Name = "TemporarySection";
            this.Size = new System.Drawing.Size(657, 324);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAccountType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditWarning.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelAccountName;
        private DevExpress.XtraEditors.LabelControl labelIdentifier;
        private DevExpress.XtraEditors.LabelControl labelStartDate;
        private DevExpress.XtraEditors.LabelControl labelEndDate;
        private DateTimeConfig dateTimeConfigStart;
        private DateTimeConfig dateTimeConfigEnd;
        private DevExpress.XtraEditors.LabelControl labelControlInformation;
        private DevExpress.XtraEditors.PictureEdit pictureAccountType;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.LabelControl labelTitle;
        private DevExpress.XtraEditors.SimpleButton buttonViewAccount;
        private DevExpress.XtraEditors.LabelControl labelTempoRules;
        private DevExpress.XtraEditors.LabelControl labelDescription;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PictureEdit pictureEditWarning;
        private DevExpress.XtraEditors.LabelControl labelWarning;

    }
}
