/*
 * A configuration row that holds one value, entered either in a DevExpress combo box or in a plain
 * text editor. The ComboBox property decides which of the two editors is shown. When text editing
 * is disabled, the value is the combo box's selected index; otherwise the text is converted to the
 * type named by ValueType. LoadConfig and SaveConfig move that value to and from an XML node (key
 * "SelectedItem" for an index, "SelectedText" for text) or a DocumentConfiguration. The editors'
 * widths are recalculated whenever UnitMode or ComboBoxPosition changes, and the check box and
 * Grayed together decide whether the editors are enabled.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.ConfigurationItems
{
	[ToolboxItem(true)]
	public partial class CheckOperatorListConfig : CheckOperatorConfigBase
	{
		int m_SelectedIndex;
		TypeCode m_ValueType;

		#region Constructors

		public CheckOperatorListConfig()
		{
			InitializeComponent();
			// String is the default, so SelectedValue returns the raw text until a caller sets
			// another type.
			m_ValueType = TypeCode.String;
			comboBoxValue.Enabled = ItemCheckBox.Checked;

			// Runs after InitializeComponent because it reads the designer-set positions of the
			// unit combo and unit label.
			ReorderConstrols();
		}
		/// <summary>
		/// Both editors get the same width, so toggling ComboBox never shifts the layout. With
		/// MultipleUnits and the designer values, the width is 301 - 164 - 10 = 127.
		/// </summary>
		private void ReorderConstrols()
		{ 
			if (UnitMode == OperatorUnitMode.NoUnit)
			{
				comboBoxValue.Width = comboBoxUnits.Right - comboBoxValue.Left;
				TextBoxValue.Width = comboBoxUnits.Right - comboBoxValue.Left;
			}
			else if (UnitMode == OperatorUnitMode.MultipleUnits)
			{
				comboBoxValue.Width = comboBoxUnits.Left - comboBoxValue.Left - 10;
				TextBoxValue.Width = comboBoxUnits.Left - comboBoxValue.Left - 10;
			}
			else
			{
				comboBoxValue.Width = labelUnit.Left - comboBoxValue.Left - 10;
				TextBoxValue.Width = labelUnit.Left - comboBoxValue.Left - 10;
			}
		}
		#endregion constructors

		#region Properties

		[Category("Configuration combo box item properties")]
		[Description("")]
		public string SelectedText
		{
			get
			{
				// Reads from whichever editor ComboBox selects. The setter writes both editors so
				// they stay in step.
				return ComboBox ? comboBoxValue.Text : TextBoxValue.Text;
			}
			set
			{
				comboBoxValue.Text = value;
				TextBoxValue.Text = value;
			}
		}

		[Category("Configuration combo box item properties")]
		[Description("ComboBoxItemsDescr")]
		[Localizable(true)]
		[Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
		typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility
		(
		System.ComponentModel.DesignerSerializationVisibility.Content
		)]
		[MergableProperty(false)]
		public DevExpress.XtraEditors.Controls.ComboBoxItemCollection ComboBoxItems
		{
			get { return comboBoxValue.Properties.Items; }
		}

		[Category("Configuration combo box item properties")]
		[Description("")]
		public bool TextEditDisabled
		{
			// Any style other than Standard counts as disabled, though the setter itself only ever
			// sets DisableTextEditor or Standard.
			get { return comboBoxValue.Properties.TextEditStyle != TextEditStyles.Standard; }
			set { comboBoxValue.Properties.TextEditStyle = value ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard; }
		}

		[Category("Configuration combo box item properties")]
		[Description("")]
		public int SelectedIndex
		{
			get
			{
				return comboBoxValue.SelectedIndex;
			}
			set
			{
				// Writes are ignored while free text editing is allowed, so an index is applied
				// only in list-only mode.
				if (TextEditDisabled)
				{
					comboBoxValue.SelectedIndex = value;

					m_SelectedIndex = value;
				}
			}

		}
		public override object SelectedValue
		{
			get
			{
				if (TextEditDisabled)
				{
					// In list-only mode the value is the boxed int index, not the item text.
					return this.SelectedIndex;
				}
				else
				{
					try
					{
						// Conversion uses Convert with the current culture, so for Double, for
						// example, "1,5" and "1.5" may parse differently.
						switch (ValueType)
						{
							case TypeCode.Int32:
								return Convert.ToInt32(SelectedText);
							case TypeCode.Double:
								return Convert.ToDouble(SelectedText);
							case TypeCode.DateTime:
								return Convert.ToDateTime(SelectedText);
							case TypeCode.Int64:
								return Convert.ToInt64(SelectedText);
							default:
								return this.SelectedText;


						}
					}
					catch (FormatException)
					{
						// On a parse failure, the visible editor is focused and its text selected
						// so the user can correct it, and then the exception is rethrown to the
						// caller.
						if (ComboBox)
						{
							comboBoxValue.Focus();
							comboBoxValue.SelectAll();
						}
						else
						{
							TextBoxValue.Focus();
							TextBoxValue.SelectAll();
						}
						throw;
					}
				}
			}
		}
		public TypeCode ValueType
		{
			get
			{
				return m_ValueType;
			}
			set
			{
				m_ValueType = value;
			}
		}

		#endregion properties

		#region Methods

		public override void LoadConfig(XmlNode xmlRptCfg)
		{
			base.LoadConfig(xmlRptCfg);

			XmlNode xmlMyNode = GetMyNode(xmlRptCfg);
			// The current value is passed to each read as its default. In the typed branches that
			// default comes through SelectedValue, which converts the current text first.
			if (TextEditDisabled)
			{

				SelectedIndex = XmlDataHelper.ReadInt(xmlMyNode, "SelectedItem", SelectedIndex);
			}
			else
			{
				switch (ValueType)
				{
					case TypeCode.Int32:
						// The number that is read is turned back into text, because only the
						// editors' text holds the value.
						SelectedText = XmlDataHelper.ReadInt(xmlMyNode, "SelectedText", (int)SelectedValue).ToString();
						break;
					case TypeCode.Double:
						SelectedText = XmlDataHelper.ReadDouble(xmlMyNode, "SelectedText", (double)SelectedValue).ToString();
						break;
					case TypeCode.DateTime:
						SelectedText = XmlDataHelper.ReadDateTime(xmlMyNode, "SelectedText", (DateTime)SelectedValue).ToString();
						break;
					case TypeCode.Int64:
						SelectedText = XmlDataHelper.ReadLong(xmlMyNode, "SelectedText", (long)SelectedValue).ToString();
						break;
					default:
						SelectedText = XmlDataHelper.ReadString(xmlMyNode, "SelectedText", SelectedText);
						break;
				}
			}
		}

		public override void SaveConfig(XmlNode xmlRptCfg)
		{
			base.SaveConfig(xmlRptCfg);

			XmlNode xmlMyNode = GetCreateMyNode(xmlRptCfg);

			// Uses the same keys and the same index/text split as the XML LoadConfig, so a saved
			// node can be read back.
			if (TextEditDisabled)
			{
				XmlDataHelper.WriteInt(xmlMyNode, "SelectedItem", SelectedIndex);
			}
			else
			{
				switch (ValueType)
				{
					case TypeCode.Int32:
						XmlDataHelper.WriteInt(xmlMyNode, "SelectedText", (int)SelectedValue);
						break;
					case TypeCode.Double:
						XmlDataHelper.WriteDouble(xmlMyNode, "SelectedText", (double)SelectedValue);
						break;
					case TypeCode.DateTime:
						XmlDataHelper.WriteDateTime(xmlMyNode, "SelectedText", (DateTime)SelectedValue);
						break;
					case TypeCode.Int64:
						XmlDataHelper.WriteLong(xmlMyNode, "SelectedText", (long)SelectedValue);
						break;
					default:
						XmlDataHelper.WriteString(xmlMyNode, "SelectedText", SelectedText);
						break;

				}
			}
		}

		public override void LoadConfig(DocumentConfiguration configuration)
		{
			// In check-box mode, the configuration returns an enabled flag alongside the value,
			// and that flag sets Enabled.
			if (CheckBox)
			{
				bool blnValue;

				if (TextEditDisabled)
				{
					// The stored object must be a boxed int for this cast to succeed.
					SelectedIndex = (int)configuration.GetPropertyValue(Name, out blnValue);
				}
				else
				{
					SelectedText = configuration.GetPropertyValue(Name, out blnValue).ToString();
				}
				Enabled = blnValue;
			}
			else
			{
				SelectedText = configuration.GetPropertyValue(Name).ToString();
			}

		}

		public override void SaveConfig(DocumentConfiguration configuration)
		{
			if (CheckBox)
			{
				configuration.SetPropertyValue(Name, Enabled, SelectedValue);
			}
			else
			{
				configuration.SetPropertyValue(Name, SelectedValue);
			}
		}

		protected override void ItemCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// The editors are enabled only when the row is checked and not grayed. The Grayed
			// setter applies the same rule.
			comboBoxValue.Enabled = !Grayed && ItemCheckBox.Checked;
			TextBoxValue.Enabled = !Grayed && ItemCheckBox.Checked;

			base.ItemCheckBox_CheckedChanged(sender, e);
		}

		public override CheckOperatorConfigBase.OperatorUnitMode UnitMode
		{
			get
			{
				return base.UnitMode;
			}
			set
			{
				base.UnitMode = value;

				ReorderConstrols();
			}
		}
		void comboBoxValue_TextChanged(object sender, EventArgs e)
		{
			TriggerChangeNotification();
		}
		#endregion methods


		#region Props

		[Category("Configuration combo box item properties")]
		[Description("")]
		public override int ComboBoxPosition
		{
			get { return comboBoxOperator.Left; }
			set
			{
				// Example: the operator is at 118 and the new value is 128, so the delta is 10.
				// The value editors move from 164 to 174 and shrink from 131 to 121, keeping their
				// right edge. The check box width becomes 128 + 3 - 5 = 126. comboBoxOperator.Left
				// is assigned last because these deltas use its old position.
				ItemCheckBox.Width = value - ItemCheckBox.Left - 5;

				comboBoxValue.Left += value - comboBoxOperator.Left;
				comboBoxValue.Width += comboBoxOperator.Left - value;

				TextBoxValue.Left += value - comboBoxOperator.Left;
				TextBoxValue.Width += comboBoxOperator.Left - value;

				comboBoxOperator.Left = value;
			}
		}

		public override bool ComboBox
		{
			get
			{
				return m_ComboBox;
			}
			set
			{
				m_ComboBox = value;
				comboBoxValue.Visible = m_ComboBox;
				// Only one editor is visible at a time, which matches the editor that SelectedText
				// reads.
				TextBoxValue.Visible = !value;
			}
		}
		/// <summary>
		/// Subscribers get the base notification and also every text change in either editor.
		/// </summary>
		public override event EventHandler OnChanged
		{
			add
			{
				base.OnChanged += value;
				comboBoxValue.TextChanged += value;
				TextBoxValue.TextChanged += value;

			}
			remove
			{
				base.OnChanged -= value;
				comboBoxValue.TextChanged -= value;
				TextBoxValue.TextChanged -= value;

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
				// Returns early when the value is unchanged. Otherwise the editors are updated
				// before the base stores the new state.
				if (base.Grayed == value)
					return;

				this.comboBoxValue.Enabled = !value && ItemCheckBox.Checked;
				this.TextBoxValue.Enabled = !value && ItemCheckBox.Checked;

				base.Grayed = value;

			}
		}
		public override string ValueTip
		{
			get { return this.comboBoxValue.ToolTip; }
			// The getter reads only the combo box's tooltip, while the setter writes the same
			// tooltip to both editors.
			set { this.comboBoxValue.ToolTip = this.TextBoxValue.ToolTip = value; }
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
				// The parent name becomes the tooltip title of both editors.
				comboBoxValue.ToolTipTitle = this.TextBoxValue.ToolTipTitle = value;
			}
		}
		#endregion
	}
}
