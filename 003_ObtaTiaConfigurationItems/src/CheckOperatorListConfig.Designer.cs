namespace ObtaTia.ConfigurationItems
{
	partial class CheckOperatorListConfig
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
		///  Required method for Designer support - do not modify 
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBoxValue = new DevExpress.XtraEditors.ComboBoxEdit();
			this.TextBoxValue = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxOperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxUnits.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextBoxValue.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelUnit
			// 
			this.labelUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelUnit.Location = new System.Drawing.Point(301, 3);
			// 
			// comboBoxOperator
			// 
			this.comboBoxOperator.Location = new System.Drawing.Point(118, 0);
			this.comboBoxOperator.Size = new System.Drawing.Size(40, 20);
			// 
			// comboBoxUnits
			// 
			this.comboBoxUnits.Location = new System.Drawing.Point(301, 0);
			// 
			// ItemCheckBox
			// 
			this.ItemCheckBox.Location = new System.Drawing.Point(-3, 0);
			this.ItemCheckBox.CheckedChanged += new System.EventHandler(this.ItemCheckBox_CheckedChanged);
			// 
			// ItemLabel
			// 
			this.ItemLabel.Location = new System.Drawing.Point(0, 3);
			// 
			// comboBoxValue
			// 
			this.comboBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxValue.Location = new System.Drawing.Point(164, 0);
			this.comboBoxValue.Name = "ComboBoxValue";
			this.comboBoxValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxValue.Size = new System.Drawing.Size(131, 20);
			this.comboBoxValue.TabIndex = 12;
			this.comboBoxValue.TextChanged += new System.EventHandler(this.comboBoxValue_TextChanged);
			// 
			// TextBoxValue
			// 
			this.TextBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.TextBoxValue.Location = new System.Drawing.Point(164, 0);
			this.TextBoxValue.Name = "TextBoxValue";
			this.TextBoxValue.Size = new System.Drawing.Size(131, 20);
			this.TextBoxValue.TabIndex = 15;
			this.TextBoxValue.Visible = false;
			// 
			// CheckOperatorListConfig
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.TextBoxValue);
			this.Controls.Add(this.comboBoxValue);
			this.Name = "CheckOperatorListConfig";
			this.Size = new System.Drawing.Size(340, 25);
			this.Controls.SetChildIndex(this.comboBoxOperator, 0);
			this.Controls.SetChildIndex(this.comboBoxUnits, 0);
			this.Controls.SetChildIndex(this.labelUnit, 0);
			this.Controls.SetChildIndex(this.ItemCheckBox, 0);
			this.Controls.SetChildIndex(this.ItemLabel, 0);
			this.Controls.SetChildIndex(this.comboBoxValue, 0);
			this.Controls.SetChildIndex(this.TextBoxValue, 0);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxOperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxUnits.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextBoxValue.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private DevExpress.XtraEditors.ComboBoxEdit comboBoxValue;
		private DevExpress.XtraEditors.TextEdit TextBoxValue;
	}
}
