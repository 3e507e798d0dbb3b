/*
 * A configuration section where the user picks a snapshot and a reference mode, with an optional
 * explicit reference snapshot. All three snapshot and mode controls send OnChanged to
 * InternalOnChange, which recomputes IsReady. A change notification from the mode combo grays or
 * enables the reference snapshot picker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.ConfigurationItems;
using DevExpress.XtraEditors;


namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    [ToolboxItem(false)]
    public class SnapshotDiffSection : ConfigurationSection
    {
        #region Constructor/Destructor

        public SnapshotDiffSection()
        {
            InitializeComponent();

            // Starts not ready; InternalOnChange sets the value later from the controls.
            _IsReady = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }



        #endregion

        #region Private Members
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Snapshot the information is shown on; IsReady needs it above zero.
        /// </summary>
        private SnapshotConfig RefSnapshot;
        /// <summary>
        /// Reference mode combo; only index 3 uses the explicit reference snapshot below.
        /// </summary>
        private CheckComboConfig RefSnapshotMode;
        /// <summary>
        /// Explicit reference snapshot, grayed whenever the mode index is below 3.
        /// </summary>
        private SnapshotConfig labelRefSnapshot;
        private LabelControl labelRefSnapshotTxt;
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnapshotDiffSection));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings2 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings3 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.RefSnapshot = new ObtaTia.ConfigurationItems.SnapshotConfig();
            this.RefSnapshotMode = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.labelRefSnapshot = new ObtaTia.ConfigurationItems.SnapshotConfig();
            this.labelRefSnapshotTxt = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefSnapshotMode)).BeginInit();
            this.SuspendLayout();
            // 
            // RefSnapshot
            // 
            resources.ApplyResources(this.RefSnapshot, "Snapshot");
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.RefSnapshot.DatabaseConfiguration = databaseConnectionSettings1;
            this.RefSnapshot.Name = "Snapshot";
            this.RefSnapshot.ParentDisplayName = null;
            this.RefSnapshot.ReceiveNotifications = true;
            this.RefSnapshot.RelativePosition = 0;
            this.RefSnapshot.SendNotifications = true;
            this.RefSnapshot.Snapshot = 1;
            this.RefSnapshot.ToolTip = "Sélectionner l'image sur lequel vous voulez afficher l'information";
            this.RefSnapshot.OnChanged += new System.EventHandler(this.InternalOnChange);
            // 
            // RefSnapshotMode
            // 
            resources.ApplyResources(this.RefSnapshotMode, "RefSnapshotMode");
            this.RefSnapshotMode.CheckBox = false;
            this.RefSnapshotMode.Checked = true;
            this.RefSnapshotMode.ComboBox = true;
            this.RefSnapshotMode.ComboBoxItems.AddRange(new object[] {
            resources.GetString("RefSnapshotMode.ComboBoxItems"),
            resources.GetString("RefSnapshotMode.ComboBoxItems1"),
            resources.GetString("RefSnapshotMode.ComboBoxItems2"),
            resources.GetString("RefSnapshotMode.ComboBoxItems3")});
            this.RefSnapshotMode.ComboBoxItemsSorted = false;
            this.RefSnapshotMode.ComboBoxSubstringChar = "\\";
            this.RefSnapshotMode.ComboBoxSubstringItems = false;
            this.RefSnapshotMode.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings2.ConnectionString = null;
            databaseConnectionSettings2.DatabaseProvider = null;
            this.RefSnapshotMode.DatabaseConfiguration = databaseConnectionSettings2;
            this.RefSnapshotMode.DisplayMember = null;
            this.RefSnapshotMode.IdValue = null;
            this.RefSnapshotMode.Name = "RefSnapshotMode";
            this.RefSnapshotMode.ParentDisplayName = null;
            this.RefSnapshotMode.Query = null;
            this.RefSnapshotMode.ReceiveNotifications = false;
            this.RefSnapshotMode.SelectedIndex = 0;
            this.RefSnapshotMode.SelectedText = "The oldest snapshot available";
            this.RefSnapshotMode.SendNotifications = true;
            this.RefSnapshotMode.TextEditDisabled = true;
            this.RefSnapshotMode.UseInternalValue = false;
            this.RefSnapshotMode.OnChanged += new System.EventHandler(this.InternalOnChange);
            // 
            // labelRefSnapshot
            // 
            resources.ApplyResources(this.labelRefSnapshot, "RefSnapshot");
            databaseConnectionSettings3.ConnectionString = null;
            databaseConnectionSettings3.DatabaseProvider = null;
            this.labelRefSnapshot.DatabaseConfiguration = databaseConnectionSettings3;
            this.labelRefSnapshot.Grayed = true;
            this.labelRefSnapshot.Name = "RefSnapshot";
            this.labelRefSnapshot.ParentDisplayName = null;
            this.labelRefSnapshot.ReceiveNotifications = true;
            this.labelRefSnapshot.RelativePosition = 0;
            this.labelRefSnapshot.SendNotifications = false;
            this.labelRefSnapshot.Snapshot = 1;
            this.labelRefSnapshot.ToolTip = "Sélectionner l'image de référence";
            this.labelRefSnapshot.OnChanged += new System.EventHandler(this.InternalOnChange);
            // 
            // labelRefSnapshotTxt
            // 
            this.labelRefSnapshotTxt.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.labelRefSnapshotTxt, "labelRefSnapshot");
            this.labelRefSnapshotTxt.LineVisible = true;
            this.labelRefSnapshotTxt.Name = "labelRefSnapshot";
            // 
            // SnapshotDiffSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SnapshotDiffSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.labelRefSnapshotTxt);
            this.Controls.Add(this.labelRefSnapshot);
            this.Controls.Add(this.RefSnapshotMode);
            this.Controls.Add(this.RefSnapshot);
            this.Name = "SnapshotDiffSection";
            this.ReceiveNotifications = true;
            this.SendNotifications = true;
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefSnapshotMode)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region NotifyChanges

        /// -----------------------------------------------------------------------------
        ///   Event Name - ReceiveChangeNotification
        /// -----------------------------------------------------------------------------
        /// <summary>
        ///   Receives notification from a control when the control value changes
        /// </summary>
        /// <param name = "SourceItem">
        ///   Name of the property of the control reporting the change
        /// </param>
        /// <param name = "configControl">
        ///   The configuration control reporting the change.
        /// </param>
        /// <param name = "param">
        ///   An optional parameter. May be empty
        /// </param>
        /// -----------------------------------------------------------------------------
        public override void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
        {
            // Matches the combo's Name, so only mode changes are handled here; anything else goes
            // to the base class.
            if (SourceItem == "RefSnapshotMode")
            {
                // Index 0, the oldest snapshot, grays the picker; index 3 enables it.
                labelRefSnapshot.Grayed = (RefSnapshotMode.SelectedIndex < 3);
            }
            else
                base.ReceiveChangeNotification(SourceItem, configControl, param);
        }

        private void InternalOnChange(object sender, EventArgs e)
        {
            // With RefSnapshot 5 and mode 3, a reference of 5 is not ready but 4 is ready; any
            // other mode needs only RefSnapshot above zero.
            IsReady = (RefSnapshot.Snapshot > 0)
                    && (RefSnapshotMode.SelectedIndex != 3
                    || (labelRefSnapshot.Snapshot > 0 && (labelRefSnapshot.Snapshot != RefSnapshot.Snapshot)));
        }

        #endregion

    }
}
