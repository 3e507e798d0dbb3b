/*
 * Lets the user pick an item type with a radio group and type its name, or pick a computer from a
 * browse dialog. The radio index doubles as the type number that SelectedItem switches on to build
 * a computer, domain or OU item. The SelectedItem setter copies ItemType back into that index.
 * Both the text box and the radio group feed UpdateButtons, which ties OK to a non-blank name and
 * Browse to the computer type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NativeLibrary;

namespace ObtaTia.DocumentLibrary.Forms
{
    /// <summary>
    /// Dialog naming one network item: a computer (address), a domain (NetBIOS name) or an
    /// organizational unit (distinguished name). NameType is the item type, which is also the
    /// image index of the item in the lists (computer 0, domain 1, OU 2).
    /// </summary>
    public class NameForm : DialogFormBase
    {
        private RadioGroup radioGroupType;
        private LabelControl labelName;
        private TextEdit textEditName;
        private SimpleButton simpleButtonBrowse;

        public NameForm()
        {
            InitializeComponent();
            // Selects Computer before UpdateButtons so that Browse starts enabled.
            radioGroupType.SelectedIndex = 0;
            UpdateButtons();
        }

        /// <summary>
        /// The item named in the dialog; setting it fills the dialog.
        /// </summary>
        public NetworkItem SelectedItem
        {
            get
            {
                string name = textEditName.Text.Trim();
                // Example: type 2 with the text " x " builds an OU item from "x". Any type other
                // than 1 or 2 yields a computer.
                switch (NameType)
                {
                    case 1:
                        return new NetDomainItem(name, null);
                    case 2:
                        return new NetOuItem(null, name);
                    default:
                        return new NetComputerItem(name);
                }
            }
            set
            {
                if (value == null)
                    return;

                // Setting the index and the text fires both change handlers, so the buttons
                // follow. An OU shows its DistinguishName, and other items show their ToString.
                radioGroupType.SelectedIndex = value.ItemType;
                NetOuItem ouItem = value as NetOuItem;
                textEditName.Text = ouItem != null ? ouItem.DistinguishName : value.ToString();
            }
        }

        /// <summary>
        /// The item type chosen in the dialog.
        /// </summary>
        public int NameType
        {
            // No selection (-1) reads as 0, a computer.
            get { return radioGroupType.SelectedIndex < 0 ? 0 : radioGroupType.SelectedIndex; }
        }

        protected override bool ValidateData()
        {
            return !string.IsNullOrWhiteSpace(textEditName.Text);
        }

        private void UpdateButtons()
        {
            simpleButtonOk.Enabled = !string.IsNullOrWhiteSpace(textEditName.Text);
            // Only computers can be picked from the network.
            simpleButtonBrowse.Enabled = NameType == 0;
        }

        private void textEditName_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void radioGroupType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void simpleButtonBrowse_Click(object sender, EventArgs e)
        {
            using (ComputerBrowseForm browseForm = new ComputerBrowseForm())
            {
                // Only the first selected computer is used; cancelling or an empty selection
                // leaves the text unchanged.
                if (browseForm.ShowDialog(this) == DialogResult.OK && browseForm.SelectedComputers.Count > 0)
                    textEditName.Text = browseForm.SelectedComputers[0].ToString();
            }
        }

        private void InitializeComponent()
        {
            this.radioGroupType = new RadioGroup();
            this.labelName = new LabelControl();
            this.textEditName = new TextEdit();
            this.simpleButtonBrowse = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // radioGroupType
            // 
            this.radioGroupType.Location = new Point(12, 12);
            this.radioGroupType.Name = "radioGroupType";
            this.radioGroupType.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(0, "Computer"),
                new RadioGroupItem(1, "Domain"),
                new RadioGroupItem(2, "Organizational unit")});
            this.radioGroupType.Size = new Size(370, 30);
            this.radioGroupType.TabIndex = 0;
            this.radioGroupType.SelectedIndexChanged += new EventHandler(this.radioGroupType_SelectedIndexChanged);
            // 
            // labelName
            // 
            this.labelName.Location = new Point(12, 55);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(370, 13);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name";
            // 
            // textEditName
            // 
            this.textEditName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textEditName.Location = new Point(12, 74);
            this.textEditName.Name = "textEditName";
            this.textEditName.Size = new Size(289, 20);
            this.textEditName.TabIndex = 2;
            this.textEditName.TextChanged += new EventHandler(this.textEditName_TextChanged);
            // 
            // simpleButtonBrowse
            // 
            this.simpleButtonBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.simpleButtonBrowse.Location = new Point(307, 72);
            this.simpleButtonBrowse.Name = "simpleButtonBrowse";
            this.simpleButtonBrowse.Size = new Size(75, 23);
            this.simpleButtonBrowse.TabIndex = 3;
            this.simpleButtonBrowse.Text = "...";
            this.simpleButtonBrowse.Click += new EventHandler(this.simpleButtonBrowse_Click);
            // 
            // NameForm
            // 
            this.ClientSize = new Size(394, 140);
            this.Controls.Add(this.radioGroupType);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textEditName);
            this.Controls.Add(this.simpleButtonBrowse);
            this.Name = "NameForm";
            this.Text = "Name";
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
