namespace ObtaTia.UserLockLibrary.Forms
{
    partial class CommandForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControlExecutable;
        private DevExpress.XtraEditors.LabelControl labelControlArguments;
        private DevExpress.XtraEditors.TextEdit textEditArguments;
        private DevExpress.XtraEditors.ButtonEdit buttonEditExecutable;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraEditors.LabelControl labelControlName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.OpenFileDialog openFileDialogCommand;
        private DevExpress.XtraEditors.ButtonEdit buttonEditWorkingFolder;
        private DevExpress.XtraEditors.LabelControl labelControlWorkingFolder;
        private System.Windows.Forms.FolderBrowserDialog workingFolderBrowserDialog;

        #region private void InitializeComponent()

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandForm));
            this.labelControlExecutable = new DevExpress.XtraEditors.LabelControl();
            this.labelControlArguments = new DevExpress.XtraEditors.LabelControl();
            this.textEditArguments = new DevExpress.XtraEditors.TextEdit();
            this.buttonEditExecutable = new DevExpress.XtraEditors.ButtonEdit();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.openFileDialogCommand = new System.Windows.Forms.OpenFileDialog();
            this.buttonEditWorkingFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControlWorkingFolder = new DevExpress.XtraEditors.LabelControl();
            this.workingFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.textEditArguments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditExecutable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditWorkingFolder.Properties)).BeginInit();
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
            // labelControlExecutable
            // 
            resources.ApplyResources(this.labelControlExecutable, "labelControlExecutable");
            this.labelControlExecutable.Name = "labelControlExecutable";
            // 
            // labelControlArguments
            // 
            resources.ApplyResources(this.labelControlArguments, "labelControlArguments");
            this.labelControlArguments.Name = "labelControlArguments";
            // 
            // textEditArguments
            // 
            resources.ApplyResources(this.textEditArguments, "textEditArguments");
            this.textEditArguments.Name = "textEditArguments";
            this.textEditArguments.EditValueChanged += new System.EventHandler(this.textEditArguments_EditValueChanged);
            // 
            // buttonEditExecutable
            // 
            resources.ApplyResources(this.buttonEditExecutable, "buttonEditExecutable");
            this.buttonEditExecutable.Name = "buttonEditExecutable";
            this.buttonEditExecutable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditExecutable.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditExecutable_Properties_ButtonClick);
            this.buttonEditExecutable.EditValueChanged += new System.EventHandler(this.buttonEditExecutable_EditValueChanged);
            // 
            // textEditName
            // 
            resources.ApplyResources(this.textEditName, "textEditName");
            this.textEditName.Name = "textEditName";
            this.textEditName.EditValueChanged += new System.EventHandler(this.textEditName_EditValueChanged);
            // 
            // labelControlName
            // 
            resources.ApplyResources(this.labelControlName, "labelControlName");
            this.labelControlName.Name = "labelControlName";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // openFileDialogCommand
            // 
            resources.ApplyResources(this.openFileDialogCommand, "openFileDialogCommand");
            this.openFileDialogCommand.RestoreDirectory = true;
            // 
            // buttonEditWorkingFolder
            // 
            resources.ApplyResources(this.buttonEditWorkingFolder, "buttonEditWorkingFolder");
            this.buttonEditWorkingFolder.Name = "buttonEditWorkingFolder";
            this.buttonEditWorkingFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditWorkingFolder.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_Properties_ButtonClick);
            this.buttonEditWorkingFolder.EditValueChanged += new System.EventHandler(this.buttonEditWorkingFolder_EditValueChanged);
            // 
            // labelControlWorkingFolder
            // 
            resources.ApplyResources(this.labelControlWorkingFolder, "labelControlWorkingFolder");
            this.labelControlWorkingFolder.Name = "labelControlWorkingFolder";
            // 
            // CommandForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonEditWorkingFolder);
            this.Controls.Add(this.labelControlWorkingFolder);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textEditName);
            this.Controls.Add(this.labelControlName);
            this.Controls.Add(this.buttonEditExecutable);
            this.Controls.Add(this.textEditArguments);
            this.Controls.Add(this.labelControlArguments);
            this.Controls.Add(this.labelControlExecutable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CommandForm";
            this.Controls.SetChildIndex(this.labelControlExecutable, 0);
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.labelControlArguments, 0);
            this.Controls.SetChildIndex(this.textEditArguments, 0);
            this.Controls.SetChildIndex(this.buttonEditExecutable, 0);
            this.Controls.SetChildIndex(this.labelControlName, 0);
            this.Controls.SetChildIndex(this.textEditName, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.labelControlWorkingFolder, 0);
            this.Controls.SetChildIndex(this.buttonEditWorkingFolder, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textEditArguments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditExecutable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditWorkingFolder.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
