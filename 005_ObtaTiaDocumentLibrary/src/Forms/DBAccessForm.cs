/*
 * A dialog for choosing a Microsoft Access database file, testing a connection to it and turning
 * it into a connection string. On load, the provider type picks which database-information object
 * to build. Each change to the path, including one made through the file browser, re-enables or
 * disables the Test and OK buttons. Test and OK both copy the current path into that object before
 * using it, and OK leaves the resulting string in ConnectionString. The path is also read from and
 * written to the form's own XML configuration node under the key PathDatabase.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using static ObtaTia.DocumentLibrary.DatabaseHelper.DatabaseWizard;
using ObtaTia.DocumentLibrary.Properties;

namespace ObtaTia.DocumentLibrary.Forms
{
    public class DBAccessForm : DialogFormBase
    {
        #region Memers

        /// <summary>
        /// Set through the constructor or the property; Load turns SqlClient into OleDb.
        /// </summary>
        private ProviderTypeEnumeration providerType;
        /// <summary>
        /// Holds the result for the caller; filled only by the OK handler.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Created in Load, so the Test and OK handlers depend on Load having run first.
        /// </summary>
        private DBCommonInformation dbinfo;

        private System.ComponentModel.IContainer components;
        private ButtonEdit buttonEditPathDatabase;
        private LabelControl labelControlDatabase;
        private SimpleButton simpleButtonTest;
        private TableLayoutPanel tableLayoutPanel1;

        #endregion

        #region Constructor

        public DBAccessForm()
            : base()
        {
            InitializeComponent();
        }

        public DBAccessForm(ProviderTypeEnumeration providerType)
            : this()
        {
            this.providerType = providerType;
            this.Text = Resources.AccessProperties;
        }

        #endregion

        #region Properties

        public ProviderTypeEnumeration ProviderType
        {
            get { return providerType; }
            set { providerType = value; }
        }

        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }

        }

        #endregion

        #region Events

        /// <summary>
        /// Cancelling the dialog leaves the current path unchanged, but the buttons are
        /// re-evaluated either way.
        /// </summary>
        private void buttonEditPathDatabase_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Show the select MDB-file dialog
            OpenFileDialog dlgFile = new OpenFileDialog();
            dlgFile.Filter = Resources.AccessFilterMDB;
            dlgFile.CheckPathExists = true;
            dlgFile.CheckFileExists = true;
            if (dlgFile.ShowDialog() == DialogResult.OK)
            {
                // Get the path to the .MDB file
                buttonEditPathDatabase.Text = dlgFile.FileName;
            }
            UpdateButtons();
        }

        private void buttonEditPathDatabase_EditValueChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void DBAccessForm_Load(object sender, EventArgs e)
        {
            // Odbc gets the ODBC object. OleDb and SqlClient both get the OLE DB object, and
            // ProviderType is then reported as OleDb. Any other value leaves dbinfo as it was.
            switch (providerType)
            {
                    // Setup dbinfo information object for specific provider type in use
                case ProviderTypeEnumeration.Odbc:
                    dbinfo = new ODBCInformation(DbSourceEnumeration.Access);
                    break;

                    // Setup dbinfo information object for specific provider type in use
                case ProviderTypeEnumeration.OleDb:
                case ProviderTypeEnumeration.SqlClient:
                    dbinfo = new OLEDBInformation(DbSourceEnumeration.Access);
                    ProviderType = ProviderTypeEnumeration.OleDb;
                    break;
            }
            // Makes the buttons match whatever text the path editor already holds when the form
            // appears.
            UpdateButtons();
        }

        private void simpleButtonTest_Click(object sender, EventArgs e)
        {
            // The path must be copied in first because dbinfo does not track the editor.
            dbinfo.PathAccessFile = buttonEditPathDatabase.Text;
            // Connects with the user name Admin and an empty password, the same credentials OK
            // uses.
            dbinfo.TestConnectionString("Admin", string.Empty);
            dbinfo.GetErrorMessageBox(true);
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            dbinfo.PathAccessFile = buttonEditPathDatabase.Text;
            // Builds the string from the path as typed, with the same credentials as Test.
            connectionString = dbinfo.CreateConnectionString("Admin", string.Empty);
        }

        #endregion

        #region Methods

        public void UpdateButtons()
        {
            // Only an empty or null path disables both buttons; a path made of spaces still
            // enables them.
            if (string.IsNullOrEmpty(buttonEditPathDatabase.Text))
            {
                simpleButtonOk.Enabled = false;
                simpleButtonTest.Enabled = false;
            }
            else
            {
                simpleButtonOk.Enabled = true;
                simpleButtonTest.Enabled = true;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Load the configuration data to the dialog box.
        /// </summary>
        /// <param name="nodeConfiguration">The configuration node to read from.</param>
        public override void LoadConfig(XmlNode nodeConfiguration)
        {
            base.LoadConfig(nodeConfiguration);

            // This looks up the existing node, while SaveConfig uses GetCreateMyNode.
            XmlNode nodeMy = this.GetMyNode(nodeConfiguration);

            // A missing entry yields an empty path, which leaves Test and OK disabled.
            buttonEditPathDatabase.Text = XmlDataHelper.ReadString(nodeMy, "PathDatabase", string.Empty);
        }

        /// <summary>
        /// Save the configuration data
        /// </summary>
        /// <param name="nodeConfiguration"></param>
        public override void SaveConfig(XmlNode nodeConfiguration)
        {
            base.SaveConfig(nodeConfiguration);

            XmlNode nodeMy = this.GetCreateMyNode(nodeConfiguration);

            // Stores the raw editor text, so an unconfirmed path is saved too.
            XmlDataHelper.WriteString(nodeMy, "PathDatabase", buttonEditPathDatabase.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBAccessForm));
            this.buttonEditPathDatabase = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControlDatabase = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonTest = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPathDatabase.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // buttonEditPathDatabase
            // 
            resources.ApplyResources(this.buttonEditPathDatabase, "buttonEditPathDatabase");
            this.buttonEditPathDatabase.Name = "buttonEditPathDatabase";
            this.buttonEditPathDatabase.Properties.AccessibleDescription = resources.GetString("buttonEditPathDatabase.Properties.AccessibleDescription");
            this.buttonEditPathDatabase.Properties.AccessibleName = resources.GetString("buttonEditPathDatabase.Properties.AccessibleName");
            this.buttonEditPathDatabase.Properties.AutoHeight = ((bool)(resources.GetObject("buttonEditPathDatabase.Properties.AutoHeight")));
            this.buttonEditPathDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditPathDatabase.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("buttonEditPathDatabase.Properties.Mask.AutoComplete")));
            this.buttonEditPathDatabase.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("buttonEditPathDatabase.Properties.Mask.BeepOnError")));
            this.buttonEditPathDatabase.Properties.Mask.EditMask = resources.GetString("buttonEditPathDatabase.Properties.Mask.EditMask");
            this.buttonEditPathDatabase.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("buttonEditPathDatabase.Properties.Mask.IgnoreMaskBlank")));
            this.buttonEditPathDatabase.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("buttonEditPathDatabase.Properties.Mask.MaskType")));
            this.buttonEditPathDatabase.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("buttonEditPathDatabase.Properties.Mask.PlaceHolder")));
            this.buttonEditPathDatabase.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("buttonEditPathDatabase.Properties.Mask.SaveLiteral")));
            this.buttonEditPathDatabase.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("buttonEditPathDatabase.Properties.Mask.ShowPlaceHolders")));
            this.buttonEditPathDatabase.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("buttonEditPathDatabase.Properties.Mask.UseMaskAsDisplayFormat")));
            this.buttonEditPathDatabase.Properties.NullValuePrompt = resources.GetString("buttonEditPathDatabase.Properties.NullValuePrompt");
            this.buttonEditPathDatabase.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("buttonEditPathDatabase.Properties.NullValuePromptShowForEmptyValue")));
            this.buttonEditPathDatabase.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditPathDatabase_ButtonClick);
            this.buttonEditPathDatabase.EditValueChanged += new System.EventHandler(this.buttonEditPathDatabase_EditValueChanged);
            // 
            // labelControlDatabase
            // 
            resources.ApplyResources(this.labelControlDatabase, "labelControlDatabase");
            this.labelControlDatabase.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControlDatabase.Appearance.DisabledImage")));
            this.labelControlDatabase.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControlDatabase.Appearance.GradientMode")));
            this.labelControlDatabase.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControlDatabase.Appearance.HoverImage")));
            this.labelControlDatabase.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControlDatabase.Appearance.Image")));
            this.labelControlDatabase.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControlDatabase.Appearance.PressedImage")));
            this.labelControlDatabase.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControlDatabase.Name = "labelControlDatabase";
            // 
            // simpleButtonTest
            // 
            resources.ApplyResources(this.simpleButtonTest, "simpleButtonTest");
            this.simpleButtonTest.Name = "simpleButtonTest";
            this.simpleButtonTest.Click += new System.EventHandler(this.simpleButtonTest_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControlDatabase, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditPathDatabase, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // DBAccessForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.simpleButtonTest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DBAccessForm";
            this.Load += new System.EventHandler(this.DBAccessForm_Load);
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.simpleButtonTest, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPathDatabase.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
