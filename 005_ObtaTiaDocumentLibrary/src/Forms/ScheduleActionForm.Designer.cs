namespace ObtaTia.DocumentLibrary.Forms
{
    public partial class ScheduleActionForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit checkEditAddNew;
        private DevExpress.XtraEditors.TextEdit textEditTaskName;
        private DevExpress.XtraEditors.CheckEdit checkEditExisting;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditExistingTask;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleActionForm));
            this.checkEditAddNew = new DevExpress.XtraEditors.CheckEdit();
            this.textEditTaskName = new DevExpress.XtraEditors.TextEdit();
            this.checkEditExisting = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditExistingTask = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTaskName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExisting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditExistingTask.Properties)).BeginInit();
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
            // checkEditAddNew
            // 
            resources.ApplyResources(this.checkEditAddNew, "checkEditAddNew");
            this.checkEditAddNew.Name = "checkEditAddNew";
            this.checkEditAddNew.Properties.Caption = resources.GetString("checkEditAddNew.Properties.Caption");
            this.checkEditAddNew.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditAddNew.Properties.RadioGroupIndex = 0;
            this.checkEditAddNew.CheckedChanged += new System.EventHandler(this.checkEditExisting_CheckedChanged);
            // 
            // textEditTaskName
            // 
            resources.ApplyResources(this.textEditTaskName, "textEditTaskName");
            this.textEditTaskName.Name = "textEditTaskName";
            this.textEditTaskName.EditValueChanged += new System.EventHandler(this.textEditTaskName_EditValueChanged);
            // 
            // checkEditExisting
            // 
            resources.ApplyResources(this.checkEditExisting, "checkEditExisting");
            this.checkEditExisting.Name = "checkEditExisting";
            this.checkEditExisting.Properties.Caption = resources.GetString("checkEditExisting.Properties.Caption");
            this.checkEditExisting.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditExisting.Properties.RadioGroupIndex = 0;
            this.checkEditExisting.TabStop = false;
            // 
            // comboBoxEditExistingTask
            // 
            resources.ApplyResources(this.comboBoxEditExistingTask, "comboBoxEditExistingTask");
            this.comboBoxEditExistingTask.Name = "comboBoxEditExistingTask";
            this.comboBoxEditExistingTask.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditExistingTask.Properties.Buttons"))))});
            this.comboBoxEditExistingTask.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ScheduleActionForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.textEditTaskName);
            this.Controls.Add(this.checkEditAddNew);
            this.Controls.Add(this.comboBoxEditExistingTask);
            this.Controls.Add(this.checkEditExisting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ScheduleActionForm";
            this.Load += new System.EventHandler(this.ScheduleActionForm_Load);
            this.Controls.SetChildIndex(this.checkEditExisting, 0);
            this.Controls.SetChildIndex(this.comboBoxEditExistingTask, 0);
            this.Controls.SetChildIndex(this.checkEditAddNew, 0);
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.textEditTaskName, 0);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTaskName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExisting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditExistingTask.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
