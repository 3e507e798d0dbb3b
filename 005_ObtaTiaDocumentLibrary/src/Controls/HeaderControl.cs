/*
 * Lays out a one-line header: a 20-pixel picture shown only when an image is set, the name label
 * after it, the server name label after the name, and a right-aligned count that stays at the
 * right edge. Setting the picture, name or server text re-runs ArrangeLabels, so positions follow
 * the new widths of the horizontally auto-sized labels. Switching visibility of the server name or
 * the count moves nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace ObtaTia.DocumentLibrary.Controls
{
    /// <summary>
    /// Title strip of the node panels: an optional picture, the node name, an optional server
    /// name after it, and an optional item count on the right.
    /// </summary>
    [ToolboxItem(false)]
    public class HeaderControl : XtraUserControl
    {
        private PictureEdit pictureEditImage;
        private LabelControl labelControlName;
        private LabelControl labelServerName;
        private LabelControl labelTotalCount;

        public HeaderControl()
        {
            InitializeComponent();
        }

        public Image ImagePicture
        {
            get { return pictureEditImage.Image; }
            set
            {
                pictureEditImage.Image = value;
                pictureEditImage.Visible = value != null;
                ArrangeLabels();
            }
        }

        public string LabelControlName
        {
            get { return labelControlName.Text; }
            set
            {
                labelControlName.Text = value;
                ArrangeLabels();
            }
        }

        public string LabelServerName
        {
            get { return labelServerName.Text; }
            set
            {
                labelServerName.Text = value;
                ArrangeLabels();
            }
        }

        [DefaultValue(false)]
        public bool LabelServerNameVisible
        {
            get { return labelServerName.Visible; }
            set { labelServerName.Visible = value; }
        }

        public string LabelTotalCount
        {
            get { return labelTotalCount.Text; }
            set { labelTotalCount.Text = value; }
        }

        [DefaultValue(false)]
        public bool LabelTotalCountVisible
        {
            get { return labelTotalCount.Visible; }
            set { labelTotalCount.Visible = value; }
        }

        /// <summary>
        /// The count may hold HTML formatting tags.
        /// </summary>
        [DefaultValue(false)]
        public bool LabelTotalCountAllowHtml
        {
            get { return labelTotalCount.AllowHtmlString; }
            set { labelTotalCount.AllowHtmlString = value; }
        }

        /// <summary>
        /// The name follows the picture, and the server name follows the name.
        /// </summary>
        private void ArrangeLabels()
        {
            // Example: with the picture shown, the name starts at 20 + 6 = 26; a name 60 pixels
            // wide ends at 86, so the server name starts at 94. Without a picture the name starts
            // at 0.
            int left = pictureEditImage.Visible ? pictureEditImage.Right + 6 : 0;
            labelControlName.Left = left;
            labelServerName.Left = labelControlName.Right + 8;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (labelTotalCount != null)
                labelTotalCount.Left = Math.Max(0, Width - labelTotalCount.Width);
        }

        private void InitializeComponent()
        {
            this.pictureEditImage = new PictureEdit();
            this.labelControlName = new LabelControl();
            this.labelServerName = new LabelControl();
            this.labelTotalCount = new LabelControl();
            ((ISupportInitialize)(this.pictureEditImage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureEditImage
            // 
            this.pictureEditImage.Location = new Point(0, 0);
            this.pictureEditImage.Name = "pictureEditImage";
            this.pictureEditImage.Properties.ShowMenu = false;
            this.pictureEditImage.Size = new Size(20, 20);
            this.pictureEditImage.TabIndex = 0;
            this.pictureEditImage.Visible = false;
            // 
            // labelControlName
            // 
            this.labelControlName.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControlName.Location = new Point(0, 2);
            this.labelControlName.Name = "labelControlName";
            this.labelControlName.Size = new Size(100, 16);
            this.labelControlName.TabIndex = 1;
            this.labelControlName.Text = "NAME";
            // 
            // labelServerName
            // 
            this.labelServerName.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelServerName.Location = new Point(108, 2);
            this.labelServerName.Name = "labelServerName";
            this.labelServerName.Size = new Size(100, 16);
            this.labelServerName.TabIndex = 2;
            this.labelServerName.Text = "SERVER";
            this.labelServerName.Visible = false;
            // 
            // labelTotalCount
            // 
            this.labelTotalCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelTotalCount.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.labelTotalCount.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelTotalCount.Location = new Point(455, 2);
            this.labelTotalCount.Name = "labelTotalCount";
            this.labelTotalCount.Size = new Size(200, 16);
            this.labelTotalCount.TabIndex = 3;
            this.labelTotalCount.Text = "0";
            this.labelTotalCount.Visible = false;
            // 
            // HeaderControl
            // 
            this.Controls.Add(this.pictureEditImage);
            this.Controls.Add(this.labelControlName);
            this.Controls.Add(this.labelServerName);
            this.Controls.Add(this.labelTotalCount);
            this.Name = "HeaderControl";
            this.Size = new Size(655, 20);
            ((ISupportInitialize)(this.pictureEditImage.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
