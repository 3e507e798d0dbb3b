/*
 * Configures up to three optional output files for a generated document, each a checkable text
 * field paired with a Browse button. Checking a field enables its button. Clicking the button
 * opens one shared save dialog, prefilled from the field or from the document title, and writes
 * the chosen path back into that field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using System.Runtime.CompilerServices;

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    using System.Runtime.CompilerServices;

    using ObtaTia.DocumentLibrary;
    using ObtaTia.Support;

    [ToolboxItem(false)]
    // ReSharper disable once RedundantNameQualifier
    public class DocumentGenerationSection : ObtaTia.DocumentLibrary.ConfigurationControls.ConfigurationSection
    {
        /// <summary>
        /// Holds the constructor's title, which BrowseSaveLocation uses as the default file name
        /// while a field is empty.
        /// </summary>
        private string _documentTitle;
        private IContainer components;
        private CheckValueConfig fileToGenerateDocument1;
        private CheckValueConfig fileToGenerateDocument2;
        private CheckValueConfig fileToGenerateDocument3;
        private SimpleButton simpleButtonBrowse1;
        private SimpleButton simpleButtonBrowse2;
        private SimpleButton simpleButtonBrowse3;
        /// <summary>
        /// All three Browse buttons share this one dialog. Its FileName is reassigned on every use,
        /// so a path picked for one field never carries over to another.
        /// </summary>
        private SaveFileDialog saveFileDialogDoc;

        // ReSharper disable once InconsistentNaming
        [MethodImpl(MethodImplOptions.NoInlining)]

        public DocumentGenerationSection(string documentTitle)
        {
            Support.DetectLicense.CheckLicense();

            this.InitializeComponent();

            this._documentTitle = documentTitle;
        }
        #region Private method
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void FileToGenerateDocument_OnChanged(object _, EventArgs argin)
        {
            // Each button follows its own checkbox, so a path can only be browsed for an entry
            // that is checked.
            this.simpleButtonBrowse1.Enabled = this.fileToGenerateDocument1.Checked;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fileToGenerateDocument2_OnChanged(object _, EventArgs argin)
        {
            this.simpleButtonBrowse2.Enabled = this.fileToGenerateDocument2.Checked;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fileToGenerateDocument3_OnChanged(object _, EventArgs argin)
        {
            this.simpleButtonBrowse3.Enabled = this.fileToGenerateDocument3.Checked;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void simpleButtonBrowse1_Click(object sender, EventArgs argin)
        {
            this.BrowseSaveLocation(this.fileToGenerateDocument1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BrowseSaveLocation(CheckValueConfig fileLocationVariable ) {
            // An empty field falls back to the title with every '/' replaced by '_', because '/'
            // cannot appear in a Windows file name; for example "Q1/Sales" becomes "Q1_Sales".
            if (string.IsNullOrEmpty(fileLocationVariable.TextValue)) {
                this.saveFileDialogDoc.FileName = this._documentTitle.Replace('/', '_');
            } else {
                this.saveFileDialogDoc.FileName = fileLocationVariable.TextValue;
            }
            // Only an OK result writes back; cancelling leaves the field's text unchanged.
            if (this.saveFileDialogDoc.ShowDialog() == DialogResult.OK) {
                fileLocationVariable.TextValue = this.saveFileDialogDoc.FileName;  
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void simpleButtonBrowse2_Click(object sender, EventArgs argin)
        {
            this.BrowseSaveLocation(this.fileToGenerateDocument2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void simpleButtonBrowse3_Click(object sender, EventArgs argin)
        {
            this.BrowseSaveLocation(this.fileToGenerateDocument3);
        }
        #endregion
        #region Protected method

      [MethodImpl(MethodImplOptions.NoInlining)]  protected override void Dispose(bool disposing )
          {
          // The components container is disposed only during an explicit Dispose and only if it
          // exists, while base.Dispose runs in both cases.
          if ((disposing) && (this.components != null)) {
            this.components.Dispose();

          }

          base.Dispose(disposing);
        }

        #endregion

        #region Component designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentGenerationSection));
            this.fileToGenerateDocument1 = new CheckValueConfig();
            this.fileToGenerateDocument2 = new CheckValueConfig();
            this.fileToGenerateDocument3 = new CheckValueConfig();
            this.simpleButtonBrowse1 = new SimpleButton();
            this.simpleButtonBrowse2 = new SimpleButton();
            this.simpleButtonBrowse3 = new SimpleButton();
            this.saveFileDialogDoc = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            this.SuspendLayout();
            // 
            // FileToGenerate1
            // 
            resources.ApplyResources(this.fileToGenerateDocument1, "FileToGenerate1");
            this.fileToGenerateDocument1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("FileToGenerate1.Appearance.BackColor")));
            this.fileToGenerateDocument1.Appearance.Options.UseBackColor = true;
            this.fileToGenerateDocument1.BrowseButton = false;
            this.fileToGenerateDocument1.CheckBox = true;
            this.fileToGenerateDocument1.Checked = false;
            this.fileToGenerateDocument1.ComboBox = true;
            this.fileToGenerateDocument1.MaximumSize = new System.Drawing.Size(900, 200);
            this.fileToGenerateDocument1.MultiLine = false;
            this.fileToGenerateDocument1.Name = "FileToGenerate1";
            this.fileToGenerateDocument1.ParentDisplayName = null;
            this.fileToGenerateDocument1.ReceiveNotifications = false;
            this.fileToGenerateDocument1.SendNotifications = false;
            this.fileToGenerateDocument1.TextValue = "";
            this.fileToGenerateDocument1.UseInternalValue = false;
            this.fileToGenerateDocument1.ValueType = System.TypeCode.String;
            this.fileToGenerateDocument1.OnChanged += new System.EventHandler(this.FileToGenerateDocument_OnChanged);
            // 
            // FileToGenerate2
            // 
            resources.ApplyResources(this.fileToGenerateDocument2, "FileToGenerate2");
            this.fileToGenerateDocument2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("FileToGenerate2.Appearance.BackColor")));
            this.fileToGenerateDocument2.Appearance.Options.UseBackColor = true;
            this.fileToGenerateDocument2.BrowseButton = false;
            this.fileToGenerateDocument2.CheckBox = true;
            this.fileToGenerateDocument2.Checked = false;
            this.fileToGenerateDocument2.ComboBox = true;
            this.fileToGenerateDocument2.MaximumSize = new System.Drawing.Size(900, 200);
            this.fileToGenerateDocument2.MultiLine = false;
            this.fileToGenerateDocument2.Name = "FileToGenerate2";
            this.fileToGenerateDocument2.ParentDisplayName = null;
            this.fileToGenerateDocument2.ReceiveNotifications = false;
            this.fileToGenerateDocument2.SendNotifications = false;
            this.fileToGenerateDocument2.TextValue = "";
            this.fileToGenerateDocument2.UseInternalValue = false;
            this.fileToGenerateDocument2.ValueType = System.TypeCode.String;
            this.fileToGenerateDocument2.OnChanged += new System.EventHandler(this.fileToGenerateDocument2_OnChanged);
            // 
            // FileToGenerate3
            // 
            resources.ApplyResources(this.fileToGenerateDocument3, "FileToGenerate3");
            this.fileToGenerateDocument3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("FileToGenerate3.Appearance.BackColor")));
            this.fileToGenerateDocument3.Appearance.Options.UseBackColor = true;
            this.fileToGenerateDocument3.BrowseButton = false;
            this.fileToGenerateDocument3.CheckBox = true;
            this.fileToGenerateDocument3.Checked = false;
            this.fileToGenerateDocument3.ComboBox = true;
            this.fileToGenerateDocument3.MaximumSize = new System.Drawing.Size(900, 200);
            this.fileToGenerateDocument3.MultiLine = false;
            this.fileToGenerateDocument3.Name = "FileToGenerate3";
            this.fileToGenerateDocument3.ParentDisplayName = null;
            this.fileToGenerateDocument3.ReceiveNotifications = false;
            this.fileToGenerateDocument3.SendNotifications = false;
            this.fileToGenerateDocument3.TextValue = "";
            this.fileToGenerateDocument3.UseInternalValue = false;
            this.fileToGenerateDocument3.ValueType = System.TypeCode.String;
            this.fileToGenerateDocument3.OnChanged += new System.EventHandler(this.fileToGenerateDocument3_OnChanged);
            // 
            // simpleButtonBrowse1
            // 
            resources.ApplyResources(this.simpleButtonBrowse1, "simpleButtonBrowse1");
            this.simpleButtonBrowse1.Name = "simpleButtonBrowse1";
            this.simpleButtonBrowse1.Click += new System.EventHandler(this.simpleButtonBrowse1_Click);
            // 
            // simpleButtonBrowse2
            // 
            resources.ApplyResources(this.simpleButtonBrowse2, "simpleButtonBrowse2");
            this.simpleButtonBrowse2.Name = "simpleButtonBrowse2";
            this.simpleButtonBrowse2.Click += new System.EventHandler(this.simpleButtonBrowse2_Click);
            // 
            // simpleButtonBrowse3
            // 
            resources.ApplyResources(this.simpleButtonBrowse3, "simpleButtonBrowse3");
            this.simpleButtonBrowse3.Name = "simpleButtonBrowse3";
            this.simpleButtonBrowse3.Click += new System.EventHandler(this.simpleButtonBrowse3_Click);
            // 
            // saveFileDialogDoc
            // 
            this.saveFileDialogDoc.DefaultExt = "pdf";
            resources.ApplyResources(this.saveFileDialogDoc, "saveFileDialogDoc");
            this.saveFileDialogDoc.FilterIndex = 2;
            // 
            // DocumentGenerationSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DocumentGenerationSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.fileToGenerateDocument3);
            this.Controls.Add(this.simpleButtonBrowse3);
            this.Controls.Add(this.simpleButtonBrowse2);
            this.Controls.Add(this.simpleButtonBrowse1);
            this.Controls.Add(this.fileToGenerateDocument2);
            this.Controls.Add(this.fileToGenerateDocument1);
            this.Name = "DocumentGenerationSection";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
