namespace ObtaTia.UserLockLibrary.Forms
{
    partial class OuRestrictionForm
    {
        System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OuRestrictionForm));
            this.buttonEditOu = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.sessionTypeControlOu = new ObtaTia.UserLockLibrary.Controls.SessionTypeControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditOu.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            // 
            // buttonEditOu
            // 
            resources.ApplyResources(this.buttonEditOu, "buttonEditOu");
            this.buttonEditOu.Name = "buttonEditOu";
            this.buttonEditOu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditOu.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditOu_Properties_ButtonPressed);
            this.buttonEditOu.TextChanged += new System.EventHandler(this.buttonEditOu_TextChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // sessionTypeControlOu
            // 
            resources.ApplyResources(this.sessionTypeControlOu, "sessionTypeControlOu");
            this.sessionTypeControlOu.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sessionTypeControlOu.Appearance.BackColor")));
            this.sessionTypeControlOu.Appearance.Options.UseBackColor = true;
            this.sessionTypeControlOu.Name = "sessionTypeControlOu";
            this.sessionTypeControlOu.SessionTypeSelectedItems = ((ObtaTia.UserLockLibrary.SessionType)(((ObtaTia.UserLockLibrary.SessionType.Workstation | ObtaTia.UserLockLibrary.SessionType.Terminal)
                        | ObtaTia.UserLockLibrary.SessionType.Network)));
            // 
            // OuRestrictionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.buttonEditOu);
            this.Controls.Add(this.sessionTypeControlOu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "OuRestrictionForm";
            this.Load += new System.EventHandler(this.OuRestrictionForm_Load);
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.sessionTypeControlOu, 0);
            this.Controls.SetChildIndex(this.buttonEditOu, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditOu.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.SessionTypeControl sessionTypeControlOu;
        private DevExpress.XtraEditors.ButtonEdit buttonEditOu;
        private DevExpress.XtraEditors.LabelControl labelControl1;

    }
}
