using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObtaTia.DocumentLibrary.ConfigurationControls
{
    /// <summary>
    /// A setting made of a check box (enabling it) and a value editor that derived items place
    /// from ComboBoxPosition on. Without the check box (CheckBox false) the caption is a plain
    /// label and the value is always enabled.
    /// </summary>
    [ToolboxItem(false)]
    public class CheckBoxValueBase : ConfigurationItem
    {
        protected CheckEdit ItemCheckBox;
        protected LabelControl ItemLabel;
        protected bool m_bCheckBox = true;
        protected bool m_ComboBox = true;
        private int m_ComboBoxPosition = 118;
        private string m_ValueTip;

        public CheckBoxValueBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whether the setting has a check box; without one it is always checked.
        /// </summary>
        [DefaultValue(true)]
        public bool CheckBox
        {
            get { return m_bCheckBox; }
            set
            {
                m_bCheckBox = value;
                ItemCheckBox.Visible = value;
                ItemLabel.Visible = !value;
                if (!value)
                    ItemCheckBox.Checked = true;
            }
        }

        public bool Checked
        {
            get { return ItemCheckBox.Checked; }
            set { ItemCheckBox.Checked = value; }
        }

        /// <summary>
        /// The caption, shown by the check box or by the label.
        /// </summary>
        [Localizable(true)]
        public string CheckBoxText
        {
            get { return ItemCheckBox.Text; }
            set
            {
                ItemCheckBox.Text = value;
                ItemLabel.Text = value;
            }
        }

        [Localizable(true)]
        public string CheckTip
        {
            get { return ItemCheckBox.ToolTip; }
            set { ItemCheckBox.ToolTip = value; }
        }

        /// <summary>
        /// Values are stored as "id:text" and read back through their id.
        /// </summary>
        [DefaultValue(false)]
        public bool UseInternalValue { get; set; }

        /// <summary>
        /// Whether the value is picked from a list.
        /// </summary>
        public virtual bool ComboBox
        {
            get { return m_ComboBox; }
            set { m_ComboBox = value; }
        }

        /// <summary>
        /// Left of the value editor.
        /// </summary>
        public virtual int ComboBoxPosition
        {
            get { return m_ComboBoxPosition; }
            set { m_ComboBoxPosition = value; }
        }

        [Localizable(true)]
        public virtual string ValueTip
        {
            get { return m_ValueTip; }
            set { m_ValueTip = value; }
        }

        /// <summary>
        /// The value as it is saved in a document configuration.
        /// </summary>
        [Browsable(false)]
        public virtual object SelectedValue
        {
            get { return null; }
        }

        public override string ParentDisplayName
        {
            get { return base.ParentDisplayName; }
            set
            {
                base.ParentDisplayName = value;
                ItemCheckBox.ToolTipTitle = value;
            }
        }

        public override event EventHandler OnChanged
        {
            add { ItemCheckBox.CheckedChanged += value; }
            remove { ItemCheckBox.CheckedChanged -= value; }
        }

        public override bool Grayed
        {
            get { return base.Grayed; }
            set
            {
                ItemCheckBox.Enabled = !value;
                ItemLabel.Enabled = !value;
                base.Grayed = value;
            }
        }

        private void InitializeComponent()
        {
            this.ItemCheckBox = new CheckEdit();
            this.ItemLabel = new LabelControl();
            ((ISupportInitialize)(this.ItemCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ItemCheckBox
            // 
            this.ItemCheckBox.Location = new Point(-3, 0);
            this.ItemCheckBox.Name = "ItemCheckBox";
            this.ItemCheckBox.Properties.Caption = "CheckBox";
            this.ItemCheckBox.Size = new Size(116, 19);
            this.ItemCheckBox.TabIndex = 10;
            // 
            // ItemLabel
            // 
            this.ItemLabel.Location = new Point(0, 3);
            this.ItemLabel.Name = "ItemLabel";
            this.ItemLabel.Size = new Size(110, 13);
            this.ItemLabel.TabIndex = 11;
            this.ItemLabel.Text = "Label";
            this.ItemLabel.Visible = false;
            // 
            // CheckBoxValueBase
            // 
            this.Controls.Add(this.ItemCheckBox);
            this.Controls.Add(this.ItemLabel);
            this.Name = "CheckBoxValueBase";
            this.Size = new Size(336, 21);
            ((ISupportInitialize)(this.ItemCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
