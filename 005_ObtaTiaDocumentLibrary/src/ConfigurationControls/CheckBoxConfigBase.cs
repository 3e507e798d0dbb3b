/*
 * Provides the check box and label that value rows build on. CheckBox switches between a check box
 * caption and a plain label that share one text, and Grayed disables both. Check changes are
 * reported through TriggerChangeNotification and are also passed straight to OnChanged
 * subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;

namespace ObtaTia.DocumentLibrary.ConfigurationControls
{
    /// <summary>
    /// A setting that is a single check box. Without the check box (CheckBox false) the caption
    /// is a plain label and the setting is always on.
    /// </summary>
    [ToolboxItem(false)]
    public class CheckBoxConfigBase : ConfigurationItem
    {
        protected CheckEdit ItemCheckBox;
        protected LabelControl ItemLabel;
        protected bool m_bCheckBox = true;

        public CheckBoxConfigBase()
        {
            InitializeComponent();
        }

        [DefaultValue(true)]
        public bool CheckBox
        {
            get { return m_bCheckBox; }
            set
            {
                m_bCheckBox = value;
                ItemCheckBox.Visible = value;
                ItemLabel.Visible = !value;
                // Forcing Checked to true raises CheckedChanged when it was false, so hiding the
                // check box also sends a change notification; showing it again leaves it checked.
                if (!value)
                    ItemCheckBox.Checked = true;
            }
        }

        public bool Checked
        {
            get { return ItemCheckBox.Checked; }
            set { ItemCheckBox.Checked = value; }
        }

        [Localizable(true)]
        public string CheckBoxText
        {
            get { return ItemCheckBox.Text; }
            set
            {
                // Both controls get the text so that switching CheckBox keeps the caption.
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
            // Handlers join the CheckEdit's own event, so they receive the CheckEdit as sender,
            // not this item.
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

        private void ItemCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            TriggerChangeNotification();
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
            this.ItemCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ItemCheckBox.Location = new Point(-3, 0);
            this.ItemCheckBox.Name = "ItemCheckBox";
            this.ItemCheckBox.Properties.Caption = "CheckBox";
            this.ItemCheckBox.Size = new Size(339, 19);
            this.ItemCheckBox.TabIndex = 10;
            this.ItemCheckBox.CheckedChanged += new EventHandler(this.ItemCheckBox_CheckedChanged);
            // 
            // ItemLabel
            // 
            this.ItemLabel.Location = new Point(0, 3);
            this.ItemLabel.Name = "ItemLabel";
            this.ItemLabel.Size = new Size(336, 13);
            this.ItemLabel.TabIndex = 11;
            this.ItemLabel.Text = "Label";
            this.ItemLabel.Visible = false;
            // 
            // CheckBoxConfigBase
            // 
            this.Controls.Add(this.ItemCheckBox);
            this.Controls.Add(this.ItemLabel);
            this.Name = "CheckBoxConfigBase";
            this.Size = new Size(336, 21);
            ((ISupportInitialize)(this.ItemCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
