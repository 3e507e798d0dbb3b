/*
 * Adds a header to node controls. Whenever TreeviewNode is set, the node's Name and Path are
 * written to labels, with ampersands doubled, and the upper-cased name goes to the header control.
 * UpdateNodePath rebuilds a child's Path from its parent's.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary.Properties;

namespace ObtaTia.DocumentLibrary.Controls
{
    [ToolboxItem(false)]
    public class NodeControlBase : NodeControl
    {
        private IContainer components;
        protected DevExpress.XtraEditors.LabelControl labelControlPath;
        protected DevExpress.XtraEditors.LabelControl labelControlName;
        protected HeaderControl headerControl;

        public NodeControlBase()
        {
            InitializeComponent();
        }

        protected static string GetDisplayText(string name)
        {
            // Doubling makes a label show a literal ampersand instead of a mnemonic, e.g. "R&D"
            // becomes "R&&D"; null stays null.
            return name == null ? null : name.Replace("&", "&&");
        }

        public void HeaderRefresh()
        {
            if (_TreeViewNode == null) return;
            // A trailing space is appended, and the header receives the text upper-cased.
            labelControlName.Text = GetDisplayText((string)_TreeViewNode.GetValue("Name")) + " ";
            labelControlPath.Text = GetDisplayText((string)_TreeViewNode.GetValue("Path"));
            headerControl.LabelControlName = labelControlName.Text.ToUpper();
        }

        public override TreeListNode TreeviewNode
        {
            get { return base.TreeviewNode; }
            set
            {
                base.TreeviewNode = value;
                HeaderRefresh();
            }
        }

        /// <summary>
        /// With parent Path "/Docs" and Name "Report" this sets "/Docs/Report". Only this node is
        /// updated, and ParentNode must not be null.
        /// </summary>
        protected static void UpdateNodePath(TreeListNode childNode)
        {
            var regPath = string.Format("{0}/{1}",
                                        childNode.ParentNode.GetValue("Path"),
                                        childNode.GetValue("Name"));
            childNode.SetValue("Path", regPath);
        }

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
            this.labelControlPath = new DevExpress.XtraEditors.LabelControl();
            this.labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.headerControl = new HeaderControl();
            ((ISupportInitialize)(this.styleControllerBold)).BeginInit();
            ((ISupportInitialize)(this.styleControllerSmall)).BeginInit();
            ((ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlPath
            // 
            this.labelControlPath.Location = new Point(2, 8);
            this.labelControlPath.Name = "labelControlPath";
            this.labelControlPath.Size = new Size(22, 13);
            this.labelControlPath.TabIndex = 5;
            this.labelControlPath.Text = "Path";
            this.labelControlPath.Visible = false;
            // 
            // labelControlName
            // 
            this.labelControlName.Appearance.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelControlName.Location = new Point(43, 3);
            this.labelControlName.Name = "labelControlName";
            this.labelControlName.Size = new Size(54, 24);
            this.labelControlName.TabIndex = 4;
            this.labelControlName.Text = "Name";
            this.labelControlName.Visible = false;
            // 
            // headerControl
            // 
            this.headerControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.headerControl.Appearance.BackColor = Color.Transparent;
            this.headerControl.Appearance.Options.UseBackColor = true;
            this.headerControl.ImagePicture = null;
            this.headerControl.LabelControlName = "LABELCONTROLNAME";
            this.headerControl.LabelServerName = "LABELSERVERNAME";
            this.headerControl.LabelServerNameVisible = false;
            this.headerControl.LabelTotalCount = "All | 0 total";
            this.headerControl.LabelTotalCountVisible = false;
            this.headerControl.Location = new Point(15, 15);
            this.headerControl.Name = "headerControl";
            this.headerControl.Size = new Size(655, 20);
            this.headerControl.TabIndex = 6;
            // 
            // NodeControlBase
            // 
            this.Appearance.BackColor = Color.FromArgb(248, 248, 248);
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.headerControl);
            this.Controls.Add(this.labelControlPath);
            this.Controls.Add(this.labelControlName);
            this.Name = "NodeControlBase";
            this.Size = new Size(803, 39);
            ((ISupportInitialize)(this.styleControllerBold)).EndInit();
            ((ISupportInitialize)(this.styleControllerSmall)).EndInit();
            ((ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((ISupportInitialize)(this.styleControllerMedium)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
