/*
 * A dialog that collects one value in a single text box, with a caption label that subclasses or
 * callers change through ValueName. Each edit re-evaluates the box, so OK is enabled only while
 * the trimmed text is non-empty. ValidateData applies the same test.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObtaTia.DocumentLibrary.Forms
{
    /// <summary>
    /// Dialog asking for one text value; ValueName is the caption of the box. OK needs a value.
    /// </summary>
    public class EditValueFormBase : DialogFormBase
    {
        protected LabelControl labelValueName;
        protected TextEdit textEditValue;

        public EditValueFormBase()
        {
            InitializeComponent();
            // The box starts empty, so OK starts disabled until the first non-blank keystroke.
            simpleButtonOk.Enabled = false;
        }

        public string Value
        {
            get { return textEditValue.Text; }
            set { textEditValue.Text = value; }
        }

        public string ValueName
        {
            get { return labelValueName.Text; }
            set { labelValueName.Text = value; }
        }

        protected override bool ValidateData()
        {
            return !string.IsNullOrWhiteSpace(Value);
        }

        private void textEditValue_TextChanged(object sender, System.EventArgs e)
        {
            simpleButtonOk.Enabled = !string.IsNullOrWhiteSpace(Value);
        }

        private void InitializeComponent()
        {
            this.labelValueName = new LabelControl();
            this.textEditValue = new TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelValueName
            // 
            this.labelValueName.Location = new Point(12, 15);
            this.labelValueName.Name = "labelValueName";
            this.labelValueName.Size = new Size(370, 13);
            this.labelValueName.TabIndex = 0;
            this.labelValueName.Text = "Name";
            // 
            // textEditValue
            // 
            this.textEditValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textEditValue.Location = new Point(12, 34);
            this.textEditValue.Name = "textEditValue";
            this.textEditValue.Size = new Size(370, 20);
            this.textEditValue.TabIndex = 1;
            this.textEditValue.TextChanged += new System.EventHandler(this.textEditValue_TextChanged);
            // 
            // EditValueFormBase
            // 
            this.ClientSize = new Size(394, 100);
            this.Controls.Add(this.labelValueName);
            this.Controls.Add(this.textEditValue);
            this.Name = "EditValueFormBase";
            ((System.ComponentModel.ISupportInitialize)(this.textEditValue.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
