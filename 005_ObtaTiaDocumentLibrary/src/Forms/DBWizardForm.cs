/*
 * Dialog in which the user picks one of five database providers from a checked list. The
 * constructor adds the entries in a fixed order (MS Access, SQL Server, ODBC, OLE DB, MySQL) and
 * then applies PersonalizedMode, which enables or disables the ODBC and OLE DB entries by index.
 * LoadConfig chooses the starting entry from InitialWizardProvider or the saved XML value and
 * checks it, SelectProvider_ItemCheck unchecks the other entries when one is checked and ties the
 * OK button to having a checked entry, and SaveConfig writes WizardProvider back.
 * InitialWizardProvider must be set before LoadConfig runs to override the saved value.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.DirectoryServices;
using System.Management;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using static ObtaTia.DocumentLibrary.DatabaseHelper.DatabaseWizard;
using ObtaTia.DocumentLibrary.Properties;

#endregion

namespace ObtaTia.DocumentLibrary.Forms
{
    public class DBWizardForm : DialogFormBase
    {
        private IContainer components;
        private RadioGroup radioGroupSelectBase;
        /// <summary>
        /// -1 means no override; any other value replaces the saved GroupBase in LoadConfig.
        /// </summary>
        private int _iInitialWizardProvider = -1;
        private PersonalizedModeEnum m_PersonalizedMode;
        private CheckedListBoxControl checkedListBoxControlSelect;

        public DBWizardForm()
            : this(PersonalizedModeEnum.Full)
        {
        }

        public DBWizardForm(PersonalizedModeEnum personalizedMode)
        {
            InitializeComponent();

            // The order of these five Add calls fixes the indexes that PersonalizedMode,
            // LoadConfig, WizardProvider and the saved GroupBase value rely on: 0 MS Access, 1 SQL
            // Server, 2 ODBC, 3 OLE DB, 4 MySQL.
            checkedListBoxControlSelect.Items.Add("MS Access");
            checkedListBoxControlSelect.Items.Add("SQL Server");
            checkedListBoxControlSelect.Items.Add(Resources.ODBCWizard);
            checkedListBoxControlSelect.Items.Add(Resources.OLEDBWizard);
            checkedListBoxControlSelect.Items.Add("MySQL");

            // Runs after the items exist because the setter indexes Items[0] to Items[4]; an
            // exception is shown to the user and the form is still constructed.
            try
            {
                PersonalizedMode = personalizedMode;
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        public int InitialWizardProvider
        {
            get { return _iInitialWizardProvider; }
            set { _iInitialWizardProvider = value; }
        }

        /// <summary>
        /// Returns the index of the checked item, or the selected index when no item is checked.
        /// </summary>
        public int WizardProvider
        {
            get
            {
                for (int i = 0; i < checkedListBoxControlSelect.Items.Count; i++)
                {
                    if (checkedListBoxControlSelect.Items[i].CheckState == CheckState.Checked)
                    {
                        return i;
                    }
                }
                return checkedListBoxControlSelect.SelectedIndex;
            }
        }

        public PersonalizedModeEnum PersonalizedMode
        {
            get
            {
                return m_PersonalizedMode;
            }

            set
            {
                m_PersonalizedMode = value;

                // All personalized modes use a checked CheckedListBox, checking one item makes the other unchecked
                checkedListBoxControlSelect.Items[0].Enabled = true;
                checkedListBoxControlSelect.Items[1].Enabled = true;
                checkedListBoxControlSelect.Items[2].Enabled = false;
                checkedListBoxControlSelect.Items[3].Enabled = false;
                checkedListBoxControlSelect.Items[4].Enabled = true;

                // Starting from the baseline above, SelectServer and Odbc enable only the ODBC
                // entry, OleDb only the OLE DB entry, and any other mode, such as Full from the
                // parameterless constructor, enables both.
                switch (m_PersonalizedMode)
                {
                    case PersonalizedModeEnum.SelectServer:
                    case PersonalizedModeEnum.Odbc:
                        checkedListBoxControlSelect.Items[2].Enabled = true;
                        break;
                    case PersonalizedModeEnum.OleDb:
                        checkedListBoxControlSelect.Items[3].Enabled = true;
                        break;
                    default:
                        checkedListBoxControlSelect.Items[2].Enabled = true;
                        checkedListBoxControlSelect.Items[3].Enabled = true;
                        break;
                }
            }
        }

        private bool IodbcDriverExists
        {
            get
            {
                DataTable dt = DbProviderFactories.GetFactoryClasses();
                bool bInfoProvider = dt.Columns["InvariantName"].Table.Rows.Contains("MySql.Data.MySqlClient");

                ODBCInformation info = new ODBCInformation(DbSourceEnumeration.MySql);

                bool bDriverOdbc = info.IsDriverOdbcMySql;

                if (!bInfoProvider)
                {
                    return bDriverOdbc;
                }
                return true;
            }
        }

        public override void LoadConfig(XmlNode nodeConfiguration)
        {
            base.LoadConfig(nodeConfiguration);

            XmlNode nodeMe = GetMyNode(nodeConfiguration);
            // E.g. InitialWizardProvider 4 gives 4 whatever was saved; with -1 the XML GroupBase
            // value is read, passing 0 as its default.
            int iGroupBase = InitialWizardProvider == -1
                                 ? XmlDataHelper.ReadInt(nodeMe, "GroupBase", 0)
                                 : InitialWizardProvider;

            checkedListBoxControlSelect.SelectedIndex = iGroupBase;
            // A disabled entry is never checked at load: e.g. a saved 3 (OLE DB) under Odbc mode,
            // where item 3 is disabled, falls back to item 0, MS Access, which every mode enables.
            if (checkedListBoxControlSelect.Items[checkedListBoxControlSelect.SelectedIndex].Enabled)
            {
                checkedListBoxControlSelect.Items[checkedListBoxControlSelect.SelectedIndex].CheckState = CheckState.Checked;
            }
            else
            {
                checkedListBoxControlSelect.SelectedIndex = 0;
                checkedListBoxControlSelect.Items[0].CheckState = CheckState.Checked;
            }
        }

        public override void SaveConfig(XmlNode nodeConfiguration)
        {
            base.SaveConfig(nodeConfiguration);
            XmlNode nodeMe = GetCreateMyNode(nodeConfiguration);
            // Saves the checked provider's index, which LoadConfig reads back as "GroupBase".
            XmlDataHelper.WriteInt(nodeMe, "GroupBase", WizardProvider);
        }

        /// <summary>
        /// Makes the list act as a single choice: when an entry becomes checked, every other entry
        /// is set to Unchecked.
        /// </summary>
        private void SelectProvider_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (e.State == CheckState.Checked)
            {
                CheckedListBoxItem cItem = checkedListBoxControlSelect.Items[e.Index];
               
                foreach (CheckedListBoxItem litem in checkedListBoxControlSelect.Items)
                {
                    if (cItem != litem)
                    {
                        litem.CheckState = CheckState.Unchecked;
                    }
                }
            }
            // OK is enabled only while CheckedItems is non-empty, so clearing the one checked
            // entry disables it.
            simpleButtonOk.Enabled = !(checkedListBoxControlSelect.CheckedItems.Count == 0);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it exists and the call comes from Dispose rather
            // than a finalizer; the base then releases the form itself.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBWizardForm));
            this.radioGroupSelectBase = new DevExpress.XtraEditors.RadioGroup();
            this.checkedListBoxControlSelect = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSelectBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            // 
            // radioGroupSelectBase
            // 
            resources.ApplyResources(this.radioGroupSelectBase, "radioGroupSelectBase");
            this.radioGroupSelectBase.Name = "radioGroupSelectBase";
            this.radioGroupSelectBase.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupSelectBase.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupSelectBase.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSelectBase.Properties.Items"), resources.GetString("radioGroupSelectBase.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSelectBase.Properties.Items2"), resources.GetString("radioGroupSelectBase.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSelectBase.Properties.Items4"), resources.GetString("radioGroupSelectBase.Properties.Items5")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSelectBase.Properties.Items6"), resources.GetString("radioGroupSelectBase.Properties.Items7"))});
            // 
            // checkedListBoxControlSelect
            // 
            this.checkedListBoxControlSelect.CheckOnClick = true;
            this.checkedListBoxControlSelect.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            resources.ApplyResources(this.checkedListBoxControlSelect, "checkedListBoxControlSelect");
            this.checkedListBoxControlSelect.MultiColumn = true;
            this.checkedListBoxControlSelect.Name = "checkedListBoxControlSelect";
            this.checkedListBoxControlSelect.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.SelectProvider_ItemCheck);
            // 
            // DBWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.checkedListBoxControlSelect);
            this.Controls.Add(this.radioGroupSelectBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DBWizardForm";
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.radioGroupSelectBase, 0);
            this.Controls.SetChildIndex(this.checkedListBoxControlSelect, 0);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSelectBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlSelect)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
