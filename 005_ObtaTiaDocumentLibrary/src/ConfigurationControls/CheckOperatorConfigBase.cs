/*
 * Configuration row that pairs an enabling check box with a comparison-operator combo and an
 * optional unit, shown either as a fixed label or as a unit combo, depending on UnitMode. Checking
 * the box enables the operator and unit controls unless the row is Grayed. Operator and unit
 * choices are stored as combo indices: LoadConfig and SaveConfig move them between the controls
 * and this control's XML node. Selection changes in either combo raise the change notification,
 * and OnChanged subscribers are also attached directly to both combos.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Xml;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;

namespace ObtaTia.DocumentLibrary.ConfigurationControls
{
	[ToolboxItem(false)]
	public partial class CheckOperatorConfigBase : CheckBoxValueBase
	{

		/// <summary>
		/// Chooses which unit control is visible: NoUnit hides both, SingleUnit shows only
		/// labelUnit, and MultipleUnits shows only comboBoxUnits.
		/// </summary>
		public enum OperatorUnitMode : int
		{
			NoUnit = 0,
			SingleUnit = 1,
            MultipleUnits = 2
		}

		/// <summary>
		/// List of raw unit strings kept alongside a combo item collection that holds their display
		/// forms. Add, AddRange, Insert, Clear and the removals update both, so position i in the
		/// list matches combo item i. Reads such as Count, Contains, IndexOf and enumeration use
		/// only the raw list.
		/// </summary>
		public class StringCollection : System.Collections.Generic.ICollection<string>, System.Collections.Generic.IList<string>, System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<string>
        {
            /// <summary>
            /// Raw unit strings, the values that callers read back through this collection.
            /// </summary>
            private List<string> List = new List<string>();
            /// <summary>
            /// Combo items that receive UnitDefinitions.GetDisplayUnit of each raw unit.
            /// </summary>
            private ComboBoxItemCollection ComboItems;

            public StringCollection(ComboBoxItemCollection comboBoxItemCollection)
            {
                ComboItems = comboBoxItemCollection;
            }

            public void Add(string item)
            {
                List.Add(item);
                ComboItems.Add(UnitDefinitions.GetDisplayUnit(item));
            }

            public void AddRange(object[] items)
            {
                foreach (string unit in items)
                {
                    List.Add(unit.ToString());
                    ComboItems.Add(UnitDefinitions.GetDisplayUnit(unit.ToString()));
                }
            }

            public void Clear()
            {
                List.Clear();
                ComboItems.Clear();
            }

            public bool Contains(string item)
            {
                return List.Contains(item);
            }

            public void CopyTo(string[] array, int arrayIndex)
            {
                List.CopyTo(array, arrayIndex);
            }

            public int Count
            {
                get
                {
                    return List.Count;
                }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public bool Remove(string item)
            {
                // The combo entry is found by its display text, not by the raw unit.
                ComboItems.Remove(UnitDefinitions.GetDisplayUnit(item));
                return List.Remove(item);
            }

            public IEnumerator<string> GetEnumerator()
            {
                return List.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return List.GetEnumerator();
            }
            
            public int IndexOf(string item)
            {
                return List.IndexOf(item);
            }

            public void Insert(int index, string item)
            {
                // Insert and RemoveAt use the same index on both collections to keep them aligned.
                ComboItems.Insert(index, UnitDefinitions.GetDisplayUnit(item));
                List.Insert(index, item);
            }

            public void RemoveAt(int index)
            {
                ComboItems.RemoveAt(index);
                List.RemoveAt(index);
            }

            public string this[int index]
            {
                get
                {
                    return List[index];
                }
                set
                {
                    List[index] = value;
                }
            }
        }


		private System.ComponentModel.IContainer components;

        protected DevExpress.XtraEditors.LabelControl labelUnit;
        protected ComboBoxEdit comboBoxOperator;
        protected ComboBoxEdit comboBoxUnits;

		/// <summary>
		/// Starts as NoUnit, so the constructor hides both unit controls until UnitMode is set.
		/// </summary>
		OperatorUnitMode opUnitMode = OperatorUnitMode.NoUnit;
		string unit;

		#region construction and destruction
		
		public CheckOperatorConfigBase()
		{
			InitializeComponent();

			// Enabled states start from the check box alone. Grayed is not consulted until the
			// check box changes or Grayed is set.
			comboBoxOperator.Enabled = ItemCheckBox.Checked;  

			labelUnit.Enabled = ItemCheckBox.Checked;
			comboBoxUnits.Enabled = ItemCheckBox.Checked;

			comboBoxUnits.Visible = opUnitMode == OperatorUnitMode.MultipleUnits;
			labelUnit.Visible = opUnitMode == OperatorUnitMode.SingleUnit;
		}

		#endregion


        /// <summary>
        /// Zero-based index into the operator combo, whose items are "=", "&lt;&gt;", "&lt;",
        /// "&gt;", "&lt;=", "&gt;=". For example, 4 selects "&lt;=".
        /// </summary>
        public int Operator
        {
            get
            {
                return comboBoxOperator.SelectedIndex;
            }
            set
            {
                comboBoxOperator.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Returns the displayed symbol of the selected operator, e.g. index 1 gives "&lt;&gt;".
        /// </summary>
        public string TextOperator
        {
            get
            {
                return (string)comboBoxOperator.Properties.Items[comboBoxOperator.SelectedIndex];
            }
        }

        public virtual OperatorUnitMode UnitMode
        {
          get
          {
            return opUnitMode;
          }
          // Visibility is reapplied on every set, so changing the mode at run time swaps the label
          // and the combo.
          set
          {
            opUnitMode = value;
            comboBoxUnits.Visible = opUnitMode == OperatorUnitMode.MultipleUnits;
            labelUnit.Visible = opUnitMode == OperatorUnitMode.SingleUnit;
          }
        }


		[Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Description("Units"), Category("Misc"), Localizable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), MergableProperty(false)]
        public ComboBoxItemCollection ConditionUnits
        {
            get
            {
                return comboBoxUnits.Properties.Items;
            }
        }

        public int DefaultUnit
        {
            get
            {
                return comboBoxUnits.SelectedIndex;
            }
            set
            {
                // Indices at or above the item count are ignored. With two units, setting 2 leaves
                // the selection unchanged.
                if (comboBoxUnits.Properties.Items.Count > value)
                {
                    comboBoxUnits.SelectedIndex = value;
                }
            }
        }
				
		public string Unit
		{
			get
			{
				return unit;
			}
			set
			{
				// labelUnit's TextChanged is wired to ItemCheckBox_CheckedChanged, so assigning
				// Unit also reapplies the enabled states and raises a change notification.
				unit = value;
				labelUnit.Text = UnitDefinitions.GetDisplayUnit(value);
			}
		}


		public override void LoadConfig(XmlNode xmlRptCfg)
		{
			// When this control has no node, nothing is loaded and the current control values stay
			// as they are.
			XmlNode xmlMyCfg = GetMyNode(xmlRptCfg);
			if (xmlMyCfg != null)
			{
				ItemCheckBox.Checked = XmlDataHelper.ReadBool(xmlMyCfg, "Enabled", false);
				// The current selection is passed as the fallback value for a missing entry.
				comboBoxOperator.SelectedIndex = XmlDataHelper.ReadInt(xmlMyCfg, "Operator", comboBoxOperator.SelectedIndex);

                // Unit is read in every mode, though SaveConfig writes it only in MultipleUnits
                // mode.
                comboBoxUnits.SelectedIndex = XmlDataHelper.ReadInt(xmlMyCfg, "Unit", comboBoxUnits.SelectedIndex);
			}
		}

		public override void SaveConfig(XmlNode xmlRptCfg)
		{
			XmlNode xmlMyCfg = GetCreateMyNode(xmlRptCfg);
			XmlDataHelper.WriteBool(xmlMyCfg, "Enabled", ItemCheckBox.Checked);
			XmlDataHelper.WriteInt(xmlMyCfg, "Operator", comboBoxOperator.SelectedIndex);
            // Only the unit combo carries a selectable unit. SingleUnit's fixed label is not
            // saved.
            if (UnitMode == OperatorUnitMode.MultipleUnits)
            {
                XmlDataHelper.WriteInt(xmlMyCfg, "Unit", comboBoxUnits.SelectedIndex);
            }
		}

		#region event handlers

		/// <summary>
		/// Also handles labelUnit.TextChanged. Controls stay enabled only when the row is not
		/// Grayed and is checked.
		/// </summary>
		protected virtual void ItemCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxOperator.Enabled = !Grayed && ItemCheckBox.Checked;

			labelUnit.Enabled = !Grayed && ItemCheckBox.Checked;
			comboBoxUnits.Enabled = !Grayed && ItemCheckBox.Checked;

			TriggerChangeNotification();
		}

		private void OnOperatorChanged(object sender, EventArgs e)
		{
			TriggerChangeNotification();
		}

        private void OnUnitChanged(object sender, EventArgs e)
        {
            TriggerChangeNotification();
        }

		/// <summary>
		/// Each handler is added to the base event and to both combos' SelectedIndexChanged. The
		/// remove accessor mirrors the add accessor, so a handler attached here is fully detached
		/// there.
		/// </summary>
		public override event EventHandler OnChanged
		{
			add
			{
				base.OnChanged += value;
				comboBoxOperator.SelectedIndexChanged += value;
                comboBoxUnits.SelectedIndexChanged += value;
			}
			remove
			{
				base.OnChanged -= value;
                comboBoxOperator.SelectedIndexChanged -= value;
                comboBoxUnits.SelectedIndexChanged -= value;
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
				// Returns early when nothing changes, which skips the enable updates.
				if (base.Grayed == value)
                {
                    return;
                }

				// Uses the incoming value rather than Grayed, because base.Grayed has not been
				// updated yet at this point.
				comboBoxOperator.Enabled = !value && ItemCheckBox.Checked;
                labelUnit.Enabled = !value && ItemCheckBox.Checked;
                comboBoxUnits.Enabled = !value && ItemCheckBox.Checked;

				base.Grayed = value;
			}
		}

		#endregion event handlers

		#region dispose and generated code


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout that creates the unit label and both combos, fills the operator
		/// list and wires the CheckedChanged, TextChanged and SelectedIndexChanged handlers.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelUnit = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxOperator = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxUnits = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUnits.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ItemCheckBox
            // 
            this.ItemCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ItemCheckBox.Size = new System.Drawing.Size(89, 19);
            this.ItemCheckBox.CheckedChanged += new System.EventHandler(this.ItemCheckBox_CheckedChanged);
            // 
            // labelUnit
            // 
            this.labelUnit.Location = new System.Drawing.Point(291, 8);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(19, 13);
            this.labelUnit.TabIndex = 13;
            this.labelUnit.Text = "Unit";
            this.labelUnit.TextChanged += new System.EventHandler(this.ItemCheckBox_CheckedChanged);
            // 
            // comboBoxOperator
            // 
            this.comboBoxOperator.Location = new System.Drawing.Point(108, 5);
            this.comboBoxOperator.Name = "comboBoxOperator";
            this.comboBoxOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxOperator.Properties.DropDownRows = 20;
            this.comboBoxOperator.Properties.Items.AddRange(new object[] {
            "=",
            "<>",
            "<",
            ">",
            "<=",
            ">="});
            this.comboBoxOperator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxOperator.Size = new System.Drawing.Size(54, 20);
            this.comboBoxOperator.TabIndex = 12;
            this.comboBoxOperator.SelectedIndexChanged += new System.EventHandler(this.OnOperatorChanged);
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxUnits.Location = new System.Drawing.Point(291, 5);
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxUnits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxUnits.Size = new System.Drawing.Size(39, 20);
            this.comboBoxUnits.TabIndex = 14;
            this.comboBoxUnits.SelectedIndexChanged += new System.EventHandler(this.OnUnitChanged);
            // 
            // CheckOperatorConfigBase
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.comboBoxUnits);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.comboBoxOperator);
            this.Name = "CheckOperatorConfigBase";
            this.Controls.SetChildIndex(this.ItemCheckBox, 0);
            this.Controls.SetChildIndex(this.ItemLabel, 0);
            this.Controls.SetChildIndex(this.comboBoxOperator, 0);
            this.Controls.SetChildIndex(this.labelUnit, 0);
            this.Controls.SetChildIndex(this.comboBoxUnits, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUnits.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}

}
