namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    partial class InformationSection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationSection));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.picturePABlocked = new DevExpress.XtraEditors.PictureEdit();
            this.simpleButtonUnblock = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonBlock = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonEditMsg = new DevExpress.XtraEditors.SimpleButton();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAction = new DevExpress.XtraEditors.LabelControl();
            this.labelControlInformation = new DevExpress.XtraEditors.LabelControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturePABlocked.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.picturePABlocked);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.simpleButtonUnblock);
            this.splitContainer1.Panel2.Controls.Add(this.simpleButtonBlock);
            this.splitContainer1.Panel2.Controls.Add(this.simpleButtonEditMsg);
            this.splitContainer1.Panel2.Controls.Add(this.labelTitle);
            this.splitContainer1.Panel2.Controls.Add(this.labelControlAction);
            // 
            // picturePABlocked
            // 
            this.picturePABlocked.AllowDrop = true;
            resources.ApplyResources(this.picturePABlocked, "picturePABlocked");
            this.picturePABlocked.Name = "picturePABlocked";
            this.picturePABlocked.Properties.AccessibleDescription = resources.GetString("picturePABlocked.Properties.AccessibleDescription");
            this.picturePABlocked.Properties.AccessibleName = resources.GetString("picturePABlocked.Properties.AccessibleName");
            this.picturePABlocked.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("picturePABlocked.Properties.Appearance.BackColor")));
            this.picturePABlocked.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("picturePABlocked.Properties.Appearance.GradientMode")));
            this.picturePABlocked.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("picturePABlocked.Properties.Appearance.Image")));
            this.picturePABlocked.Properties.Appearance.Options.UseBackColor = true;
            this.picturePABlocked.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picturePABlocked.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // simpleButtonUnblock
            // 
            resources.ApplyResources(this.simpleButtonUnblock, "simpleButtonUnblock");
            this.simpleButtonUnblock.Name = "simpleButtonUnblock";
            this.simpleButtonUnblock.Click += new System.EventHandler(this.simpleButtonUnBlock_Click);
            // 
            // simpleButtonBlock
            // 
            resources.ApplyResources(this.simpleButtonBlock, "simpleButtonBlock");
            this.simpleButtonBlock.Name = "simpleButtonBlock";
            this.simpleButtonBlock.Click += new System.EventHandler(this.simpleButtonBlock_Click);
            // 
            // simpleButtonEditMsg
            // 
            resources.ApplyResources(this.simpleButtonEditMsg, "simpleButtonEditMsg");
            this.simpleButtonEditMsg.Name = "simpleButtonEditMsg";
            this.simpleButtonEditMsg.Click += new System.EventHandler(this.simpleButtonEditMsg_Click);
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelTitle.Appearance.DisabledImage")));
            this.labelTitle.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelTitle.Appearance.ForeColor")));
            this.labelTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelTitle.Appearance.GradientMode")));
            this.labelTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelTitle.Appearance.HoverImage")));
            this.labelTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelTitle.Appearance.Image")));
            this.labelTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelTitle.Appearance.PressedImage")));
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.StyleController = this.styleControllerMedium;
            // 
            // labelControlAction
            // 
            resources.ApplyResources(this.labelControlAction, "labelControlAction");
            this.labelControlAction.Name = "labelControlAction";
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
            // imageCollection1
            // 
            resources.ApplyResources(this.imageCollection1, "imageCollection1");
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "user_unblocked");
            this.imageCollection1.Images.SetKeyName(1, "user_blocked");
            // 
            // InformationSection
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("InformationSection.Appearance.BackColor")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("InformationSection.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("InformationSection.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.labelControlInformation);
            this.Name = "InformationSection";
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picturePABlocked.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlInformation;
        private DevExpress.XtraEditors.LabelControl labelControlAction;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUnblock;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEditMsg;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBlock;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.PictureEdit picturePABlocked;
        private DevExpress.XtraEditors.LabelControl labelTitle;
        private DevExpress.Utils.ImageCollection imageCollection1;
    }
}
