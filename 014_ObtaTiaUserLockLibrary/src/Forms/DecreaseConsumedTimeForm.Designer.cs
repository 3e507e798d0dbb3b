namespace ObtaTia.UserLockLibrary.Forms
{
    partial class DecreaseConsumedTimeForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DecreaseConsumedTimeForm));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.labelHhhhMm = new DevExpress.XtraEditors.LabelControl();
            this.timeEditTime = new DevExpress.XtraEditors.TimeEdit();
            this.labelTimeToDecrease = new DevExpress.XtraEditors.LabelControl();
            this.checkComboConfigChoice = new ObtaTia.ConfigurationItems.CheckComboConfig();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkComboConfigChoice)).BeginInit();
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
            // labelHhhhMm
            // 
            resources.ApplyResources(this.labelHhhhMm, "labelHhhhMm");
            this.labelHhhhMm.Name = "labelHhhhMm";
            // 
            // timeEditTime
            // 
            resources.ApplyResources(this.timeEditTime, "timeEditTime");
            this.timeEditTime.Name = "timeEditTime";
            this.timeEditTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEditTime.Properties.HideSelection = false;
            this.timeEditTime.Properties.Mask.EditMask = resources.GetString("timeEditTime.Properties.Mask.EditMask");
            this.timeEditTime.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("timeEditTime.Properties.Mask.MaskType")));
            this.timeEditTime.TextChanged += new System.EventHandler(this.timeEditTime_TextChanged);
            // 
            // labelTimeToDecrease
            // 
            resources.ApplyResources(this.labelTimeToDecrease, "labelTimeToDecrease");
            this.labelTimeToDecrease.Name = "labelTimeToDecrease";
            // 
            // checkComboConfigChoice
            // 
            this.checkComboConfigChoice.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkComboConfigChoice.Appearance.BackColor")));
            this.checkComboConfigChoice.Appearance.Options.UseBackColor = true;
            this.checkComboConfigChoice.CheckBox = false;
            resources.ApplyResources(this.checkComboConfigChoice, "checkComboConfigChoice");
            this.checkComboConfigChoice.Checked = true;
            this.checkComboConfigChoice.ComboBox = true;
            this.checkComboConfigChoice.ComboBoxItems.AddRange(new object[] {
            resources.GetString("checkComboConfigChoice.ComboBoxItems"),
            resources.GetString("checkComboConfigChoice.ComboBoxItems1"),
            resources.GetString("checkComboConfigChoice.ComboBoxItems2"),
            resources.GetString("checkComboConfigChoice.ComboBoxItems3")});
            this.checkComboConfigChoice.ComboBoxItemsSorted = false;
            this.checkComboConfigChoice.ComboBoxSubstringChar = "\\";
            this.checkComboConfigChoice.ComboBoxSubstringItems = false;
            this.checkComboConfigChoice.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.checkComboConfigChoice.DatabaseConfiguration = databaseConnectionSettings1;
            this.checkComboConfigChoice.DisplayMember = null;
            this.checkComboConfigChoice.IdValue = null;
            this.checkComboConfigChoice.MaximumSize = new System.Drawing.Size(500, 200);
            this.checkComboConfigChoice.Name = "checkComboConfigChoice";
            this.checkComboConfigChoice.ParentDisplayName = null;
            this.checkComboConfigChoice.Query = null;
            this.checkComboConfigChoice.ReceiveNotifications = false;
            this.checkComboConfigChoice.SelectedIndex = 0;
            this.checkComboConfigChoice.SelectedText = "this time";
            this.checkComboConfigChoice.SendNotifications = false;
            this.checkComboConfigChoice.TextEditDisabled = true;
            this.checkComboConfigChoice.UseInternalValue = false;
            this.checkComboConfigChoice.OnChanged += new System.EventHandler(this.checkComboConfigChoice_OnChanged);
            // 
            // $this
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.checkComboConfigChoice);
            this.Controls.Add(this.labelTimeToDecrease);
            this.Controls.Add(this.labelHhhhMm);
            this.Controls.Add(this.timeEditTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DecreaseConsumedTimeForm";
            this.Load += new System.EventHandler(this.DecreaseConsumedTimeForm_Load);
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.timeEditTime, 0);
            this.Controls.SetChildIndex(this.labelHhhhMm, 0);
            this.Controls.SetChildIndex(this.labelTimeToDecrease, 0);
            this.Controls.SetChildIndex(this.checkComboConfigChoice, 0);
            ((System.ComponentModel.ISupportInitialize)(this.timeEditTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkComboConfigChoice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelHhhhMm;
        private DevExpress.XtraEditors.TimeEdit timeEditTime;
        private DevExpress.XtraEditors.LabelControl labelTimeToDecrease;
        private ObtaTia.ConfigurationItems.CheckComboConfig checkComboConfigChoice;
    }
}
