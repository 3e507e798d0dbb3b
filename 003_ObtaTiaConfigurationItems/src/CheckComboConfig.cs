using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.ConfigurationItems
{
	/// <summary>
	/// A settings row holding a drop-down list: the items come from the designer or from Query run
	/// on DatabaseConfiguration (column DisplayMember). With TextEditDisabled the value is the
	/// position in the list, otherwise the text.
	/// </summary>
	[ToolboxItem(true)]
	public class CheckComboConfig : CheckBoxValueBase, ISupportInitialize
	{
		const string PropertyTitle = "Configuration combo box item properties";

		private DatabaseConnectionSettings databaseConfiguration;
		private string databaseQuery;
		private string displayMember;
		private string idValue;
		private string substringChar;
		private bool substringItems;
		private bool substringLeftRemove;

		private string oldProvider;
		private string oldConnectionString;
		private string oldQuery;
		private string oldDisplayMember;

		private bool m_bInitialising;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxValue;
		private DevExpress.XtraEditors.TextEdit TextBoxValue;

		#region Constructors

		public CheckComboConfig()
		{
			m_bInitialising = true;

			InitializeComponent();

			databaseConfiguration = new DatabaseConnectionSettings();
			substringChar = "\\";
			substringLeftRemove = true;

			comboBoxValue.Enabled = ItemCheckBox.Checked;
			TextBoxValue.Enabled = ItemCheckBox.Checked;
		}

		#endregion

		#region Properties

		[Category(PropertyTitle)]
		[Description("ComboBoxItemsDescr")]
		[Localizable(true)]
		[Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
		typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public ComboBoxItemCollection ComboBoxItems
		{
			get { return comboBoxValue.Properties.Items; }
		}

		[Category(PropertyTitle)]
		[Description("")]
		public bool ComboBoxItemsSorted
		{
			get { return comboBoxValue.Properties.Sorted; }
			set { comboBoxValue.Properties.Sorted = value; }
		}

		/// <summary>
		/// The separator looked for in the items read from the database when ComboBoxSubstringItems
		/// is set, e.g. the '\' of "DOMAIN\user".
		/// </summary>
		[Category(PropertyTitle)]
		[Description("")]
		public string ComboBoxSubstringChar
		{
			get { return substringChar; }
			set { substringChar = value; }
		}

		/// <summary>
		/// Items read from the database keep only one side of ComboBoxSubstringChar.
		/// </summary>
		[Category(PropertyTitle)]
		[Description("")]
		public bool ComboBoxSubstringItems
		{
			get { return substringItems; }
			set { substringItems = value; }
		}

		/// <summary>
		/// True keeps the text after the separator ("DOMAIN\user" gives "user"), false the text
		/// before it ("DOMAIN").
		/// </summary>
		[Category(PropertyTitle)]
		[Description("")]
		public bool ComboBoxSubstringLeftRemove
		{
			get { return substringLeftRemove; }
			set { substringLeftRemove = value; }
		}

		[Category(PropertyTitle)]
		[Description("")]
		public DatabaseConnectionSettings DatabaseConfiguration
		{
			get { return databaseConfiguration; }
			set { databaseConfiguration = value; }
		}

		/// <summary>
		/// The query filling the list; it is run when the list is opened.
		/// </summary>
		[Category(PropertyTitle)]
		[Description("")]
		public string Query
		{
			get { return databaseQuery; }
			set { databaseQuery = value; }
		}

		/// <summary>
		/// The column of the query result shown in the list; the first column when empty or absent.
		/// </summary>
		[Category(PropertyTitle)]
		[Description("")]
		public string DisplayMember
		{
			get { return displayMember; }
			set { displayMember = value; }
		}

		/// <summary>
		/// The column of the query result holding the internal value of each item; with
		/// UseInternalValue the items are written "id:text", the form TypeBoolInternalValue reads.
		/// </summary>
		[Category(PropertyTitle)]
		[Description("")]
		public string IdValue
		{
			get { return idValue; }
			set { idValue = value; }
		}

		[Category(PropertyTitle)]
		[Description("")]
		public bool TextEditDisabled
		{
			get { return comboBoxValue.Properties.TextEditStyle != TextEditStyles.Standard; }
			set { comboBoxValue.Properties.TextEditStyle = value ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard; }
		}

		[Category(PropertyTitle)]
		[Description("")]
		public int SelectedIndex
		{
			get { return comboBoxValue.SelectedIndex; }
			set { comboBoxValue.SelectedIndex = value; }
		}

		/// <summary>
		/// Reads the visible editor (the list, or the text box when ComboBox is off); the setter
		/// writes both so switching ComboBox keeps the value.
		/// </summary>
		[Category(PropertyTitle)]
		[Description("")]
		public string SelectedText
		{
			get { return ComboBox ? comboBoxValue.Text : TextBoxValue.Text; }
			set
			{
				// A text found in the list selects that item; another text is only shown when
				// typing is allowed.
				int index = comboBoxValue.Properties.Items.IndexOf(value);
				if (index >= 0)
				{
					comboBoxValue.SelectedIndex = index;
				}
				else
				{
					comboBoxValue.EditValue = value;
				}
				TextBoxValue.Text = value;
			}
		}

		/// <summary>
		/// The position in the list when typing is disabled, otherwise the text.
		/// </summary>
		public override object SelectedValue
		{
			get
			{
				if (TextEditDisabled)
				{
					return SelectedIndex;
				}
				return SelectedText;
			}
		}

		#endregion

		#region Database list

		/// <summary>
		/// Runs Query when the connection, the query or the column changed since the last run; the
		/// current text stays selected when the new list holds it.
		/// </summary>
		private void RetrieveData()
		{
			if (databaseConfiguration == null)
				return;

			if (!m_bInitialising
				|| string.IsNullOrEmpty(databaseConfiguration.DatabaseProvider)
				|| string.IsNullOrEmpty(databaseConfiguration.ConnectionString)
				|| string.IsNullOrEmpty(databaseQuery)
				|| (displayMember == oldDisplayMember
				&& databaseConfiguration.DatabaseProvider == oldProvider
				&& databaseConfiguration.ConnectionString == oldConnectionString
				&& databaseQuery == oldQuery)) { return; }

			using (new HourGlass())
			{
				DataTable resultTable = new QueryDataTable(databaseConfiguration, databaseQuery);

				int displayColumn = string.IsNullOrEmpty(displayMember) ? -1 : resultTable.Columns.IndexOf(displayMember);
				if (displayColumn < 0)
					displayColumn = 0;
				int idColumn = string.IsNullOrEmpty(idValue) ? -1 : resultTable.Columns.IndexOf(idValue);

				List<string> items = new List<string>();
				foreach (DataRow dataRow in resultTable.Rows)
				{
					string text = SubstringItem(Convert.ToString(dataRow[displayColumn]));
					if (UseInternalValue && idColumn >= 0)
					{
						text = string.Format("{0}:{1}", dataRow[idColumn], text);
					}
					if (!items.Contains(text))
					{
						items.Add(text);
					}
				}

				string currentText = SelectedText;

				comboBoxValue.Properties.Items.Clear();
				comboBoxValue.Properties.Items.AddRange(items.ToArray());

				SelectedText = currentText;

				oldProvider = databaseConfiguration.DatabaseProvider;
				oldConnectionString = databaseConfiguration.ConnectionString;
				oldQuery = databaseQuery;
				oldDisplayMember = displayMember;
			}
		}

		private string SubstringItem(string item)
		{
			if (!substringItems || string.IsNullOrEmpty(substringChar))
				return item;

			int position = item.IndexOf(substringChar, StringComparison.Ordinal);
			if (position < 0)
				return item;

			return substringLeftRemove ? item.Substring(position + substringChar.Length) : item.Substring(0, position);
		}

		private void comboBoxValue_QueryPopUp(object sender, CancelEventArgs e)
		{
			RetrieveData();
		}

		public override void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
		{
			if (SourceItem == "DatabaseSection" && param as DatabaseConnectionSettings != null)
			{
				databaseConfiguration = param as DatabaseConnectionSettings;
			}
		}

		void ISupportInitialize.BeginInit()
		{
			m_bInitialising = false;
		}

		void ISupportInitialize.EndInit()
		{
			m_bInitialising = true;
		}

		#endregion

		#region XML Configuration load/save

		/// <summary>
		/// A row with a check box keeps "Enabled" and "SelectedItem" (position) or "SelectedText"
		/// under its node; a row without one keeps the position or the text as the node's text.
		/// </summary>
		public override void LoadConfig(XmlNode xmlRptCfg)
		{
			XmlNode xmlMyNode = GetMyNode(xmlRptCfg);
			if (xmlMyNode == null)
				return;

			if (CheckBox)
			{
				ItemCheckBox.Checked = XmlDataHelper.ReadBool(xmlMyNode, "Enabled", false);
				if (TextEditDisabled)
					SelectStored(XmlDataHelper.ReadInt(xmlMyNode, "SelectedItem", SelectedIndex));
				else
					SelectedText = XmlDataHelper.ReadString(xmlMyNode, "SelectedText", SelectedText);
			}
			else
			{
				if (TextEditDisabled)
					SelectStored(XmlDataHelper.ReadInt(xmlRptCfg, Name, SelectedIndex));
				else
					SelectedText = XmlDataHelper.ReadString(xmlRptCfg, Name, SelectedText);
			}
		}

		/// <summary>A stored position this list has no item at (another report's longer list) leaves its own selection.</summary>
		void SelectStored(int index)
		{
			if (index >= 0 && index < comboBoxValue.Properties.Items.Count)
				SelectedIndex = index;
		}

		public override void SaveConfig(XmlNode xmlRptCfg)
		{
			if (CheckBox)
			{
				XmlNode xmlMyNode = GetCreateMyNode(xmlRptCfg);
				XmlDataHelper.WriteBool(xmlMyNode, "Enabled", ItemCheckBox.Checked);
				if (TextEditDisabled)
					XmlDataHelper.WriteInt(xmlMyNode, "SelectedItem", SelectedIndex);
				else
					XmlDataHelper.WriteString(xmlMyNode, "SelectedText", SelectedText);
			}
			else
			{
				if (TextEditDisabled)
					XmlDataHelper.WriteInt(xmlRptCfg, Name, SelectedIndex);
				else
					XmlDataHelper.WriteString(xmlRptCfg, Name, SelectedText);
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

			// Enum and int properties give the position, the others the text.
			if (TextEditDisabled)
				SelectedIndex = Convert.ToInt32(value);
			else
				SelectedText = Convert.ToString(value);
		}

		public override void SaveConfig(DocumentConfiguration configuration)
		{
			if (CheckBox)
			{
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
			comboBoxValue.Enabled = !Grayed && ItemCheckBox.Checked;
			TextBoxValue.Enabled = !Grayed && ItemCheckBox.Checked;

			TriggerChangeNotification();
		}

		void comboBoxValue_TextChanged(object sender, EventArgs e)
		{
			TriggerChangeNotification();
		}

		[Category(PropertyTitle)]
		[Description("")]
		public override int ComboBoxPosition
		{
			get { return comboBoxValue.Left; }
			set
			{
				// The check box ends 5 pixels before the list, whose right edge stays put.
				ItemCheckBox.Width = value - ItemCheckBox.Left - 5;

				comboBoxValue.Width += comboBoxValue.Left - value;
				comboBoxValue.Left = value;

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
				comboBoxValue.Visible = m_ComboBox;
				TextBoxValue.Visible = !m_ComboBox;
			}
		}

		/// <summary>
		/// Handlers also hear the editors' selection and text changes; remove mirrors add.
		/// </summary>
		public override event EventHandler OnChanged
		{
			add
			{
				base.OnChanged += value;
				comboBoxValue.SelectedIndexChanged += value;
				comboBoxValue.TextChanged += value;
				TextBoxValue.TextChanged += value;
			}
			remove
			{
				base.OnChanged -= value;
				comboBoxValue.SelectedIndexChanged -= value;
				comboBoxValue.TextChanged -= value;
				TextBoxValue.TextChanged -= value;
			}
		}

		public override bool Grayed
		{
			get { return base.Grayed; }
			set
			{
				comboBoxValue.Enabled = !value && ItemCheckBox.Checked;
				TextBoxValue.Enabled = !value && ItemCheckBox.Checked;
				base.Grayed = value;
			}
		}

		public override string ValueTip
		{
			get { return comboBoxValue.ToolTip; }
			set { comboBoxValue.ToolTip = TextBoxValue.ToolTip = value; }
		}

		public override string ParentDisplayName
		{
			get { return base.ParentDisplayName; }
			set
			{
				base.ParentDisplayName = value;
				comboBoxValue.ToolTipTitle = TextBoxValue.ToolTipTitle = value;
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

		private void InitializeComponent()
		{
			this.comboBoxValue = new DevExpress.XtraEditors.ComboBoxEdit();
			this.TextBoxValue = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxValue.Properties)).BeginInit();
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
			// comboBoxValue
			// 
			this.comboBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxValue.Location = new System.Drawing.Point(118, 0);
			this.comboBoxValue.Name = "ComboBoxValue";
			this.comboBoxValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxValue.Properties.DropDownRows = 20;
			this.comboBoxValue.Size = new System.Drawing.Size(218, 20);
			this.comboBoxValue.TabIndex = 12;
			this.comboBoxValue.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboBoxValue_QueryPopUp);
			this.comboBoxValue.TextChanged += new System.EventHandler(this.comboBoxValue_TextChanged);
			// 
			// TextBoxValue
			// 
			this.TextBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.TextBoxValue.Location = new System.Drawing.Point(118, 0);
			this.TextBoxValue.Name = "TextBoxValue";
			this.TextBoxValue.Size = new System.Drawing.Size(218, 20);
			this.TextBoxValue.TabIndex = 15;
			this.TextBoxValue.Visible = false;
			this.TextBoxValue.TextChanged += new System.EventHandler(this.comboBoxValue_TextChanged);
			// 
			// CheckComboConfig
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.TextBoxValue);
			this.Controls.Add(this.comboBoxValue);
			this.Name = "CheckComboConfig";
			this.Size = new System.Drawing.Size(336, 21);
			this.Controls.SetChildIndex(this.ItemCheckBox, 0);
			this.Controls.SetChildIndex(this.ItemLabel, 0);
			this.Controls.SetChildIndex(this.comboBoxValue, 0);
			this.Controls.SetChildIndex(this.TextBoxValue, 0);
			((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextBoxValue.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
