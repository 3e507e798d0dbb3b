/*
 * Base user control for panels tied to a tree list node. It gives subclasses shared font styles,
 * the node's document configuration and a way to open a document form. The node's Tag should hold
 * a DocumentConfigInfo, which GetMainNodeConfig turns into the configuration used by
 * PrepareConfigActions and DisplayDocument. Constructing one also resets the global quick access
 * visibility to its default and turns off popup menu navigation on the global config form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;

namespace ObtaTia.DocumentLibrary.Controls
{
    [ToolboxItem(false)]
    public class NodeControl : XtraUserControl
    {
        protected TreeListNode _TreeViewNode;
        private System.ComponentModel.IContainer components;

        public NodeControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the style controllers whose fonts are
            // set here.
            RefreshFonts();


            BackColor = Color.FromArgb(248, 248, 248);


            if (Global.DefaultQuickAccessVisibility != Global.QuickAccessVisibility)
            {
                Global.QuickAccessVisibility = Global.DefaultQuickAccessVisibility;
            }
            try
            {
                // Any exception from this call is swallowed, so construction still completes.
                Global.ConfigForm.SetPopupMenuNavigation(false);

            }
            catch { }
        }

        public virtual TreeListNode TreeviewNode
        {
            get { return _TreeViewNode; }
            set { _TreeViewNode = value; }
        }

        private void RefreshFonts()
        {
            // Skipped in the designer. At run time all four styles use the default appearance font
            // family at 8.25, 9.75 bold, 14.25 and 12 points.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                styleControllerSmall.Appearance.Font =
                    new Font(AppearanceObject.DefaultFont.FontFamily, 8.25f);
                styleControllerBold.Appearance.Font =
                    new Font(AppearanceObject.DefaultFont.FontFamily, 9.75f, FontStyle.Bold);

                styleControllerTitle.Appearance.Font =
                    new Font(AppearanceObject.DefaultFont.FontFamily, 14.25f);

                styleControllerMedium.Appearance.Font =
                    new Font(AppearanceObject.DefaultFont.FontFamily, 12f);
            }
        }
        public virtual void PrepareActionItems()
        {
        }

        protected void PrepareConfigActions(NavBarGroup navBarGroup)
        {
            var documentConfig = GetMainNodeConfig();

            if (documentConfig == null)
                return;

            documentConfig.PrepareConfigActions(navBarGroup);
        }

        /// <summary>
        /// Returns null when there is no node or its Tag is not a DocumentConfigInfo. On each call
        /// the returned configuration has the node and the info's display name written into it.
        /// </summary>
        public DocumentConfiguration GetMainNodeConfig()
        {
            if (TreeviewNode == null)
                return null;

            var documentConfigInfo = TreeviewNode.Tag as DocumentConfigInfo;
            if (documentConfigInfo != null)
            {
                var documentConfig = documentConfigInfo.GetDocumentConfiguration();
                documentConfig.TreeViewNode = TreeviewNode;
                documentConfig.DisplayName = documentConfigInfo.DisplayName;
                return documentConfig;
            }

            return null;
        }

        public virtual void LoadConfig(XmlNode nodeConfiguration)
        {

        }

        public virtual void SaveConfig(XmlNode nodeConfiguration)
        {

        }

        public virtual void RefreshView()
        {

        }

        public virtual bool SupportRefresh
        {
            get { return false; }
        }
        public virtual void UnInit()
        {

        }

        /// <summary>
        /// The form gets its configuration, MDI parent and DocOnly mode before Show. The document
        /// is loaded after the form appears, from the owner document of the global user config
        /// node. Any exception is reported through Global.DisplayException instead of being thrown
        /// to the caller.
        /// </summary>
        protected internal void DisplayDocument(DocumentConfiguration documentConfig, Form mdiParent)
        {
            try
            {
                DocumentForm thisForm = documentConfig.GetDocumentForm();
                thisForm.DocumentConfig = documentConfig;
                thisForm.MdiParent = mdiParent;
                thisForm.FormViewMode = DocumentForm.ViewMode.DocOnly;
                thisForm.Show();
                thisForm.ShowDocument(Global.UserConfigNode.OwnerDocument);
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the four style controllers, so disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.styleControllerBold = new DevExpress.XtraEditors.StyleController(this.components);
            this.styleControllerSmall = new DevExpress.XtraEditors.StyleController(this.components);
            this.styleControllerTitle = new DevExpress.XtraEditors.StyleController(this.components);
            this.styleControllerMedium = new DevExpress.XtraEditors.StyleController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            this.SuspendLayout();
            // 
            // NodeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NodeControl";
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            this.ResumeLayout(false);

        }
        protected StyleController styleControllerBold;
        protected StyleController styleControllerSmall;
        protected StyleController styleControllerTitle;
        protected StyleController styleControllerMedium;
    }
}
