/*
 * Builds a report-configuration row that pairs the base check box, operator combo and units combo
 * with a numeric text edit, so that a time difference can be entered as a number plus one of four
 * units. SelectedValue parses the text as a double, and LoadConfig and SaveConfig use it to move
 * that number in and out of this control's XML node. The text edit is enabled only while the check
 * box is checked and the row is not Grayed. Each OnChanged subscriber is also attached to the text
 * edit's TextChanged event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using System.Xml;

namespace ObtaTia.ConfigurationItems
{
	/// <summary>
	/// Summary description for CheckOperatorTimeDiffConfig.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	public class CheckOperatorTimeDiffConfig :  CheckOperatorConfigBase
	{
		private DevExpress.XtraEditors.TextEdit TextItem;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private string[] secondsOperators;

		#region Constructor and Destructor

		public CheckOperatorTimeDiffConfig()
			: base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			secondsOperators = new string[] { "Second(s)", "Minute(s)", "Hour(s)", "Day(s)" };

			// Item index 3 is chosen on the operator combo before the units combo is filled.
			comboBoxOperator.SelectedIndex = 3;

			TextItem.Enabled = ItemCheckBox.Checked;
			comboBoxUnits.Properties.Items.AddRange(secondsOperators);
		}



		#endregion

		#region Properties
		[
Category("Configuration text box item properties"),
Description("")
		]

		public string SelectedText
		{
			get { return TextItem.Text; }
			set { TextItem.Text = value; }
		}

		public override object SelectedValue
		{
			get
			{
				// A non-numeric entry puts the focus on the text edit and selects its text before
				// the FormatException is rethrown to the caller.
				try
				{
					return Convert.ToDouble(SelectedText);
				}
				catch (FormatException)
				{
					TextItem.Focus();
					TextItem.SelectAll();
					throw;
				}
			}
		}
		protected override void ItemCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			TextItem.Enabled = ItemCheckBox.Checked && !Grayed;
			base.ItemCheckBox_CheckedChanged(sender, e);
		}

		public override OperatorUnitMode UnitMode
		{
			get
			{
				return OperatorUnitMode.MultipleUnits;
			}
			set
			{
				// Any assigned mode is ignored, so the mode is always MultipleUnits.
				base.UnitMode = OperatorUnitMode.MultipleUnits;
			}
		}

		void ChangeNotification(object sender, EventArgs e)
		{
			TriggerChangeNotification();
		}
		[
		Category("Configuration text box item properties"),
		Description("")
		]
		public override int ComboBoxPosition
		{
			get
			{
				return comboBoxOperator.Left;
			}
			set
			{
				// Moves the operator combo and keeps the text edit's right edge fixed. For
				// example, with Left at 118 and a value of 128, TextItem goes from 178 to 188 and
				// its width from 83 to 73, so it still ends at 261.
				this.ItemCheckBox.Width = value - ItemCheckBox.Left - 5;
				TextItem.Left += value - comboBoxOperator.Left;
				TextItem.Width += comboBoxOperator.Left - value;
				comboBoxOperator.Left = value;			
			}
		}


		public override event EventHandler OnChanged
		{
			add
			{
				base.OnChanged += value;
				TextItem.TextChanged += value;
			}
			remove
			{
				base.OnChanged -= value;
				TextItem.TextChanged -= value;
			}
		}

		public override bool Grayed
		{
			get
			{
				return base.Grayed;
			}
			set
			{
				TextItem.Enabled = !value && ItemCheckBox.Checked;
				base.Grayed = value;
			}
		}

		public override string ValueTip
		{
			get
			{
				return TextItem.ToolTip;
			}
			set
			{
				TextItem.ToolTip = value;
			}
		}

		public override string ParentDisplayName
		{
			get
			{
				return base.ParentDisplayName;
			}
			set
			{
				base.ParentDisplayName = value;
				TextItem.ToolTipTitle = value;
			}
		}
		#endregion

		#region Overrides
		public override void LoadConfig(XmlNode xmlRptCfg)
		{
			base.LoadConfig(xmlRptCfg);

			XmlNode cfgNode = GetMyNode(xmlRptCfg);
			// The default is the current text, parsed before the read, so the text must already be
			// numeric or this throws.
			SelectedText = XmlDataHelper.ReadDouble(cfgNode, "SelectedText", Convert.ToDouble(SelectedValue)).ToString();
		}
		public override void SaveConfig(XmlNode xmlRptCfg)
		{
			base.SaveConfig(xmlRptCfg);

			XmlNode cfgNode = GetCreateMyNode(xmlRptCfg);
			// Throws FormatException if the text is not numeric.
			XmlDataHelper.WriteDouble(cfgNode, "SelectedText", Convert.ToDouble(SelectedValue));
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TextItem = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxOperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxUnits.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextItem.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBoxOperator
			// 
			this.comboBoxOperator.EditValue = "<";
			this.comboBoxOperator.Location = new System.Drawing.Point(118, 0);
			// 
			// comboBoxUnits
			// 
			this.comboBoxUnits.Location = new System.Drawing.Point(267, 0);
			this.comboBoxUnits.Size = new System.Drawing.Size(69, 20);
			// 
			// ItemCheckBox
			// 
			this.ItemCheckBox.Location = new System.Drawing.Point(-3, 0);
			// 
			// ItemLabel
			// 
			this.ItemLabel.Location = new System.Drawing.Point(0, 3);
			// 
			// TextItem
			// 
			this.TextItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.TextItem.EditValue = ((decimal)(20)) ;
			this.TextItem.Location = new System.Drawing.Point(178, 0);
			this.TextItem.Name = "TextBoxValue";
			this.TextItem.Properties.Mask.EditMask = "n";
			this.TextItem.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.TextItem.Size = new System.Drawing.Size(83, 20);
			this.TextItem.TabIndex = 16;
			// 
			// Appearance
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			// 
			// CheckOperatorTimeDiffConfig
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.TextItem);
			this.Name = "CheckOperatorTimeDiffConfig";
			this.Operator = 2;
			this.Size = new System.Drawing.Size(336, 25);
			this.UnitMode = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorUnitMode.MultipleUnits;
			this.Controls.SetChildIndex(this.ItemCheckBox, 0);
			this.Controls.SetChildIndex(this.ItemLabel, 0);
			this.Controls.SetChildIndex(this.comboBoxOperator, 0);
			this.Controls.SetChildIndex(this.labelUnit, 0);
			this.Controls.SetChildIndex(this.comboBoxUnits, 0);
			this.Controls.SetChildIndex(this.TextItem, 0);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxOperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxUnits.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextItem.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
