/*
 * Binds the general server settings of a ServerProperties object to DevExpress editors and writes
 * them back. LoadProperties fills the controls, sets up the location-mask and file controls
 * through LocationMaskChanged, and disables editing for a client-local server or for a connection
 * that may only read server properties. ApplyProperties copies the control values back into the
 * same kind of object. Editor change events set IsModified, and the file buttons replace or remove
 * a CSV kept in the application's startup folder, whose line count feeds the machines label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using ObtaTia.UserLockLibrary.Reports;
using DevExpress.XtraGrid.Columns;
using ObtaTia.UserLockLibrary.Forms;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using System.Drawing;
using ObtaTia.DocumentLibrary.Forms;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraNavBar;
using DevExpress.XtraWizard;
using System.IO;
using System.Drawing.Printing;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
    public class ServerPropertiesGeneralSection : PropertySection
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The position of each text is cast to and from ExceedingSessionsOrder in LoadProperties
        /// and ApplyProperties, so the order here must follow the enum's numeric values.
        /// </summary>
        string[] ExceedingSessionsOrderText = new string[]
        {
            Properties.Resources.OldestFirst , 
            Properties.Resources.NewestFirst 
        };


        public ServerPropertiesGeneralSection()
        {
            InitializeComponent();
            
        }

        public override void LoadProperties(object propertyObject)
        {
            // The items must be in the list before SelectedIndex is set. AddRange appends, so each
            // call adds both texts again.
            checkComboConfigExceedingSessionsOrder.ComboBoxItems.AddRange(ExceedingSessionsOrderText);
            checkComboConfigExceedingSessionsOrder.SelectedIndex = 0;

            ServerProperties p = (ServerProperties)propertyObject;

            radioGroupPolicy.EditValue  = p.MostRestrictive;

            textEditLocalizationMask.Text = p.LocationMask;
            // File controls are enabled only when the server's display name equals this machine's
            // name, since the CSV is written under this process's startup folder.
            LocationMaskChanged(p.LocationMapCount, p.UserLockServer.DisplayName == System.Environment.MachineName);

            checkBoxConfigCarryOverUnusedTimeCount.Checked  = p.CarryOverUnusedTimeCount;
            checkBoxConfigLogoffExceedingSessions.Checked  = p.LogoffExceedingSessions;
            checkBoxConfigWakeupWhenNeeded.Checked  = p.WakeupWhenNeeded;
            checkComboConfigExceedingSessionsOrder.SelectedIndex = (int)p.ExceedingSessionsOrder;
            spinEditTimeQuotasLogoffCountDown.Value = p.TimeQuotasLogoffCountdown;
            // The order combo stays grayed while logoff of exceeding sessions is unchecked.
            checkComboConfigExceedingSessionsOrder.Grayed = !checkBoxConfigLogoffExceedingSessions.Checked;
            checkBoxConfigLocalTime.Checked = p.UseTimezones;

            // Editing is disabled for a client-local server, or when the connection has the
            // read-only right but not the full ServerProperties right.
            if (
                (p.ServerType == ServerMode.ClientLocal) ||
                (p.UserLockServer.Connection.IsAllowed(UserLockRights.ServerPropertiesRO) &&
                (!p.UserLockServer.Connection.IsAllowed(UserLockRights.ServerProperties)))
                )
            {
                DisabledControls();
            }
        }

        /// <summary>
        /// Used by the file buttons, which act on this machine, so the local flag is always true.
        /// </summary>
        private void LocationMaskChanged(int locationMapCount)
        {
            LocationMaskChanged(locationMapCount, true);
        }

        /// <summary>
        /// Toggles between mask mode and file mode. A negative count means no file is loaded, and
        /// zero or more means a file is present.
        /// </summary>
        private void LocationMaskChanged(int locationMapCount, bool bLocal)
        {

            // For example, -1 gives bmask true: the mask editor is enabled and the label shows
            // NoFile. A count of 12 gives bmask false: the mask editor is disabled and the label
            // reads "12" followed by the machines text.
            bool bmask = locationMapCount >= 0 ? false : true;

            textEditLocalizationMask.Enabled = bmask;
            checkEditFile.Enabled = bLocal;
            checkEditFile.Checked = bLocal;
            checkEditMask.Enabled = bmask;
            // The two check edits are radios in group 0, so the mask radio is set to the opposite
            // of the file radio.
            checkEditMask.Checked = !checkEditFile.Checked;

            labelMachines.Enabled = !bmask;
            buttonAddFile.Enabled = bLocal;
            labelMachines.Enabled = !bmask;

            if (bmask)
            {
                labelMachines.Text = string.Format("{0}", ObtaTia.UserLockLibrary.Properties.Resources.NoFile);
            }
            else
            {
                labelMachines.Text = string.Format("{0} {1}", locationMapCount, ObtaTia.UserLockLibrary.Properties.Resources.machines);
            }
            // Delete is allowed only on the local machine and only while a file is present.
            buttonDeleteFile.Enabled = bLocal ? !bmask : false;
        }

        public override void ApplyProperties(object propertyObject)
        {
            ServerProperties p = (ServerProperties)propertyObject;
            // The cast expects the selected radio item to hold a bool value, matching what
            // LoadProperties put in from MostRestrictive.
            p.MostRestrictive = (bool)radioGroupPolicy.EditValue; 
            p.LocationMask              = textEditLocalizationMask.Text;
            p.CarryOverUnusedTimeCount  = checkBoxConfigCarryOverUnusedTimeCount.Checked;
            p.LogoffExceedingSessions   = checkBoxConfigLogoffExceedingSessions.Checked;
            p.WakeupWhenNeeded          = checkBoxConfigWakeupWhenNeeded.Checked;
            // The combo index is cast straight to the enum, which relies on LoadProperties having
            // selected a valid index.
            p.ExceedingSessionsOrder    = (ExceedingSessionsOrder)checkComboConfigExceedingSessionsOrder.SelectedIndex;
            // The spin editor holds whole numbers up to 99999, so the decimal fits in an int.
            p.TimeQuotasLogoffCountdown = (int) spinEditTimeQuotasLogoffCountDown.Value;
            p.UseTimezones              = checkBoxConfigLocalTime.Checked;
        }

        private void DisplaySessionLogoffOrder(bool bdisplay)
        {
            // Row 1 holds the order combo. 50 is a percent height, matching the designer's row
            // styles, and 0 collapses the row.
            tableLayoutLogoffExceedingSessions.RowStyles[1].Height = bdisplay ? 50 : 0;
        }

        #region Event handlers
        /// <summary>
        /// Shared by the section's editors, so any edit marks the section modified and refreshes
        /// whether the order row is visible.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            IsModified = true;
            DisplaySessionLogoffOrder(checkBoxConfigLogoffExceedingSessions.Checked);
        }

        private void buttonAddFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // File.Copy without overwrite throws if the target exists, so an earlier copy is
                // deleted first.
                if ( File.Exists( Application.StartupPath + "\\ComputerBuildingRoom.csv" ) ) 
                {
                    File.Delete(Application.StartupPath + "\\ComputerBuildingRoom.csv"); 
                }
                File.Copy( openFileDialog1.FileName, Application.StartupPath + "\\ComputerBuildingRoom.csv"); 
                StreamReader sr = File.OpenText(Application.StartupPath + "\\ComputerBuildingRoom.csv"); 
                int nline = 0;
                
                // Every line counts, including any header line, so a 3-line file yields 3. An
                // empty file yields 0, which still counts as a file being present.
                while(sr.ReadLine() != null)                    
                    nline++;
                
                sr.Close();

                LocationMaskChanged(nline );

                XtraMessageBox.Show(Properties.Resources.FileCsv5minutes, ObtaTia.DocumentLibrary.Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// After the user confirms, the CSV is deleted and -1 switches the controls back to mask
        /// mode.
        /// </summary>
        private void buttonDeleteFile_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == XtraMessageBox.Show(Properties.Resources.ConfirmeDeleteFile, ObtaTia.DocumentLibrary.Global.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                File.Delete(Application.StartupPath + "\\ComputerBuildingRoom.csv"); 
                LocationMaskChanged(-1);
            }
        }

        /// <summary>
        /// Setting checkEditMask.Checked can raise checkEditMask_CheckedChanged, which sets this
        /// radio to the value it already has.
        /// </summary>
        private void checkEditFile_CheckedChanged(object sender, EventArgs e)
        {
            checkEditMask.Checked = !checkEditFile.Checked;
            buttonAddFile.Enabled = checkEditFile.Checked;
            textEditLocalizationMask.Enabled = checkEditMask.Checked;
        }

        private void checkEditMask_CheckedChanged(object sender, EventArgs e)
        {
            checkEditFile.Checked = !checkEditMask.Checked;
            textEditLocalizationMask.Enabled = checkEditMask.Checked;
        }

        #endregion

        #region Visual studio generated stuff
        /// <summary>
        /// Disposes the designer component container before the base control disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerPropertiesGeneralSection));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.groupControlSessions = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutLogoffExceedingSessions = new System.Windows.Forms.TableLayoutPanel();
            this.pictureEditAllowedClientSessions = new DevExpress.XtraEditors.PictureEdit();
            this.checkComboConfigExceedingSessionsOrder = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.checkBoxConfigLogoffExceedingSessions = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.checkBoxConfigWakeupWhenNeeded = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelMin = new DevExpress.XtraEditors.LabelControl();
            this.spinEditTimeQuotasLogoffCountDown = new DevExpress.XtraEditors.SpinEdit();
            this.labelTimeQuotasLogoffCountDown = new DevExpress.XtraEditors.LabelControl();
            this.groupControlLocalTime = new DevExpress.XtraEditors.GroupControl();
            this.checkBoxConfigLocalTime = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.groupControlQuotas = new DevExpress.XtraEditors.GroupControl();
            this.checkBoxConfigCarryOverUnusedTimeCount = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.splitContainerSettings = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.groupControlPolicySettings = new DevExpress.XtraEditors.GroupControl();
            this.radioGroupPolicy = new DevExpress.XtraEditors.RadioGroup();
            this.groupControlMask = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureEditMask = new DevExpress.XtraEditors.PictureEdit();
            this.textEditLocalizationMask = new DevExpress.XtraEditors.TextEdit();
            this.checkEditMask = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonDeleteFile = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditFile = new DevExpress.XtraEditors.CheckEdit();
            this.buttonAddFile = new DevExpress.XtraEditors.SimpleButton();
            this.labelMachines = new DevExpress.XtraEditors.LabelControl();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            System.Windows.Forms.SplitContainer splitContainer4;
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            splitContainer4 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(splitContainer4)).BeginInit();
            splitContainer4.Panel1.SuspendLayout();
            splitContainer4.Panel2.SuspendLayout();
            splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSessions)).BeginInit();
            this.groupControlSessions.SuspendLayout();
            this.tableLayoutLogoffExceedingSessions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedClientSessions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkComboConfigExceedingSessionsOrder)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTimeQuotasLogoffCountDown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLocalTime)).BeginInit();
            this.groupControlLocalTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlQuotas)).BeginInit();
            this.groupControlQuotas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSettings)).BeginInit();
            this.splitContainerSettings.Panel1.SuspendLayout();
            this.splitContainerSettings.Panel2.SuspendLayout();
            this.splitContainerSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPolicySettings)).BeginInit();
            this.groupControlPolicySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPolicy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlMask)).BeginInit();
            this.groupControlMask.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditMask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLocalizationMask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMask.Properties)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer4
            // 
            resources.ApplyResources(splitContainer4, "splitContainer4");
            splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            splitContainer4.Panel1.Controls.Add(this.groupControlSessions);
            // 
            // splitContainer4.Panel2
            // 
            splitContainer4.Panel2.Controls.Add(this.tableLayoutPanel1);
            splitContainer4.Panel2.Controls.Add(this.groupControlLocalTime);
            splitContainer4.Panel2.Controls.Add(this.groupControlQuotas);
            // 
            // groupControlSessions
            // 
            this.groupControlSessions.Controls.Add(this.tableLayoutLogoffExceedingSessions);
            this.groupControlSessions.Controls.Add(this.checkBoxConfigWakeupWhenNeeded);
            resources.ApplyResources(this.groupControlSessions, "groupControlSessions");
            this.groupControlSessions.Name = "groupControlSessions";
            // 
            // tableLayoutLogoffExceedingSessions
            // 
            resources.ApplyResources(this.tableLayoutLogoffExceedingSessions, "tableLayoutLogoffExceedingSessions");
            this.tableLayoutLogoffExceedingSessions.Controls.Add(this.pictureEditAllowedClientSessions, 1, 0);
            this.tableLayoutLogoffExceedingSessions.Controls.Add(this.checkComboConfigExceedingSessionsOrder, 0, 1);
            this.tableLayoutLogoffExceedingSessions.Controls.Add(this.checkBoxConfigLogoffExceedingSessions, 0, 0);
            this.tableLayoutLogoffExceedingSessions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutLogoffExceedingSessions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutLogoffExceedingSessions.Name = "tableLayoutLogoffExceedingSessions";
            // 
            // pictureEditAllowedClientSessions
            // 
            this.pictureEditAllowedClientSessions.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditAllowedClientSessions.EditValue = ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            resources.ApplyResources(this.pictureEditAllowedClientSessions, "pictureEditAllowedClientSessions");
            this.pictureEditAllowedClientSessions.Name = "pictureEditAllowedClientSessions";
            this.pictureEditAllowedClientSessions.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditAllowedClientSessions.Properties.Appearance.BackColor")));
            this.pictureEditAllowedClientSessions.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditAllowedClientSessions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // checkComboConfigExceedingSessionsOrder
            // 
            resources.ApplyResources(this.checkComboConfigExceedingSessionsOrder, "checkComboConfigExceedingSessionsOrder");
            this.checkComboConfigExceedingSessionsOrder.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkComboConfigExceedingSessionsOrder.Appearance.BackColor")));
            this.checkComboConfigExceedingSessionsOrder.Appearance.Options.UseBackColor = true;
            this.checkComboConfigExceedingSessionsOrder.CheckBox = false;
            this.checkComboConfigExceedingSessionsOrder.Checked = true;
            this.tableLayoutLogoffExceedingSessions.SetColumnSpan(this.checkComboConfigExceedingSessionsOrder, 2);
            this.checkComboConfigExceedingSessionsOrder.ComboBox = true;
            this.checkComboConfigExceedingSessionsOrder.ComboBoxItemsSorted = false;
            this.checkComboConfigExceedingSessionsOrder.ComboBoxSubstringChar = "\\";
            this.checkComboConfigExceedingSessionsOrder.ComboBoxSubstringItems = false;
            this.checkComboConfigExceedingSessionsOrder.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.checkComboConfigExceedingSessionsOrder.DatabaseConfiguration = databaseConnectionSettings1;
            this.checkComboConfigExceedingSessionsOrder.DisplayMember = null;
            this.checkComboConfigExceedingSessionsOrder.IdValue = null;
            this.checkComboConfigExceedingSessionsOrder.Name = "checkComboConfigExceedingSessionsOrder";
            this.checkComboConfigExceedingSessionsOrder.ParentDisplayName = null;
            this.checkComboConfigExceedingSessionsOrder.Query = null;
            this.checkComboConfigExceedingSessionsOrder.ReceiveNotifications = false;
            this.checkComboConfigExceedingSessionsOrder.SelectedIndex = -1;
            this.checkComboConfigExceedingSessionsOrder.SelectedText = "";
            this.checkComboConfigExceedingSessionsOrder.SendNotifications = false;
            this.checkComboConfigExceedingSessionsOrder.TextEditDisabled = true;
            this.checkComboConfigExceedingSessionsOrder.UseInternalValue = false;
            this.checkComboConfigExceedingSessionsOrder.OnChanged += new System.EventHandler(this.OnChanged);
            // 
            // checkBoxConfigLogoffExceedingSessions
            // 
            resources.ApplyResources(this.checkBoxConfigLogoffExceedingSessions, "checkBoxConfigLogoffExceedingSessions");
            this.checkBoxConfigLogoffExceedingSessions.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkBoxConfigLogoffExceedingSessions.Appearance.BackColor")));
            this.checkBoxConfigLogoffExceedingSessions.Appearance.Options.UseBackColor = true;
            this.checkBoxConfigLogoffExceedingSessions.CheckBox = true;
            this.checkBoxConfigLogoffExceedingSessions.Checked = false;
            this.checkBoxConfigLogoffExceedingSessions.Name = "checkBoxConfigLogoffExceedingSessions";
            this.checkBoxConfigLogoffExceedingSessions.ParentDisplayName = null;
            this.checkBoxConfigLogoffExceedingSessions.ReceiveNotifications = false;
            this.checkBoxConfigLogoffExceedingSessions.SendNotifications = false;
            this.checkBoxConfigLogoffExceedingSessions.OnChanged += new System.EventHandler(this.OnChanged);
            // 
            // checkBoxConfigWakeupWhenNeeded
            // 
            resources.ApplyResources(this.checkBoxConfigWakeupWhenNeeded, "checkBoxConfigWakeupWhenNeeded");
            this.checkBoxConfigWakeupWhenNeeded.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkBoxConfigWakeupWhenNeeded.Appearance.BackColor")));
            this.checkBoxConfigWakeupWhenNeeded.Appearance.Options.UseBackColor = true;
            this.checkBoxConfigWakeupWhenNeeded.CheckBox = true;
            this.checkBoxConfigWakeupWhenNeeded.Checked = false;
            this.checkBoxConfigWakeupWhenNeeded.Name = "checkBoxConfigWakeupWhenNeeded";
            this.checkBoxConfigWakeupWhenNeeded.ParentDisplayName = null;
            this.checkBoxConfigWakeupWhenNeeded.ReceiveNotifications = false;
            this.checkBoxConfigWakeupWhenNeeded.SendNotifications = false;
            this.checkBoxConfigWakeupWhenNeeded.OnChanged += new System.EventHandler(this.OnChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelMin, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.spinEditTimeQuotasLogoffCountDown, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelTimeQuotasLogoffCountDown, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelMin
            // 
            resources.ApplyResources(this.labelMin, "labelMin");
            this.labelMin.Name = "labelMin";
            // 
            // spinEditTimeQuotasLogoffCountDown
            // 
            resources.ApplyResources(this.spinEditTimeQuotasLogoffCountDown, "spinEditTimeQuotasLogoffCountDown");
            this.spinEditTimeQuotasLogoffCountDown.Name = "spinEditTimeQuotasLogoffCountDown";
            this.spinEditTimeQuotasLogoffCountDown.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditTimeQuotasLogoffCountDown.Properties.Buttons"))))});
            this.spinEditTimeQuotasLogoffCountDown.Properties.IsFloatValue = false;
            this.spinEditTimeQuotasLogoffCountDown.Properties.Mask.EditMask = resources.GetString("spinEditTimeQuotasLogoffCountDown.Properties.Mask.EditMask");
            this.spinEditTimeQuotasLogoffCountDown.Properties.MaxValue = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.spinEditTimeQuotasLogoffCountDown.EditValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // labelTimeQuotasLogoffCountDown
            // 
            resources.ApplyResources(this.labelTimeQuotasLogoffCountDown, "labelTimeQuotasLogoffCountDown");
            this.labelTimeQuotasLogoffCountDown.Name = "labelTimeQuotasLogoffCountDown";
            // 
            // groupControlLocalTime
            // 
            resources.ApplyResources(this.groupControlLocalTime, "groupControlLocalTime");
            this.groupControlLocalTime.Controls.Add(this.checkBoxConfigLocalTime);
            this.groupControlLocalTime.Name = "groupControlLocalTime";
            // 
            // checkBoxConfigLocalTime
            // 
            resources.ApplyResources(this.checkBoxConfigLocalTime, "checkBoxConfigLocalTime");
            this.checkBoxConfigLocalTime.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkBoxConfigLocalTime.Appearance.BackColor")));
            this.checkBoxConfigLocalTime.Appearance.Options.UseBackColor = true;
            this.checkBoxConfigLocalTime.Appearance.Options.UseTextOptions = true;
            this.checkBoxConfigLocalTime.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.checkBoxConfigLocalTime.CheckBox = true;
            this.checkBoxConfigLocalTime.Checked = false;
            this.checkBoxConfigLocalTime.Name = "checkBoxConfigLocalTime";
            this.checkBoxConfigLocalTime.ParentDisplayName = null;
            this.checkBoxConfigLocalTime.ReceiveNotifications = false;
            this.checkBoxConfigLocalTime.SendNotifications = false;
            this.checkBoxConfigLocalTime.OnChanged += new System.EventHandler(this.OnChanged);
            // 
            // groupControlQuotas
            // 
            resources.ApplyResources(this.groupControlQuotas, "groupControlQuotas");
            this.groupControlQuotas.Controls.Add(this.checkBoxConfigCarryOverUnusedTimeCount);
            this.groupControlQuotas.Name = "groupControlQuotas";
            // 
            // checkBoxConfigCarryOverUnusedTimeCount
            // 
            resources.ApplyResources(this.checkBoxConfigCarryOverUnusedTimeCount, "checkBoxConfigCarryOverUnusedTimeCount");
            this.checkBoxConfigCarryOverUnusedTimeCount.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkBoxConfigCarryOverUnusedTimeCount.Appearance.BackColor")));
            this.checkBoxConfigCarryOverUnusedTimeCount.Appearance.Options.UseBackColor = true;
            this.checkBoxConfigCarryOverUnusedTimeCount.CheckBox = true;
            this.checkBoxConfigCarryOverUnusedTimeCount.Checked = false;
            this.checkBoxConfigCarryOverUnusedTimeCount.Name = "checkBoxConfigCarryOverUnusedTimeCount";
            this.checkBoxConfigCarryOverUnusedTimeCount.ParentDisplayName = null;
            this.checkBoxConfigCarryOverUnusedTimeCount.ReceiveNotifications = false;
            this.checkBoxConfigCarryOverUnusedTimeCount.SendNotifications = false;
            this.checkBoxConfigCarryOverUnusedTimeCount.OnChanged += new System.EventHandler(this.OnChanged);
            // 
            // splitContainerSettings
            // 
            resources.ApplyResources(this.splitContainerSettings, "splitContainerSettings");
            this.splitContainerSettings.Name = "splitContainerSettings";
            // 
            // splitContainerSettings.Panel1
            // 
            this.splitContainerSettings.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainerSettings.Panel2
            // 
            this.splitContainerSettings.Panel2.Controls.Add(splitContainer4);
            this.splitContainerSettings.TabStop = false;
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.groupControlPolicySettings);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.groupControlMask);
            this.splitContainer3.TabStop = false;
            // 
            // groupControlPolicySettings
            // 
            this.groupControlPolicySettings.Controls.Add(this.radioGroupPolicy);
            resources.ApplyResources(this.groupControlPolicySettings, "groupControlPolicySettings");
            this.groupControlPolicySettings.Name = "groupControlPolicySettings";
            // 
            // radioGroupPolicy
            // 
            resources.ApplyResources(this.radioGroupPolicy, "radioGroupPolicy");
            this.radioGroupPolicy.Name = "radioGroupPolicy";
            this.radioGroupPolicy.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupPolicy.Properties.Appearance.BackColor")));
            this.radioGroupPolicy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("radioGroupPolicy.Properties.Appearance.ForeColor")));
            this.radioGroupPolicy.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupPolicy.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroupPolicy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupPolicy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupPolicy.Properties.Items"), resources.GetString("radioGroupPolicy.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupPolicy.Properties.Items2"), resources.GetString("radioGroupPolicy.Properties.Items3"))});
            this.radioGroupPolicy.Properties.EditValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // groupControlMask
            // 
            this.groupControlMask.Controls.Add(this.tableLayoutPanel2);
            this.groupControlMask.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.groupControlMask, "groupControlMask");
            this.groupControlMask.Name = "groupControlMask";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.pictureEditMask, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.textEditLocalizationMask, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkEditMask, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pictureEditMask
            // 
            resources.ApplyResources(this.pictureEditMask, "pictureEditMask");
            this.pictureEditMask.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditMask.EditValue = ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureEditMask.Name = "pictureEditMask";
            this.pictureEditMask.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditMask.Properties.Appearance.BackColor")));
            this.pictureEditMask.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditMask.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // textEditLocalizationMask
            // 
            resources.ApplyResources(this.textEditLocalizationMask, "textEditLocalizationMask");
            this.textEditLocalizationMask.Name = "textEditLocalizationMask";
            this.textEditLocalizationMask.EditValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // checkEditMask
            // 
            resources.ApplyResources(this.checkEditMask, "checkEditMask");
            this.checkEditMask.Name = "checkEditMask";
            this.checkEditMask.Properties.Caption = resources.GetString("checkEditMask.Properties.Caption");
            this.checkEditMask.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditMask.Properties.RadioGroupIndex = 0;
            this.checkEditMask.TabStop = false;
            this.checkEditMask.CheckedChanged += new System.EventHandler(this.checkEditMask_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.buttonDeleteFile, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.checkEditFile, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonAddFile, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelMachines, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // buttonDeleteFile
            // 
            resources.ApplyResources(this.buttonDeleteFile, "buttonDeleteFile");
            this.buttonDeleteFile.Name = "buttonDeleteFile";
            this.buttonDeleteFile.Click += new System.EventHandler(this.buttonDeleteFile_Click);
            // 
            // checkEditFile
            // 
            resources.ApplyResources(this.checkEditFile, "checkEditFile");
            this.checkEditFile.Name = "checkEditFile";
            this.checkEditFile.Properties.Caption = resources.GetString("checkEditFile.Properties.Caption");
            this.checkEditFile.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditFile.Properties.RadioGroupIndex = 0;
            this.checkEditFile.TabStop = false;
            this.checkEditFile.CheckedChanged += new System.EventHandler(this.checkEditFile_CheckedChanged);
            // 
            // buttonAddFile
            // 
            resources.ApplyResources(this.buttonAddFile, "buttonAddFile");
            this.buttonAddFile.Name = "buttonAddFile";
            this.buttonAddFile.Click += new System.EventHandler(this.buttonAddFile_Click);
            // 
            // labelMachines
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.labelMachines, 2);
            resources.ApplyResources(this.labelMachines, "labelMachines");
            this.labelMachines.Name = "labelMachines";
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // ServerPropertiesGeneralSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerPropertiesGeneralSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainerSettings);
            this.Name = "ServerPropertiesGeneralSection";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            splitContainer4.Panel1.ResumeLayout(false);
            splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer4)).EndInit();
            splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSessions)).EndInit();
            this.groupControlSessions.ResumeLayout(false);
            this.tableLayoutLogoffExceedingSessions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedClientSessions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkComboConfigExceedingSessionsOrder)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTimeQuotasLogoffCountDown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLocalTime)).EndInit();
            this.groupControlLocalTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlQuotas)).EndInit();
            this.groupControlQuotas.ResumeLayout(false);
            this.splitContainerSettings.Panel1.ResumeLayout(false);
            this.splitContainerSettings.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSettings)).EndInit();
            this.splitContainerSettings.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPolicySettings)).EndInit();
            this.groupControlPolicySettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPolicy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlMask)).EndInit();
            this.groupControlMask.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditMask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLocalizationMask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMask.Properties)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFile.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        private GroupControl groupControlPolicySettings;
        private RadioGroup radioGroupPolicy;
        private System.Windows.Forms.SplitContainer splitContainerSettings;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private GroupControl groupControlMask;
        private TextEdit textEditLocalizationMask;
        private GroupControl groupControlSessions;
        private ConfigurationItems.CheckBoxConfig checkBoxConfigLogoffExceedingSessions;
        private ConfigurationItems.CheckBoxConfig checkBoxConfigCarryOverUnusedTimeCount;
        private ConfigurationItems.CheckComboConfig checkComboConfigExceedingSessionsOrder;
        private GroupControl groupControlQuotas;
        private DevExpress.XtraEditors.LabelControl labelMin;
        private DevExpress.XtraEditors.LabelControl labelTimeQuotasLogoffCountDown;
        private SimpleButton buttonAddFile;
        private SimpleButton buttonDeleteFile;
        private DevExpress.XtraEditors.LabelControl labelMachines;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ConfigurationItems.CheckBoxConfig checkBoxConfigWakeupWhenNeeded;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SpinEdit spinEditTimeQuotasLogoffCountDown;
        private GroupControl groupControlLocalTime;
        private ObtaTia.ConfigurationItems.CheckBoxConfig checkBoxConfigLocalTime;
        /// <summary>
        /// checkEditFile and checkEditMask share RadioGroupIndex 0, so at most one of them is
        /// checked at a time.
        /// </summary>
        private CheckEdit checkEditFile;
        private CheckEdit checkEditMask;
        private PictureEdit pictureEditMask;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutLogoffExceedingSessions;
        private PictureEdit pictureEditAllowedClientSessions;
        #endregion

        #endregion
    }
}
