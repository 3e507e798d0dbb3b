/*
 * Mirrors a named property of one or more objects into DevExpress editors and writes edited values
 * back to every object through reflection. InitComponent merges the values it reads: agreeing
 * values are shown as they are, and differing values show as "?" text, an Indeterminate check box
 * or a disabled combo set to index 0. ApplyComponent skips those markers, so each object keeps its
 * own differing value. A combo and a text edit can together encode one int: -2 for index 0, -1 for
 * index 1, otherwise the number typed. The change handlers pair a combo, a text edit and labels by
 * name, highlight a blank visible text edit, and update IsReady and IsModified.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.Properties;

namespace ObtaTia.DocumentLibrary.ConfigurationControls
{
    /// <summary>
    /// Base for configuration sections that edit object properties; subclasses supply the controls
    /// and override the virtual load and apply hooks.
    /// </summary>
    [ToolboxItem(false)]
    public class PropertySection : ConfigurationSection
    {
        /// <summary>
        /// Item order matters: index 0 stands for the stored value -2, index 1 for -1, and index 2
        /// for a number typed into the paired text edit, as ChangeSelectedIndex and ApplyComponent
        /// map them.
        /// </summary>
        public String[] AllowedSessionsText;
        IContainer components = null;
        public PropertySection()
        {

            AllowedSessionsText = new string[3] { Resources.AllowedSessions_NotDefined, Resources.AllowedSessions_Unlimited, Resources.AllowedSessions_LimitedTo };
            InitializeComponent();
        }

        /// <summary>
        /// Empty here, so a section that does not override these three hooks does nothing when they
        /// are called.
        /// </summary>
        public virtual void LoadProperties(object propertyObject)
        {
        }

        public virtual void ApplyProperties(object propertyObject)
        {
        }

        public virtual void OnPropertiesApplied(object propertyObject)
        {
        }
        /// <summary>
        /// Only Enabled is changed; the controls keep their values and visibility, and nothing in
        /// this class turns them back on.
        /// </summary>
        public void DisabledControls()
        {
            //ignore this container in enabled/disabled
            Type[] ignoredContainers = new Type[] { typeof(SplitContainer), typeof(SplitterPanel), typeof(PictureEdit), typeof(GroupControl), typeof(Panel) };
            var allLocalControls = Global.GetAllControls(this, ignoredContainers);
            foreach (var item in allLocalControls)
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// Maps stored timeout text to a combo index: "?" or "-2" gives 0, "-1" gives 1, and any
        /// other number, for example "30", gives 2.
        /// </summary>
        public int ChangeSelectedIndex(TextEdit textEdit)
        {
            if (textEdit.Text == "?")
                return 0;
            // Text that is not an integer, including empty text, makes Convert.ToInt32 throw.
            switch (Convert.ToInt32(textEdit.Text))
            {
                case -2:
                    return 0;
                case -1:
                    return 1;
                default:
                    return 2;
            }
        }
        public void LoadComboBoxItems(DevExpress.XtraEditors.ComboBoxEdit comboBox)
        {
            LoadComboBoxItems(comboBox, AllowedSessionsText);
        }

        /// <summary>
        /// SelectedIndex -1 leaves the combo with no item chosen after its items are replaced.
        /// </summary>
        public void LoadComboBoxItems(DevExpress.XtraEditors.ComboBoxEdit comboBox, object[] items)
        {
            comboBox.Properties.Items.Clear();
            comboBox.Properties.Items.AddRange(items);
            comboBox.SelectedIndex = -1;
        }
        /// <summary>
        /// Pairs the combo with its text edit and labels by name: for a combo named
        /// "comboBoxEditTimeout" the base is "Timeout", and controls under the same parent whose
        /// names contain "Timeout" are picked.
        /// </summary>
        public virtual void comboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBoxEdit = sender as DevExpress.XtraEditors.ComboBoxEdit;
            string nameBase = comboBoxEdit.Name.Replace("comboBoxEdit", "");
            var controlList = Global.GetAllControls(comboBoxEdit.Parent, new Type[] { typeof(TextEdit), typeof(LabelControl) }, false);
            // Contains is a substring test, so a base that occurs inside another group's control
            // names picks up that group's controls as well.
            controlList = controlList.FindAll(f => f.Name.Contains(nameBase));
            // The type must match TextEdit exactly, and such a control must be present, since the
            // lines below use it without a null check.
            TextEdit textEdit = controlList.Find(e1 => e1.GetType() == typeof(TextEdit)) as TextEdit;


            // What remains is passed on as labels, and ChangeColor casts each entry to
            // LabelControl.
            controlList.Remove(textEdit);

            // Only index 2 and above ("limited to") need a number; for the other choices the text
            // is hidden and cleared so no stale number stays.
            textEdit.Visible = comboBoxEdit.SelectedIndex > 1;
            if (comboBoxEdit.SelectedIndex <= 1)
                textEdit.Text = string.Empty;
            ChangeColor(textEdit, controlList.ToArray());
            // The section is ready when the choice needs no number (index -1, 0 or 1) or a
            // non-blank number is present.
            IsReady = comboBoxEdit.SelectedIndex <= 1  || !string.IsNullOrWhiteSpace(textEdit.Text);
            IsModified = true;
        }

        /// <summary>
        /// Mirror of the combo handler, started from the text edit: it finds the combo and labels
        /// whose names contain the text edit's name without "textEdit".
        /// </summary>
        public virtual void textEdit_OnChanged(object sender, EventArgs e)
        {

            var textEdit = sender as TextEdit;
            string nameBase = textEdit.Name.Replace("textEdit", "");
            var controlList = Global.GetAllControls(textEdit.Parent, new Type[] { typeof(ComboBoxEdit), typeof(LabelControl) }, false);
            controlList = controlList.FindAll(f => f.Name.Contains(nameBase));
            ComboBoxEdit comboBoxEdit = controlList.Find(e1 => e1.GetType() == typeof(ComboBoxEdit)) as ComboBoxEdit;

            controlList.Remove(comboBoxEdit);
            ChangeColor(textEdit, controlList.ToArray());

            // A ComboBoxEdit must be among the matched controls, or reading its SelectedIndex
            // fails.
            IsReady = comboBoxEdit.SelectedIndex <= 1  || !string.IsNullOrWhiteSpace(textEdit.Text);
            IsModified = true;
        }

        /// <summary>
        /// Regular mode restores the plain colour and a regular font; otherwise the labels get the
        /// highlight colour and a bold font.
        /// </summary>
        public void ChangeColor(Control[] labelControlList, bool bRegular)
        {
            foreach (Control item in labelControlList)
            {
                var label = (LabelControl)item;
                label.ForeColor = bRegular ? Color.FromArgb(32, 31, 53) : Color.FromArgb(215, 87, 52);
                label.Font = bRegular ? new System.Drawing.Font(label.Font, FontStyle.Regular) : new System.Drawing.Font(label.Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// A blank text edit is flagged only while it is visible, so a hidden one never turns its
        /// labels bold.
        /// </summary>
        public void ChangeColor(TextEdit textEdit, Control[] labelControlList)
        {
            if (String.IsNullOrWhiteSpace(textEdit.Text) && textEdit.Visible)
            {
                textEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                textEdit.Properties.Appearance.BorderColor = Color.FromArgb(215, 87, 52);
                textEdit.Properties.Appearance.Options.UseBorderColor = true;
                ChangeColor(labelControlList, false);
            }
            else
            {
                textEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                ChangeColor(labelControlList, true);
            }
        }

        /// <summary>
        /// Same as the four-argument form with no second control, so only component1 is read.
        /// </summary>
        public void InitComponent(IList propertyObjectList, object component1, string propertyName)
        {
            InitComponent(propertyObjectList, component1, null, propertyName);
        }

        /// <summary>
        /// Check and set value from <paramref name="propertyObjectList"/> to <paramref name="component1"/> and <paramref name="component1"/>
        /// </summary>
        /// <param name="propertyObjectList">list of objects for processing</param>
        /// <param name="component1">Checkbox - when <paramref name="component2"/>, TextEdit - when <paramref name="component2"/> == null, ComboBox - if <paramref name="component2"/> == null</param>
        /// <param name="component2">TextEdit - when <paramref name="component1"/> is CheckEdit and property is INT32, empty - when <paramref name="component2"/> == null</param>
        /// <param name="propertyName">Public property name of <paramref name="propertyObjectList"/> Items for processing</param>
        public void InitComponent(IList propertyObjectList, object component1, object component2, string propertyName)
        {
            PropertyInfo property = null;
            string s = string.Empty;
            object val = null;
            object val_checkBox = null;
            //for session timeout combo
            int val_ComboBox = 0;
            object val_AllowedSessionsCombo = null;

            // Every object's value is merged into one display value; the list must not be empty,
            // because the final write below reads val, val_checkBox, val_AllowedSessionsCombo and
            // property without null checks.
            foreach (object obj in propertyObjectList)
            {
                property = obj.GetType().GetProperty(propertyName);
                if (component2 == null)
                {
                    switch (component1.GetType().Name)
                    {
                        case "TextEdit":
                            if (!((TextEdit)component1).Enabled)
                            {
                                // A disabled text edit shows all values joined with ", " rather
                                // than one shared value.
                                SqlGenerator.MergeWithSeparator(ref s, property.GetValue(obj, null).ToString(), ", ");
                                val = s;
                                break;
                            }
                            // The first value is kept, and any later value that differs turns it
                            // into "?" for good: values "A", "A", "B" give "?".
                            s = property.GetValue(obj, null).ToString();
                            if (val == null)
                                val = s;
                            else if (val.ToString() != s)
                                val = "?";
                            break;
                        case "CheckEdit":
                            // SetCheckstateMode turns the check box Indeterminate once both true
                            // and false have been seen.
                            val_checkBox = SetCheckstateMode(val_checkBox, ((bool)property.GetValue(obj, null)) ? CheckState.Checked : CheckState.Unchecked);
                            break;
                        case "ComboBoxEdit":
                            
                            //session type 
                            if (property.PropertyType == typeof(bool))
                                val_ComboBox = Convert.ToInt32((bool)property.GetValue(obj, null));
                            if (property.PropertyType == typeof(Int32))
                                val_ComboBox = Convert.ToInt32(property.GetValue(obj, null));
                            if (property.PropertyType.IsEnum)
                                val_ComboBox = (int)property.GetValue(obj, null);
                            // Differing combo values collapse to -1, which the final step turns
                            // into index 0 with the combo disabled.
                            if (val_AllowedSessionsCombo == null)
                                val_AllowedSessionsCombo = val_ComboBox;
                            else if ((int)val_AllowedSessionsCombo != val_ComboBox)
                                val_AllowedSessionsCombo = -1;
                            break;
                    }


                }
                else if (property.PropertyType == typeof(Int32))
                {
                    //init session timeout
                    int temp = (int)property.GetValue(obj, null);
                    // A negative timeout counts as unchecked and a value of 0 or more as checked.
                    val_checkBox = SetCheckstateMode(val_checkBox, temp < 0 ? CheckState.Unchecked : CheckState.Checked);

                    if (temp >= 0)
                    {
                        // Worked cases: 30 and 30 give Checked with text "30"; 30 and 45 give
                        // Checked with -1, shown as "?"; 30 and -2 give Indeterminate with -1;
                        // only negative values give Unchecked with empty text.
                        if (val == null && (CheckState)val_checkBox != CheckState.Indeterminate)
                            val = temp;

                        else if ((CheckState)val_checkBox == CheckState.Indeterminate || ((CheckState)val_checkBox == CheckState.Checked && (int)val != temp))
                            val = -1;

                    }
                    else if ((CheckState)val_checkBox == CheckState.Indeterminate)
                        val = -1;
                }
            }

            // With a second control, only an Int32 property is written, and the property checked
            // is the one from the last object in the list.
            if (component2 == null)
            {
                switch (component1.GetType().Name)
                {
                    case "TextEdit":
                        ((TextEdit)component1).Text = val.ToString();
                        break;
                    case "CheckEdit":
                        ((CheckEdit)component1).CheckState = (CheckState)val_checkBox;
                        break;
                    // A -1 merge result disables the combo, which ApplyComponent later reads as
                    // "leave every object's value alone".
                    case "ComboBoxEdit":
                        
                        //init session type for session timeout
                        if ((int)val_AllowedSessionsCombo != -1)
                            ((ComboBoxEdit)component1).SelectedIndex = (int)val_AllowedSessionsCombo;
                        else
                        {
                            ((ComboBoxEdit)component1).SelectedIndex = 0;
                            ((ComboBoxEdit)component1).Enabled = false;
                        }
                        break;
                }
            }
            else
                if (property.PropertyType.FullName.Equals(typeof(Int32).FullName))
                {
                    //init session timeout for textEdit
                    ((CheckEdit)component1).CheckState = (CheckState)val_checkBox;

                    ((TextEdit)component2).Text = val == null ? string.Empty : ((int)val == -1 ? "?" : val.ToString());
                }
        }


        /// <summary>
        /// Same as the four-argument form with no second control.
        /// </summary>
        public void ApplyComponent(IList propertyObjectList, object component1, string propertyName)
        {
            ApplyComponent(propertyObjectList, component1, null, propertyName);
        }

        /// <summary>
        /// Setting value from <paramref name="component1"/> and <paramref name="component2"/> to <paramref name="propertyObjectList"/>
        /// </summary>
        /// <param name="propertyObjectList">list of objects for processing</param>
        /// <param name="component1">Checkbox - when <paramref name="component2"/>, TextEdit - when <paramref name="component2"/> == null, ComboBox - if <paramref name="component2"/> == null</param>
        /// <param name="component2">TextEdit - when <paramref name="component1"/> is CheckEdit, empty - when <paramref name="component2"/> == null</param>
        /// <param name="propertyName">Public property name of <paramref name="propertyObjectList"/> Items for processing</param>
        public void ApplyComponent(IList propertyObjectList, object component1, object component2, string propertyName)
        {
            PropertyInfo property = null;
            int param;
            // Every object in the list gets the same value; controls that show a mixed-value
            // marker write nothing.
            foreach (object obj in propertyObjectList)
            {
                property = obj.GetType().GetProperty(propertyName);
                if (component2 == null)
                {
                    switch (component1.GetType().Name)
                    {
                        case "TextEdit":
                            // "?" marks differing values from InitComponent, so each object keeps
                            // what it had.
                            if (((TextEdit)component1).Text.Equals("?"))
                                break;
                            if (property.PropertyType == typeof(int))
                            {
                                property.SetValue(obj, Convert.ToInt32(((TextEdit)component1).Text), null);
                                break;
                            }
                            property.SetValue(obj, ((TextEdit)component1).Text, null);
                            break;
                        case "CheckEdit":
                            // Indeterminate marks differing values, so nothing is written.
                            if (((CheckEdit)component1).CheckState == CheckState.Indeterminate)
                                break;
                            property.SetValue(obj, ((CheckEdit)component1).Checked, null);
                            break;
                        case "ComboBoxEdit":
                            //setting session type
                            // A disabled combo marks differing values, so none of them is written.
                            if (!((ComboBoxEdit)component1).Enabled)
                                break;
                            // Index 0 becomes false and any other index, including -1, becomes
                            // true.
                            if (property.PropertyType == typeof(bool))
                                property.SetValue(obj, Convert.ToBoolean(((ComboBoxEdit)component1).SelectedIndex), null);
                            if (property.PropertyType == typeof(int))
                                property.SetValue(obj, ((ComboBoxEdit)component1).SelectedIndex, null);
                            if (property.PropertyType.IsEnum)
                                property.SetValue(obj, ((ComboBoxEdit)component1).SelectedIndex, null);
                            break;
                    }



                }
                else
                {
                    switch (component1.GetType().Name)
                    {
                        case "CheckEdit":
                            // Unchecked, or checked with empty text, stores -2; checked with a
                            // number stores it; checked with "?" or Indeterminate leaves each
                            // object's value unchanged.
                            if (property.PropertyType == typeof(int))
                                if (((CheckEdit)component1).CheckState == CheckState.Unchecked || (((CheckEdit)component1).CheckState == CheckState.Checked && string.IsNullOrEmpty(((TextEdit)component2).Text)))
                                    property.SetValue(obj, -2, null);
                                else if (((CheckEdit)component1).CheckState == CheckState.Checked && !((TextEdit)component2).Text.Equals("?"))
                                    property.SetValue(obj, Convert.ToInt32(((TextEdit)component2).Text), null);
                            break;
                        case "ComboBoxEdit":
                            // Reverse of ChangeSelectedIndex: index 0 stores -2 and index 1 stores
                            // -1.
                            if (property.PropertyType == typeof(int))
                            {
                                param = 0;
                                if (((ComboBoxEdit)component1).SelectedIndex == 0)
                                    param = -2;
                                else if (((ComboBoxEdit)component1).SelectedIndex == 1)
                                    param = -1;
                                else
                                {
                                    // Any other index, including -1 when nothing is selected,
                                    // parses the text edit, so it must hold an integer.
                                    param = Convert.ToInt32(((TextEdit)component2).Text);
                                }

                                property.SetValue(obj, param, null);
                            }
                            break;
                    }


                }
            }//foreach
        }

        /// <summary>
        /// Merges one object's check state into the running state: the first call takes the state
        /// as it is, Checked meeting Unchecked gives Indeterminate, and once Indeterminate the
        /// state stays so.
        /// </summary>
        private object SetCheckstateMode(object val, System.Windows.Forms.CheckState checkState)
        {
            if (val == null)
                val = checkState;
            else if (((CheckState)val == CheckState.Checked && (int)checkState == 0) || ((int)((CheckState)val) == 0 && checkState == CheckState.Checked))
                val = CheckState.Indeterminate;
            return val;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a white background without auto scaling for the section.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PropertySection
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ContextMenuStrip = null;
            this.Name = "PropertySection";
            this.ResumeLayout(false);
        }
    }
}
