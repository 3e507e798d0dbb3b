/*
 * Keeps one check box's checked state in two kinds of storage: an XML report-configuration node
 * and a DocumentConfiguration property keyed by the control's Name. The XML pair stores the state
 * as node text and uses base-class helpers to find or create the node. The DocumentConfiguration
 * pair stores it as a boxed bool. The check box and label are inherited, and InitializeComponent
 * only sets their position and text alignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using System.Xml;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.ConfigurationItems
{
    [ToolboxItem(true)]
    public class CheckBoxConfig : DocumentLibrary.ConfigurationControls.CheckBoxConfigBase
    {

        #region construction
        /// <summary>
        /// construct
        /// </summary>
        public CheckBoxConfig()
        {

            InitializeComponent();
        }

        #endregion

        #region XML Configuration load/save for child configuration controls

        public override void LoadConfig(XmlNode xmlRptCfg)
        {


            if (xmlRptCfg == null)
                return;

            // A null result means nothing was saved for this control, so the check box keeps its
            // current state.
            XmlNode xmlMe = GetMyNode(xmlRptCfg);

            if (xmlMe != null)
            {
                // Saved text is "True" or "False", which Convert.ToBoolean reads back
                // case-insensitively; any other text throws FormatException.
                this.ItemCheckBox.Checked = Convert.ToBoolean(xmlMe.InnerText);

            }
        }

        public override void SaveConfig(System.Xml.XmlNode xmlRptCfg)
        {

            if (xmlRptCfg == null)
                return;

            XmlNode xmlChked = GetCreateMyNode(xmlRptCfg);

            // bool.ToString writes "True" or "False", the exact form LoadConfig parses back.
            xmlChked.InnerText = this.ItemCheckBox.Checked.ToString();

        }
        #endregion

        #region New document configuration load/save base

        public override void LoadConfig(DocumentConfiguration configuration)
        {
            // The cast throws if the property is missing (null) or holds anything other than a
            // bool.
            ItemCheckBox.Checked = (bool) configuration.GetPropertyValue(this.Name);
        }

        public override void SaveConfig(DocumentConfiguration configuration)
        {
            // Keyed by Name, so two controls with the same Name would overwrite each other's
            // value.
            configuration.SetPropertyValue(this.Name,ItemCheckBox.Checked);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ItemCheckBox
            // 
            this.ItemCheckBox.Location = new System.Drawing.Point(-3, 0);
            // 
            // ItemCheckBox.Properties
            // 
            this.ItemCheckBox.Properties.Appearance.Options.UseTextOptions = true;
            this.ItemCheckBox.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ItemCheckBox.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.ItemCheckBox.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // 
            // ItemLabel
            // 
            this.ItemLabel.Location = new System.Drawing.Point(0, 3);
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CheckBoxConfig";
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
