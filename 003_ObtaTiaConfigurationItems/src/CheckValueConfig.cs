/*
 * Edits one setting as text in a DevExpress TextEdit placed beside the check box or label
 * inherited from CheckBoxConfigBase, and converts that text on read to the type chosen by
 * ValueType. The value moves to and from two stores. One is an XML settings node, where a password
 * value is encrypted with a key taken from the enclosing ConfigurationSection. The other is a
 * DocumentConfiguration, which receives the converted SelectedValue. The text box and browse
 * button are enabled only by the check box and Grayed together, and check changes, text edits and
 * file picks all end in TriggerChangeNotification.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.ConfigurationItems
{
	/// <summary>
	/// A settings row holding one typed-in value (text, number, password or file path). ValueType
	/// decides the type SelectedValue converts the text to.
	/// </summary>
	[ToolboxItem(true)]
	public class CheckValueConfig : CheckBoxValueBase
	{
		const string PropertyTitle = "Configuration value item properties";

		/// <summary>
		/// String until set, so SelectedValue returns the raw text by default; any TypeCode other
		/// than the four converted ones also returns the text.
		/// </summary>
		TypeCode m_ValueType;
		bool m_IsPassword;
		bool m_BrowseButton;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.TextEdit TextBoxValue;
		private DevExpress.XtraEditors.SimpleButton buttonBrowse;
		private System.Windows.Forms.OpenFileDialog openFileDialogBrowse;

		#region Constructors

		public CheckValueConfig()
		{
			InitializeComponent();
			m_ValueType = TypeCode.String;
			// The browse button keeps its initial state until the check box or Grayed changes.
			TextBoxValue.Enabled = ItemCheckBox.Checked;
		}

		#endregion

		#region Properties

		[Category(PropertyTitle)]
		[Description("")]
		[Localizable(true)]
		public string TextValue
		{
			get { return TextBoxValue.Text; }
			set { TextBoxValue.Text = value; }
		}

		[Category(PropertyTitle)]
		[Description("")]
		public TypeCode ValueType
		{
			get { return m_ValueType; }
			set { m_ValueType = value; }
		}

		[Category(PropertyTitle)]
		[Description("")]
		public bool MultiLine
		{
			get { return TextBoxValue.Multiline; }
			set { TextBoxValue.Multiline = value; }
		}

		/// <summary>
		/// Hides the typed text, and keeps it encrypted in the XML settings with the section's type
		/// name as key.
		/// </summary>
		[Category(PropertyTitle)]
		[Description("")]
		public bool IsPassword
		{
			get { return m_IsPassword; }
			set
			{
				m_IsPassword = value;
				TextBoxValue.Properties.UseSystemPasswordChar = value;
			}
		}

		/// <summary>
		/// Shows a "..." button beside the value that picks a file into it.
		/// </summary>
		[Category(PropertyTitle)]
		[Description("")]
		public bool BrowseButton
		{
			get { return m_BrowseButton; }
			set
			{
				// Leaving early on an unchanged value keeps the width from being adjusted twice.
				// With the 24-pixel button, the box loses 28 pixels when the button is shown (218
				// becomes 190) and regains them when it is hidden.
				if (m_BrowseButton == value)
					return;
				m_BrowseButton = value;
				buttonBrowse.Visible = value;
				// The value box gives the button its width back when the button is hidden.
				TextBoxValue.Width += value ? -(buttonBrowse.Width + 4) : buttonBrowse.Width + 4;
			}
		}

		/// <summary>
		/// The text converted to ValueType; a text that does not convert is selected in the box and
		/// the FormatException is passed on.
		/// </summary>
		public override object SelectedValue
		{
			get
			{
				try
				{
					// Uses culture-sensitive conversion of the current text: with ValueType Int32,
					// "12" gives 12, while "" or "abc" throws FormatException. A number too large
					// for the type, such as "3000000000" for Int32, throws OverflowException
					// instead, which is not caught, so the text is not selected.
					switch (ValueType)
					{
						case TypeCode.Int32:
							return Convert.ToInt32(TextValue);
						case TypeCode.Double:
							return Convert.ToDouble(TextValue);
						case TypeCode.DateTime:
							return Convert.ToDateTime(TextValue);
						case TypeCode.Int64:
							return Convert.ToInt64(TextValue);
						default:
							return TextValue;
					}
				}
				catch (FormatException)
				{
					TextBoxValue.Focus();
					TextBoxValue.SelectAll();
					throw;
				}
			}
		}

		#endregion

		#region XML Configuration load/save

		/// <summary>
		/// A row with a check box keeps "Enabled" and "SelectedText" under its node; a row without
		/// one keeps the value as the node's text, which is what the settings readers take.
		/// </summary>
		public override void LoadConfig(XmlNode xmlRptCfg)
		{
			XmlNode xmlMyNode = GetMyNode(xmlRptCfg);
			if (xmlMyNode == null)
				return;

			string text;
			// A missing SelectedText falls back to the text already in the box.
			if (CheckBox)
			{
				ItemCheckBox.Checked = XmlDataHelper.ReadBool(xmlMyNode, "Enabled", false);
				text = XmlDataHelper.ReadString(xmlMyNode, "SelectedText", TextValue);
			}
			else
			{
				text = xmlMyNode.InnerText;
			}

			// Decrypting here pairs with the encrypting in SaveConfig, both keyed by SectionKey,
			// so the box always holds plain text.
			TextValue = IsPassword ? ConfigurationBase.EncryptDecryptString(false, text, SectionKey) : text;
		}

		public override void SaveConfig(XmlNode xmlRptCfg)
		{
			string text = IsPassword ? ConfigurationBase.EncryptDecryptString(true, TextValue, SectionKey) : TextValue;

			if (CheckBox)
			{
				XmlNode xmlMyNode = GetCreateMyNode(xmlRptCfg);
				XmlDataHelper.WriteBool(xmlMyNode, "Enabled", ItemCheckBox.Checked);
				XmlDataHelper.WriteString(xmlMyNode, "SelectedText", text);
			}
			else
			{
				// Without a check box there is no Enabled state to keep, so only the text is
				// written under the row's Name.
				XmlDataHelper.WriteString(xmlRptCfg, Name, text);
			}
		}

		/// <summary>
		/// The type name of the section holding this row, the key its stored passwords are
		/// encrypted with.
		/// </summary>
		private string SectionKey
		{
			get
			{
				Control parent = Parent;
				while (parent != null && !(parent is ConfigurationSection))
				{
					parent = parent.Parent;
				}
				// Outside any ConfigurationSection the row's own Name becomes the key, so the row
				// must sit inside its section when loading and saving for the section's key to be
				// used.
				return parent != null ? parent.GetType().Name : Name;
			}
		}

		#endregion

		#region New document configuration load/save

		public override void LoadConfig(DocumentConfiguration configuration)
		{
			object value;
			if (CheckBox)
			{
				bool blnValue;
				value = configuration.GetPropertyValue(Name, out blnValue);
				ItemCheckBox.Checked = blnValue;
			}
			else
			{
				value = configuration.GetPropertyValue(Name);
			}
			// Convert.ToString turns a null value into an empty string and a stored number or date
			// into its text; no decryption happens on this path.
			TextValue = Convert.ToString(value);
		}

		public override void SaveConfig(DocumentConfiguration configuration)
		{
			if (CheckBox)
			{
				// Reading SelectedValue can throw FormatException, which stops the save before
				// anything is written for this row.
				configuration.SetPropertyValue(Name, ItemCheckBox.Checked, SelectedValue);
			}
			else
			{
				configuration.SetPropertyValue(Name, SelectedValue);
			}
		}

		#endregion

		#region Overrides

		private void ItemCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// The value is editable only while the row is checked and not grayed; a row without a
			// check box is always checked, so only Grayed disables it.
			TextBoxValue.Enabled = !Grayed && ItemCheckBox.Checked;
			buttonBrowse.Enabled = !Grayed && ItemCheckBox.Checked;

			TriggerChangeNotification();
		}

		private void TextBoxValue_TextChanged(object sender, EventArgs e)
		{
			TriggerChangeNotification();
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			openFileDialogBrowse.FileName = TextValue;
			// The dialog opens at the current value and cancelling keeps it. A chosen file goes
			// through TextValue, which raises TextChanged and so a change notification.
			if (openFileDialogBrowse.ShowDialog(this) == DialogResult.OK)
			{
				TextValue = openFileDialogBrowse.FileName;
			}
		}

		[Category(PropertyTitle)]
		[Description("")]
		public override int ComboBoxPosition
		{
			get { return TextBoxValue.Left; }
			set
			{
				// The check box ends 5 pixels before the value, whose right edge stays put.
				ItemCheckBox.Width = value - ItemCheckBox.Left - 5;

				// Example: with the value at 118 and 218 wide, moving it to 150 makes the check
				// box 150 - (-3) - 5 = 148 wide and the value 218 + 118 - 150 = 186 wide, still
				// ending at 336.
				TextBoxValue.Width += TextBoxValue.Left - value;
				TextBoxValue.Left = value;
			}
		}

		public override bool ComboBox
		{
			get { return m_ComboBox; }
			set
			{
				m_ComboBox = value;
				TextBoxValue.Visible = m_ComboBox;
			}
		}

		/// <summary>
		/// Handlers also hear every edit of the value; remove mirrors add.
		/// </summary>
		public override event EventHandler OnChanged
		{
			add
			{
				// The base adds the handler to the check box's CheckedChanged, so subscribers hear
				// both check changes and text edits, with the sending control as sender.
				base.OnChanged += value;
				TextBoxValue.TextChanged += value;
			}
			remove
			{
				base.OnChanged -= value;
				TextBoxValue.TextChanged -= value;
			}
		}

		public override bool Grayed
		{
			get { return base.Grayed; }
			set
			{
				// Uses the incoming value, because base.Grayed is only updated afterwards.
				TextBoxValue.Enabled = !value && ItemCheckBox.Checked;
				buttonBrowse.Enabled = !value && ItemCheckBox.Checked;
				base.Grayed = value;
			}
		}

		public override string ValueTip
		{
			get { return TextBoxValue.ToolTip; }
			set { TextBoxValue.ToolTip = value; }
		}

		public override string ParentDisplayName
		{
			get { return base.ParentDisplayName; }
			set
			{
				base.ParentDisplayName = value;
				TextBoxValue.ToolTipTitle = value;
			}
		}

		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Narrows the inherited check box to 116 pixels so it ends before the value box at 118.
		/// Places the value box and the 24-pixel browse button, hidden at first, at the right edge
		/// of the 336-pixel row, both anchored right so they follow its width.
		/// </summary>
		private void InitializeComponent()
		{
			this.TextBoxValue = new DevExpress.XtraEditors.TextEdit();
			this.buttonBrowse = new DevExpress.XtraEditors.SimpleButton();
			this.openFileDialogBrowse = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextBoxValue.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// ItemCheckBox
			// 
			this.ItemCheckBox.Location = new System.Drawing.Point(-3, 0);
			this.ItemCheckBox.Size = new System.Drawing.Size(116, 19);
			this.ItemCheckBox.CheckedChanged += new System.EventHandler(this.ItemCheckBox_CheckedChanged);
			// 
			// ItemLabel
			// 
			this.ItemLabel.Location = new System.Drawing.Point(0, 3);
			// 
			// TextBoxValue
			// 
			this.TextBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.TextBoxValue.Location = new System.Drawing.Point(118, 0);
			this.TextBoxValue.Name = "TextBoxValue";
			this.TextBoxValue.Size = new System.Drawing.Size(218, 20);
			this.TextBoxValue.TabIndex = 12;
			this.TextBoxValue.TextChanged += new System.EventHandler(this.TextBoxValue_TextChanged);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowse.Location = new System.Drawing.Point(312, 0);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(24, 20);
			this.buttonBrowse.TabIndex = 13;
			this.buttonBrowse.Text = "...";
			this.buttonBrowse.Visible = false;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// CheckValueConfig
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.TextBoxValue);
			this.Name = "CheckValueConfig";
			this.Size = new System.Drawing.Size(336, 21);
			this.Controls.SetChildIndex(this.ItemCheckBox, 0);
			this.Controls.SetChildIndex(this.ItemLabel, 0);
			this.Controls.SetChildIndex(this.TextBoxValue, 0);
			this.Controls.SetChildIndex(this.buttonBrowse, 0);
			((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextBoxValue.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
