/*
 * Adds a time editor to the check/operator row provided by the base class and keeps the value as
 * hours:minutes:seconds text in that editor. TimeLength converts between that text and a TimeSpan,
 * and the spin handler, LoadConfig and SaveConfig all go through it. The editor is resized on
 * construction and whenever UnitMode or ComboBoxPosition changes. Whether the editor is enabled
 * depends on both the check box and Grayed.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ObtaTia.ConfigurationItems
{
	[ToolboxItem(true)]
	public class CheckOperatorTimeConfig : CheckOperatorConfigBase
	{

		#region  Private declarations 

		const string PropertyTitle = "Configuration time item properties";

		#endregion

		#region  Windows Form Designer generated code 

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CheckOperatorTimeConfig() : base()
		{

            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call
            ItemTimeEdit.Enabled = ItemCheckBox.Checked;

            // Runs after InitializeComponent because it reads control positions that the resources
            // have just applied.
            SetWidth();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetWidth()
		{
			// With no unit the editor takes over the units combo's space; otherwise it stops 10 px
			// before the combo or the unit label.
			if (UnitMode == OperatorUnitMode.NoUnit)
			{
				ItemTimeEdit.Width = comboBoxUnits.Right - ItemTimeEdit.Left;
			}
			else
				if (UnitMode == OperatorUnitMode.SingleUnit)
			{
				ItemTimeEdit.Width = comboBoxUnits.Left - ItemTimeEdit.Left - 10;
			}
			else
			{
				ItemTimeEdit.Width = labelUnit.Left - ItemTimeEdit.Left - 10;
			}
		}


		#endregion

		#region  Public properties 

		[Description("")]
		[Category(PropertyTitle)]
		public override int ComboBoxPosition
		{
			get { return comboBoxOperator.Left; }
			set
			{
				// The check box ends 5 px before the combo.
				ItemCheckBox.Width = value - ItemCheckBox.Left - 5;
				// The editor moves by the same amount as the combo and shrinks by it, so its right
				// edge stays put: combo 100 to 120 gives left +20, width -20.
				ItemTimeEdit.Left = ItemTimeEdit.Left +
					value - comboBoxOperator.Left;
				ItemTimeEdit.Width = ItemTimeEdit.Width +
					comboBoxOperator.Left - value;

				// Must come last, because the lines above use the old Left to compute the shift.
				comboBoxOperator.Left = value;
			}
		}

		[Description("")]
		[Category(PropertyTitle)]
		public string EditMask
		{
			get { return ItemTimeEdit.Properties.Mask.EditMask; }
			set { ItemTimeEdit.Properties.Mask.EditMask = value; }
		}

		[Description("")]
		[Category(PropertyTitle)]
		public MaskType MaskType
		{
			get { return ItemTimeEdit.Properties.Mask.MaskType; }
			set { ItemTimeEdit.Properties.Mask.MaskType = value; }
		}

		[Description("")]
		[Category(PropertyTitle)]
		public string TimeEditText
		{
			get { return ItemTimeEdit.Text; }
			set
			{
				ItemTimeEdit.Text = value;
				ItemTimeEdit.EditValue = value;
			}
		}

		[Description("")]
		[Category(PropertyTitle)]
		public TimeSpan TimeLength
		{
			get
			{
                // Expects exactly three integer parts separated by ':'. Fewer parts or non-numeric
                // text throws. Hours above 23 are normalized, so "27:05:00" gives 1 day 3 hours.
                TimeSpan ts;

                String str = ItemTimeEdit.Text;

                String[] values = str.Split(':');

                ts = new TimeSpan(Convert.ToInt32(values[0]), Convert.ToInt32(values[1]), Convert.ToInt32(values[2]));


                return (ts);
			}
			set
			{
                string str = "{0}{1}:{2}:{3}";
                
				// Writes total hours, which is days*24+hours. Hours get a leading zero only when
				// there are no days and hours<10, and minutes and seconds are padded to two
				// digits. Example: 1 day 3 h 5 min 7 s becomes "27:05:07".
				TimeEditText =
                    string.Format(str, value.Days == 0 && value.Hours < 10 ? "0" : string.Empty, value.Days != 0 ? value.Days * 24 + value.Hours : value.Hours, value.Minutes < 10 ? "0" + value.Minutes.ToString() : value.Minutes.ToString(), value.Seconds < 10 ? "0" + value.Seconds.ToString() : value.Seconds.ToString());
			}
		}

		public override OperatorUnitMode UnitMode
		{
			get { return base.UnitMode; }
			set
			{
				base.UnitMode = value;
				SetWidth();
			}
		}

		public override bool ComboBox
		{
			get { return base.ComboBox; }
			set { base.ComboBox = value; }
		}

		public override bool Grayed
		{
			get { return base.Grayed; }
			set
			{
				// The editor is editable only when the box is checked and the control is not
				// grayed.
				ItemTimeEdit.Enabled = ItemCheckBox.Checked ? !value : false;
				base.Grayed = value;
			}
		}

		public override string ValueTip
		{
			get { return ItemTimeEdit.ToolTip; }
			set { ItemTimeEdit.ToolTip = value; }
		}

		public override string ParentDisplayName
		{
			get { return base.ParentDisplayName; }
			set
			{
                base.ParentDisplayName = value;
				ItemTimeEdit.ToolTipTitle = value;
			}
		}

        protected override void ItemCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ItemTimeEdit.Enabled = ItemCheckBox.Checked ? !Grayed : false;
            
            base.ItemCheckBox_CheckedChanged(sender, e);
        }

        public override event EventHandler OnChanged
        {
            add
            {
                base.OnChanged += value;
                // Subscribers are also attached to the editor's TextChanged, so typing or spinning
                // a time raises them.
                ItemTimeEdit.TextChanged += value;
            }
            remove
            {
                base.OnChanged -= value;
                ItemTimeEdit.TextChanged -= value;
            }
        }
        #endregion

        #region  Private methods 

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ItemTimeEdit_Spin(object sender, SpinEventArgs e)
		{
			// The caret position picks the field to spin: 6 or more is seconds, 3 to 5 is minutes,
			// and anything lower is hours.
			int Position = ItemTimeEdit.SelectionStart;
            if (Position >= 6)
            {
                // Seconds and minutes wrap between 0 and 59 without carrying into the next field.
                // Each TimeLength read parses the text again.
                if (TimeLength.Seconds == 0 && !e.IsSpinUp)
                    TimeLength = new TimeSpan(TimeLength.Days, TimeLength.Hours, TimeLength.Minutes, 59);
                else if (TimeLength.Seconds == 59 && e.IsSpinUp)
                    TimeLength = new TimeSpan(TimeLength.Days, TimeLength.Hours, TimeLength.Minutes, 0);
                else
                    TimeLength = TimeLength.Add(TimeSpan.FromSeconds(e.IsSpinUp ? 1 : -1));
            }
            else if (Position >= 3)
            {
                if (TimeLength.Minutes == 0 && !e.IsSpinUp)
                    TimeLength = new TimeSpan(TimeLength.Days, TimeLength.Hours, 59, TimeLength.Seconds);
                else if (TimeLength.Minutes == 59 && e.IsSpinUp)
                    TimeLength = new TimeSpan(TimeLength.Days, TimeLength.Hours, 0, TimeLength.Seconds);
                else
                    TimeLength = TimeLength.Add(TimeSpan.FromMinutes(e.IsSpinUp ? 1 : -1));
            }
            else
            {
                // Hours run from 0 to 99. Spinning down from 0 gives 99 hours, stored as 4 days 3
                // hours, and spinning up from 4 days 3 hours returns to 0.
                if (TimeLength.Days == 0 && TimeLength.Hours == 0 && !e.IsSpinUp)
                    TimeLength = new TimeSpan(99, TimeLength.Minutes, TimeLength.Seconds);
                else if (TimeLength.Days == 4 && TimeLength.Hours == 3 && e.IsSpinUp)
                    TimeLength = new TimeSpan(0, TimeLength.Minutes, TimeLength.Seconds);
                else
                    TimeLength = TimeLength.Add(TimeSpan.FromHours(e.IsSpinUp ? 1 : -1));
            }

            
			// Puts the caret back after the text is rewritten so the next spin hits the same
			// field. Handled stops the editor's own spin.
			ItemTimeEdit.SelectionStart = Position;
			e.Handled = true;
		}
        #endregion

        #region  Xml helpers 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadConfig(XmlNode xmlRptCfg)
		{
		    base.LoadConfig(xmlRptCfg);
		    var node = GetMyNode(xmlRptCfg);
			// Stored as ticks under "SelectedText", with ten minutes' ticks passed as the fallback
			// value.
			TimeLength = new TimeSpan(XmlDataHelper.ReadLong(node, "SelectedText", new TimeSpan(0, 0, 10, 0).Ticks));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SaveConfig(XmlNode xmlRptCfg)
		{
			base.SaveConfig(xmlRptCfg);
			var node = GetCreateMyNode(xmlRptCfg);
            // Saves whatever the current text parses to, so text that does not parse makes saving
            // throw.
            XmlDataHelper.WriteLong(node, "SelectedText", TimeLength.Ticks);
        }
        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)

		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


        /// <summary>
        /// Creates the time editor, applies the localized resources within BeginInit/EndInit pairs,
        /// hooks the Spin handler and sets the child z-order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
		{
           var resources = new ComponentResourceManager(typeof(CheckOperatorTimeConfig)); 
         
			ItemTimeEdit = new TimeEdit();
			((ISupportInitialize)comboBoxOperator.Properties).BeginInit();
			((ISupportInitialize)comboBoxUnits.Properties).BeginInit();
			((ISupportInitialize) ItemCheckBox.Properties).BeginInit();
			((ISupportInitialize) ItemTimeEdit.Properties).BeginInit();
			SuspendLayout();
			// 
			// labelUnit
			// 
			resources.ApplyResources(labelUnit, "labelUnit");
			// 
			// comboBoxOperator
			// 
			resources.ApplyResources(comboBoxOperator, "comboBoxOperator");
			comboBoxOperator.Properties.AccessibleDescription = resources.GetString("comboBoxOperator.Properties.AccessibleDescription");
			comboBoxOperator.Properties.AccessibleName = resources.GetString("comboBoxOperator.Properties.AccessibleName");
			comboBoxOperator.Properties.AutoHeight = (bool) resources.GetObject("comboBoxOperator.Properties.AutoHeight");
			comboBoxOperator.Properties.NullValuePrompt = resources.GetString("comboBoxOperator.Properties.NullValuePrompt");
			comboBoxOperator.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("comboBoxOperator.Properties.NullValuePromptShowForEmptyValue");
			// 
			// comboBoxUnits
			// 
			resources.ApplyResources(comboBoxUnits, "comboBoxUnits");
			comboBoxUnits.Properties.AccessibleDescription = resources.GetString("comboBoxUnits.Properties.AccessibleDescription");
			comboBoxUnits.Properties.AccessibleName = resources.GetString("comboBoxUnits.Properties.AccessibleName");
			comboBoxUnits.Properties.AutoHeight = (bool) resources.GetObject("comboBoxUnits.Properties.AutoHeight");
			comboBoxUnits.Properties.NullValuePrompt = resources.GetString("comboBoxUnits.Properties.NullValuePrompt");
			comboBoxUnits.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("comboBoxUnits.Properties.NullValuePromptShowForEmptyValue");
			// 
			// ItemCheckBox
			// 
			resources.ApplyResources(ItemCheckBox, "ItemCheckBox");
			ItemCheckBox.Properties.AccessibleDescription = resources.GetString("ItemCheckBox.Properties.AccessibleDescription");
			ItemCheckBox.Properties.AccessibleName = resources.GetString("ItemCheckBox.Properties.AccessibleName");
			ItemCheckBox.Properties.AutoHeight = (bool) resources.GetObject("ItemCheckBox.Properties.AutoHeight");
			ItemCheckBox.Properties.Caption = resources.GetString("ItemCheckBox.Properties.Caption");
			ItemCheckBox.Properties.DisplayValueChecked = resources.GetString("ItemCheckBox.Properties.DisplayValueChecked");
			ItemCheckBox.Properties.DisplayValueGrayed = resources.GetString("ItemCheckBox.Properties.DisplayValueGrayed");
			ItemCheckBox.Properties.DisplayValueUnchecked = resources.GetString("ItemCheckBox.Properties.DisplayValueUnchecked");
			// 
			// ItemLabel
			// 
			resources.ApplyResources(ItemLabel, "ItemLabel");
			// 
			// ItemTimeEdit
			// 
			resources.ApplyResources(ItemTimeEdit, "ItemTimeEdit");
			ItemTimeEdit.MinimumSize = new Size(58, 0);
			ItemTimeEdit.Name = "ItemTimeEdit";
			ItemTimeEdit.Properties.AccessibleDescription = resources.GetString("ItemTimeEdit.Properties.AccessibleDescription");
			ItemTimeEdit.Properties.AccessibleName = resources.GetString("ItemTimeEdit.Properties.AccessibleName");
			ItemTimeEdit.Properties.AutoHeight = (bool) resources.GetObject("ItemTimeEdit.Properties.AutoHeight");
			ItemTimeEdit.Properties.Buttons.AddRange(new[] {new EditorButton()});
			ItemTimeEdit.Properties.EditFormat.FormatString = "HH:mm:ss";
			ItemTimeEdit.Properties.EditFormat.FormatType = FormatType.DateTime;
			ItemTimeEdit.Properties.Mask.AutoComplete = (AutoCompleteType) resources.GetObject("ItemTimeEdit.Properties.Mask.AutoComplete");
			ItemTimeEdit.Properties.Mask.BeepOnError = (bool) resources.GetObject("ItemTimeEdit.Properties.Mask.BeepOnError");
			ItemTimeEdit.Properties.Mask.EditMask = resources.GetString("ItemTimeEdit.Properties.Mask.EditMask");
			ItemTimeEdit.Properties.Mask.IgnoreMaskBlank = (bool) resources.GetObject("ItemTimeEdit.Properties.Mask.IgnoreMaskBlank");
			ItemTimeEdit.Properties.Mask.MaskType = (MaskType) resources.GetObject("ItemTimeEdit.Properties.Mask.MaskType");
			ItemTimeEdit.Properties.Mask.PlaceHolder = (char) resources.GetObject("ItemTimeEdit.Properties.Mask.PlaceHolder");
			ItemTimeEdit.Properties.Mask.SaveLiteral = (bool) resources.GetObject("ItemTimeEdit.Properties.Mask.SaveLiteral");
			ItemTimeEdit.Properties.Mask.ShowPlaceHolders = (bool) resources.GetObject("ItemTimeEdit.Properties.Mask.ShowPlaceHolders");
			ItemTimeEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("ItemTimeEdit.Properties.Mask.UseMaskAsDisplayFormat");
			ItemTimeEdit.Properties.NullValuePrompt = resources.GetString("ItemTimeEdit.Properties.NullValuePrompt");
			ItemTimeEdit.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("ItemTimeEdit.Properties.NullValuePromptShowForEmptyValue");
			ItemTimeEdit.Spin += ItemTimeEdit_Spin;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
            Appearance.BackColor = (Color)resources.GetObject("CheckOperatorTimeConfig.Appearance.BackColor");
            Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("CheckOperatorTimeConfig.Appearance.GradientMode");
            Appearance.Image = (Image)resources.GetObject("CheckOperatorTimeConfig.Appearance.Image");
            Appearance.Options.UseBackColor = true;
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(ItemTimeEdit);
			Name = "CheckOperatorTimeConfig";
			Operator = EntryOperator.cotChecked;
			Controls.SetChildIndex(ItemCheckBox, 0);
			Controls.SetChildIndex(ItemTimeEdit, 0);
			Controls.SetChildIndex(ItemLabel, 0);
			Controls.SetChildIndex(comboBoxOperator, 0);
			Controls.SetChildIndex(labelUnit, 0);
			Controls.SetChildIndex(comboBoxUnits, 0);
			((ISupportInitialize)comboBoxOperator.Properties).EndInit();
			((ISupportInitialize)comboBoxUnits.Properties).EndInit();
			((ISupportInitialize) ItemCheckBox.Properties).EndInit();
			((ISupportInitialize) ItemTimeEdit.Properties).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		private System.ComponentModel.IContainer components = null;
		protected TimeEdit ItemTimeEdit;
    }
}
