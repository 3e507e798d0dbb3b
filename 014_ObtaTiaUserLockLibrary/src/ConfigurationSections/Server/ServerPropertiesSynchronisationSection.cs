/*
 * Shows a server's synchronisation settings and status in a property page and writes the sync
 * interval back. LoadProperties keeps the ServerProperties object and copies its values into the
 * controls; ApplyProperties writes SyncTimeout back from the check box and text box. The check-box
 * handlers enable their text boxes and set IsModified, and the Load handler calls them once so the
 * enabled state matches the loaded values. The three maintenance buttons each call a
 * ServerProperties method and show an OK or error image depending on whether the returned text
 * contains "OK:". These buttons need LoadProperties to have run first, because they read the
 * stored object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraWaitForm;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
    /// <summary>
    /// Property-page section whose layout and resource-driven control setup live in
    /// InitializeComponent and its Apply*Resources helpers.
    /// </summary>
    public class ServerPropertiesSynchronisationSection : PropertySection
    {
        /// <summary>
        /// Set by LoadProperties and ApplyProperties; the three button handlers dereference it, so
        /// it must be loaded before any button is clicked.
        /// </summary>
        private ServerProperties _ServerProperties;
        private IContainer components;
        private LabelControl labelControlPrimaryServer;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private GroupControl groupControlSetting;
        private GroupControl groupControlStatus;
        private GroupControl groupControlMaintenance;
        private CheckEdit checkEditSyncDatabaseEvery;
        private LabelControl labelControlMinutes;
        private TextEdit textEditSyncDatabaseEveryMinutes;
        private CheckEdit checkEditSyncDatabaseOffline;
        private LabelControl labelControlMb;
        private TextEdit textEditSyncDatabaseOfflineMb;
        private LabelControl labelControlKb;
        private TextEdit textEditSyncDatabaseOfflineKb;
        private LabelControl labelControlReplicationTime;
        private TextEdit textEditLastSuccessfullReplication;
        private LabelControl labelControlOffline;
        private TextEdit textEditCurrentOffline;
        private SplitContainer splitContainer3;
        private LabelControl labelPrimaryServer;
        private SimpleButton buttonEnforceSync;
        private SimpleButton buttonEnforceSessionSync;
        private SimpleButton buttonTestCnx;
        private ProgressPanel progressPanelTestCnx;
        private PictureEdit pictureEditTestCnx;
        private ProgressPanel progressPanelEnforceSync;
        private PictureEdit pictureEditEnforceSync;
        private ProgressPanel progressPanelEnforceSessionSync;
        private PictureEdit pictureEditEnforceSessionSync;

        /// <summary>
        /// Hides every progress panel and result picture, so the maintenance area shows only
        /// buttons until one of them is pressed.
        /// </summary>
        public ServerPropertiesSynchronisationSection()
        {
            InitializeComponent();
            progressPanelTestCnx.Visible = false;
            pictureEditTestCnx.Visible = false;
            progressPanelEnforceSync.Visible = false;
            pictureEditEnforceSync.Visible = false;
            progressPanelEnforceSessionSync.Visible = false;
            pictureEditEnforceSessionSync.Visible = false;
        }

        /// <summary>
        /// A SyncTimeout of 0 means periodic sync is off: the box is unchecked and the minutes
        /// field is empty. A value of 15 gives a checked box and the text "15". Setting Checked
        /// raises CheckedChanged when the value changes, which also sets IsModified.
        /// </summary>
        public override void LoadProperties(object propertyObject)
        {
            _ServerProperties = (ServerProperties)propertyObject;
            labelPrimaryServer.Text = _ServerProperties.SyncServer;
            checkEditSyncDatabaseEvery.Checked = (_ServerProperties.SyncTimeout == 0 ? false : true);
            textEditSyncDatabaseEveryMinutes.Text = _ServerProperties.SyncTimeout == 0 ? String.Empty : _ServerProperties.SyncTimeout.ToString();
            textEditLastSuccessfullReplication.Text = _ServerProperties.LastSync.ToString();
            // Controls are disabled only when the read-only right is granted and the full right is
            // not.
            if (_ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerPropertiesRO) && !_ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerProperties))
                DisabledControls();
        }

        public override void ApplyProperties(object propertyObject)
        {
            _ServerProperties = (ServerProperties)propertyObject;
            // Checked with "30" stores 30. An unchecked box or an empty field stores 0, which
            // LoadProperties reads back as disabled. Non-numeric text makes Convert.ToInt32 throw
            // FormatException, and a value beyond Int32 throws OverflowException.
            _ServerProperties.SyncTimeout = (checkEditSyncDatabaseEvery.Checked && !string.IsNullOrEmpty(textEditSyncDatabaseEveryMinutes.Text) ? Convert.ToInt32(textEditSyncDatabaseEveryMinutes.Text) : 0);
        }

        /// <summary>
        /// Keeps the minutes field editable only while periodic sync is checked, and marks the
        /// section changed.
        /// </summary>
        private void checkEditSyncDatabaseEvery_CheckedChanged(object sender, EventArgs e)
        {
            textEditSyncDatabaseEveryMinutes.Enabled = checkEditSyncDatabaseEvery.Checked;
            IsModified = true;
        }

        /// <summary>
        /// Toggles both size fields together; the checked state itself is not written back by
        /// ApplyProperties.
        /// </summary>
        private void checkEditSyncDatabaseOffline_CheckedChanged(object sender, EventArgs e)
        {
            textEditSyncDatabaseOfflineKb.Enabled = checkEditSyncDatabaseOffline.Checked;
            textEditSyncDatabaseOfflineMb.Enabled = checkEditSyncDatabaseOffline.Checked;
            IsModified = true;
        }

        /// <summary>
        /// Runs both handlers once at load time so each text box's Enabled state reflects its check
        /// box, even if CheckedChanged never fired. As a side effect, this also sets IsModified.
        /// </summary>
        private void ServerPropertiesSynchronisationSection_Load(object sender, EventArgs e)
        {
            checkEditSyncDatabaseEvery_CheckedChanged(sender, e);
            checkEditSyncDatabaseOffline_CheckedChanged(sender, e);
        }


        /// <summary>
        /// The call runs on the UI thread, so the form does not respond until GetEnforceSync
        /// returns. Success is judged by "OK:" appearing anywhere in the reply.
        /// </summary>
        private void buttonEnforceSync_Click(object sender, EventArgs e)
        {
            pictureEditEnforceSync.Visible = false;
            progressPanelEnforceSync.Visible = true;
            var msg = _ServerProperties.GetEnforceSync();
            pictureEditEnforceSync.Image = msg.Contains("OK:") ? Resources.OK_Image : Resources.Error_Image;
            pictureEditEnforceSync.Visible = true;
            // Raises the result picture above its siblings in the z-order, including the progress
            // panel, which stays visible.
            pictureEditEnforceSync.BringToFront();
            // Unlike the other two buttons, this one shows the fixed Success or Failed resource
            // text instead of the server's message.
            progressPanelEnforceSync.Description = msg.Contains("OK:") ? Resources.Success : Resources.Failed;
        }

        private void buttonEnforceSessionSync_Click(object sender, EventArgs e)
        {
            pictureEditEnforceSessionSync.Visible = false;
            progressPanelEnforceSessionSync.Visible = true;
            var msg = _ServerProperties.GetEnforceSessionSync();
            pictureEditEnforceSessionSync.Image = msg.Contains("OK:") ? Resources.OK_Image : Resources.Error_Image;
            pictureEditEnforceSessionSync.Visible = true;
            pictureEditEnforceSessionSync.BringToFront();
            // Drops the first four characters, so "OK: done" shows "done". A reply shorter than
            // four characters makes Substring throw ArgumentOutOfRangeException.
            progressPanelEnforceSessionSync.Description = msg.Substring(4);
        }

        /// <summary>
        /// Follows the same show-progress, call, then show-image sequence as the session sync
        /// button.
        /// </summary>
        private void buttonTestCnx_Click(object sender, EventArgs e)
        {
            pictureEditTestCnx.Visible = false;
            progressPanelTestCnx.Visible = true;
            var msg = _ServerProperties.GetTestCnxSync();
            pictureEditTestCnx.Image = msg.Contains("OK:") ? Resources.OK_Image : Resources.Error_Image;
            pictureEditTestCnx.Visible = true;
            pictureEditTestCnx.BringToFront();
            // Trims the four-character prefix in the same way as the session sync result.
            progressPanelTestCnx.Description = msg.Substring(4);
        }

        /// <summary>
        /// Disposes the component container only when called from Dispose(), then lets the base
        /// class release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds resource keys from the control name plus a property path, for example
        /// "textEditSyncDatabaseEveryMinutes.Properties.AccessibleName".
        /// </summary>
        private void ApplyTextEditResources(ComponentResourceManager resources, TextEdit textEdit, string name)
        {
            resources.ApplyResources(textEdit, name);
            textEdit.Name = name;
            textEdit.Properties.AccessibleDescription = resources.GetString(name + ".Properties.AccessibleDescription");
            textEdit.Properties.AccessibleName = resources.GetString(name + ".Properties.AccessibleName");
        }

        /// <summary>
        /// Each (bool), (char) or enum cast unboxes the stored object, so a missing key throws
        /// instead of yielding a default.
        /// </summary>
        private void ApplyTextEditMaskResources(ComponentResourceManager resources, TextEdit textEdit, string name)
        {
            textEdit.Properties.AutoHeight = (bool)resources.GetObject(name + ".Properties.AutoHeight");
            textEdit.Properties.Mask.AutoComplete = (AutoCompleteType)resources.GetObject(name + ".Properties.Mask.AutoComplete");
            textEdit.Properties.Mask.BeepOnError = (bool)resources.GetObject(name + ".Properties.Mask.BeepOnError");
            textEdit.Properties.Mask.EditMask = resources.GetString(name + ".Properties.Mask.EditMask");
            textEdit.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject(name + ".Properties.Mask.IgnoreMaskBlank");
            textEdit.Properties.Mask.MaskType = (MaskType)resources.GetObject(name + ".Properties.Mask.MaskType");
            textEdit.Properties.Mask.PlaceHolder = (char)resources.GetObject(name + ".Properties.Mask.PlaceHolder");
            textEdit.Properties.Mask.SaveLiteral = (bool)resources.GetObject(name + ".Properties.Mask.SaveLiteral");
            textEdit.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject(name + ".Properties.Mask.ShowPlaceHolders");
            textEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject(name + ".Properties.Mask.UseMaskAsDisplayFormat");
            textEdit.Properties.NullValuePrompt = resources.GetString(name + ".Properties.NullValuePrompt");
            textEdit.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject(name + ".Properties.NullValuePromptShowForEmptyValue");
        }

        /// <summary>
        /// Applies the common text-edit resources, then a borderless appearance and the mask
        /// settings, and finally sets ReadOnly so these fields only display status.
        /// </summary>
        private void ApplyReadOnlyTextEditResources(ComponentResourceManager resources, TextEdit textEdit, string name)
        {
            ApplyTextEditResources(resources, textEdit, name);
            textEdit.Properties.Appearance.BackColor = (Color)resources.GetObject(name + ".Properties.Appearance.BackColor");
            textEdit.Properties.Appearance.GradientMode = (LinearGradientMode)resources.GetObject(name + ".Properties.Appearance.GradientMode");
            textEdit.Properties.Appearance.Image = (Image)resources.GetObject(name + ".Properties.Appearance.Image");
            textEdit.Properties.Appearance.Options.UseBackColor = true;
            textEdit.Properties.BorderStyle = BorderStyles.NoBorder;
            ApplyTextEditMaskResources(resources, textEdit, name);
            textEdit.Properties.ReadOnly = true;
        }

        /// <summary>
        /// Reads the caption and the checked, grayed and unchecked display texts from resources
        /// under the check box's own name.
        /// </summary>
        private void ApplyCheckEditResources(ComponentResourceManager resources, CheckEdit checkEdit, string name)
        {
            resources.ApplyResources(checkEdit, name);
            checkEdit.Name = name;
            checkEdit.Properties.AccessibleDescription = resources.GetString(name + ".Properties.AccessibleDescription");
            checkEdit.Properties.AccessibleName = resources.GetString(name + ".Properties.AccessibleName");
            checkEdit.Properties.AutoHeight = (bool)resources.GetObject(name + ".Properties.AutoHeight");
            checkEdit.Properties.Caption = resources.GetString(name + ".Properties.Caption");
            checkEdit.Properties.DisplayValueChecked = resources.GetString(name + ".Properties.DisplayValueChecked");
            checkEdit.Properties.DisplayValueGrayed = resources.GetString(name + ".Properties.DisplayValueGrayed");
            checkEdit.Properties.DisplayValueUnchecked = resources.GetString(name + ".Properties.DisplayValueUnchecked");
        }

        /// <summary>
        /// Shows result images borderless and squeezed to fit the picture's bounds.
        /// </summary>
        private void ApplyPictureEditResources(ComponentResourceManager resources, PictureEdit pictureEdit, string name)
        {
            resources.ApplyResources(pictureEdit, name);
            pictureEdit.Name = name;
            pictureEdit.Properties.AccessibleDescription = resources.GetString(name + ".Properties.AccessibleDescription");
            pictureEdit.Properties.AccessibleName = resources.GetString(name + ".Properties.AccessibleName");
            pictureEdit.Properties.BorderStyle = BorderStyles.NoBorder;
            pictureEdit.Properties.SizeMode = PictureSizeMode.Squeeze;
        }

        /// <summary>
        /// Caption and description styles use shared keys made of "resource.Font" and similar plus
        /// a suffix, not the panel name. Each panel therefore passes its own suffix pair: "" and
        /// "1", "2" and "3", "4" and "5". The caption is hidden, so only the description text
        /// shows.
        /// </summary>
        private void ApplyProgressPanelResources(ComponentResourceManager resources, ProgressPanel progressPanel, string name, string captionSuffix, string descriptionSuffix)
        {
            resources.ApplyResources(progressPanel, name);
            progressPanel.Appearance.BackColor = (Color)resources.GetObject(name + ".Appearance.BackColor");
            progressPanel.Appearance.GradientMode = (LinearGradientMode)resources.GetObject(name + ".Appearance.GradientMode");
            progressPanel.Appearance.Image = (Image)resources.GetObject(name + ".Appearance.Image");
            progressPanel.Appearance.Options.UseBackColor = true;
            progressPanel.AppearanceCaption.Font = (Font)resources.GetObject("resource.Font" + captionSuffix);
            progressPanel.AppearanceCaption.GradientMode = (LinearGradientMode)resources.GetObject("resource.GradientMode" + captionSuffix);
            progressPanel.AppearanceCaption.Image = (Image)resources.GetObject("resource.Image" + captionSuffix);
            progressPanel.AppearanceCaption.Options.UseFont = true;
            progressPanel.AppearanceDescription.Font = (Font)resources.GetObject("resource.Font" + descriptionSuffix);
            progressPanel.AppearanceDescription.GradientMode = (LinearGradientMode)resources.GetObject("resource.GradientMode" + descriptionSuffix);
            progressPanel.AppearanceDescription.Image = (Image)resources.GetObject("resource.Image" + descriptionSuffix);
            progressPanel.AppearanceDescription.Options.UseFont = true;
            progressPanel.Name = name;
            progressPanel.ShowCaption = false;
            progressPanel.TabStop = false;
        }

        /// <summary>
        /// Suspends layout and begins initialisation on every container and editor, including the
        /// style controllers inherited from PropertySection. It then applies resources, nests the
        /// split containers and group boxes, wires the event handlers and the Load handler, and
        /// finally ends initialisation and resumes layout so all sizes are computed once at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ServerPropertiesSynchronisationSection));
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            groupControlSetting = new GroupControl();
            textEditSyncDatabaseEveryMinutes = new TextEdit();
            textEditSyncDatabaseOfflineMb = new TextEdit();
            textEditSyncDatabaseOfflineKb = new TextEdit();
            labelControlMb = new LabelControl();
            labelControlKb = new LabelControl();
            checkEditSyncDatabaseOffline = new CheckEdit();
            labelControlMinutes = new LabelControl();
            checkEditSyncDatabaseEvery = new CheckEdit();
            groupControlStatus = new GroupControl();
            labelControlOffline = new LabelControl();
            textEditCurrentOffline = new TextEdit();
            labelControlReplicationTime = new LabelControl();
            textEditLastSuccessfullReplication = new TextEdit();
            groupControlMaintenance = new GroupControl();
            pictureEditEnforceSync = new PictureEdit();
            buttonEnforceSync = new SimpleButton();
            buttonEnforceSessionSync = new SimpleButton();
            buttonTestCnx = new SimpleButton();
            pictureEditEnforceSessionSync = new PictureEdit();
            progressPanelEnforceSync = new ProgressPanel();
            progressPanelEnforceSessionSync = new ProgressPanel();
            pictureEditTestCnx = new PictureEdit();
            progressPanelTestCnx = new ProgressPanel();
            splitContainer3 = new SplitContainer();
            labelPrimaryServer = new LabelControl();
            labelControlPrimaryServer = new LabelControl();
            ((ISupportInitialize)styleControllerSection).BeginInit();
            ((ISupportInitialize)styleControllerMedium).BeginInit();
            ((ISupportInitialize)styleControllerTitle).BeginInit();
            ((ISupportInitialize)styleControllerNormal).BeginInit();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((ISupportInitialize)groupControlSetting).BeginInit();
            groupControlSetting.SuspendLayout();
            ((ISupportInitialize)textEditSyncDatabaseEveryMinutes.Properties).BeginInit();
            ((ISupportInitialize)textEditSyncDatabaseOfflineMb.Properties).BeginInit();
            ((ISupportInitialize)textEditSyncDatabaseOfflineKb.Properties).BeginInit();
            ((ISupportInitialize)checkEditSyncDatabaseOffline.Properties).BeginInit();
            ((ISupportInitialize)checkEditSyncDatabaseEvery.Properties).BeginInit();
            ((ISupportInitialize)groupControlStatus).BeginInit();
            groupControlStatus.SuspendLayout();
            ((ISupportInitialize)textEditCurrentOffline.Properties).BeginInit();
            ((ISupportInitialize)textEditLastSuccessfullReplication.Properties).BeginInit();
            ((ISupportInitialize)groupControlMaintenance).BeginInit();
            groupControlMaintenance.SuspendLayout();
            ((ISupportInitialize)pictureEditEnforceSync.Properties).BeginInit();
            ((ISupportInitialize)pictureEditEnforceSessionSync.Properties).BeginInit();
            ((ISupportInitialize)pictureEditTestCnx.Properties).BeginInit();
            ((ISupportInitialize)splitContainer3).BeginInit();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            resources.ApplyResources(splitContainer1.Panel1, "splitContainer1.Panel1");
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            resources.ApplyResources(splitContainer1.Panel2, "splitContainer1.Panel2");
            splitContainer1.Panel2.Controls.Add(groupControlMaintenance);
            splitContainer1.TabStop = false;
            // 
            // splitContainer2
            // 
            resources.ApplyResources(splitContainer2, "splitContainer2");
            splitContainer2.Name = "splitContainer2";
            resources.ApplyResources(splitContainer2.Panel1, "splitContainer2.Panel1");
            splitContainer2.Panel1.Controls.Add(groupControlSetting);
            resources.ApplyResources(splitContainer2.Panel2, "splitContainer2.Panel2");
            splitContainer2.Panel2.Controls.Add(groupControlStatus);
            splitContainer2.TabStop = false;
            // 
            // groupControlSetting
            // 
            resources.ApplyResources(groupControlSetting, "groupControlSetting");
            groupControlSetting.Controls.Add(textEditSyncDatabaseEveryMinutes);
            groupControlSetting.Controls.Add(textEditSyncDatabaseOfflineMb);
            groupControlSetting.Controls.Add(textEditSyncDatabaseOfflineKb);
            groupControlSetting.Controls.Add(labelControlMb);
            groupControlSetting.Controls.Add(labelControlKb);
            groupControlSetting.Controls.Add(checkEditSyncDatabaseOffline);
            groupControlSetting.Controls.Add(labelControlMinutes);
            groupControlSetting.Controls.Add(checkEditSyncDatabaseEvery);
            groupControlSetting.Name = "groupControlSetting";
            // 
            // textEditSyncDatabaseEveryMinutes
            // 
            ApplyTextEditResources(resources, textEditSyncDatabaseEveryMinutes, "textEditSyncDatabaseEveryMinutes");
            ApplyTextEditMaskResources(resources, textEditSyncDatabaseEveryMinutes, "textEditSyncDatabaseEveryMinutes");
            // 
            // textEditSyncDatabaseOfflineMb
            // 
            ApplyTextEditResources(resources, textEditSyncDatabaseOfflineMb, "textEditSyncDatabaseOfflineMb");
            ApplyTextEditMaskResources(resources, textEditSyncDatabaseOfflineMb, "textEditSyncDatabaseOfflineMb");
            // 
            // textEditSyncDatabaseOfflineKb
            // 
            ApplyTextEditResources(resources, textEditSyncDatabaseOfflineKb, "textEditSyncDatabaseOfflineKb");
            ApplyTextEditMaskResources(resources, textEditSyncDatabaseOfflineKb, "textEditSyncDatabaseOfflineKb");
            // 
            // labelControlMb
            // 
            resources.ApplyResources(labelControlMb, "labelControlMb");
            labelControlMb.Name = "labelControlMb";
            // 
            // labelControlKb
            // 
            resources.ApplyResources(labelControlKb, "labelControlKb");
            labelControlKb.Name = "labelControlKb";
            // 
            // checkEditSyncDatabaseOffline
            // 
            ApplyCheckEditResources(resources, checkEditSyncDatabaseOffline, "checkEditSyncDatabaseOffline");
            checkEditSyncDatabaseOffline.CheckedChanged += new EventHandler(checkEditSyncDatabaseOffline_CheckedChanged);
            // 
            // labelControlMinutes
            // 
            resources.ApplyResources(labelControlMinutes, "labelControlMinutes");
            labelControlMinutes.Name = "labelControlMinutes";
            // 
            // checkEditSyncDatabaseEvery
            // 
            ApplyCheckEditResources(resources, checkEditSyncDatabaseEvery, "checkEditSyncDatabaseEvery");
            checkEditSyncDatabaseEvery.CheckedChanged += new EventHandler(checkEditSyncDatabaseEvery_CheckedChanged);
            // 
            // groupControlStatus
            // 
            resources.ApplyResources(groupControlStatus, "groupControlStatus");
            groupControlStatus.Controls.Add(labelControlOffline);
            groupControlStatus.Controls.Add(textEditCurrentOffline);
            groupControlStatus.Controls.Add(labelControlReplicationTime);
            groupControlStatus.Controls.Add(textEditLastSuccessfullReplication);
            groupControlStatus.Name = "groupControlStatus";
            // 
            // labelControlOffline
            // 
            resources.ApplyResources(labelControlOffline, "labelControlOffline");
            labelControlOffline.Name = "labelControlOffline";
            // 
            // textEditCurrentOffline
            // 
            ApplyReadOnlyTextEditResources(resources, textEditCurrentOffline, "textEditCurrentOffline");
            // 
            // labelControlReplicationTime
            // 
            resources.ApplyResources(labelControlReplicationTime, "labelControlReplicationTime");
            labelControlReplicationTime.Name = "labelControlReplicationTime";
            // 
            // textEditLastSuccessfullReplication
            // 
            ApplyReadOnlyTextEditResources(resources, textEditLastSuccessfullReplication, "textEditLastSuccessfullReplication");
            // 
            // groupControlMaintenance
            // 
            resources.ApplyResources(groupControlMaintenance, "groupControlMaintenance");
            groupControlMaintenance.Controls.Add(pictureEditEnforceSync);
            groupControlMaintenance.Controls.Add(buttonEnforceSync);
            groupControlMaintenance.Controls.Add(buttonEnforceSessionSync);
            groupControlMaintenance.Controls.Add(buttonTestCnx);
            groupControlMaintenance.Controls.Add(pictureEditEnforceSessionSync);
            groupControlMaintenance.Controls.Add(progressPanelEnforceSync);
            groupControlMaintenance.Controls.Add(progressPanelEnforceSessionSync);
            groupControlMaintenance.Controls.Add(pictureEditTestCnx);
            groupControlMaintenance.Controls.Add(progressPanelTestCnx);
            groupControlMaintenance.Name = "groupControlMaintenance";
            // 
            // pictureEditEnforceSync
            // 
            ApplyPictureEditResources(resources, pictureEditEnforceSync, "pictureEditEnforceSync");
            // 
            // buttonEnforceSync
            // 
            resources.ApplyResources(buttonEnforceSync, "buttonEnforceSync");
            buttonEnforceSync.Name = "buttonEnforceSync";
            buttonEnforceSync.Click += new EventHandler(buttonEnforceSync_Click);
            // 
            // buttonEnforceSessionSync
            // 
            resources.ApplyResources(buttonEnforceSessionSync, "buttonEnforceSessionSync");
            buttonEnforceSessionSync.Name = "buttonEnforceSessionSync";
            buttonEnforceSessionSync.Click += new EventHandler(buttonEnforceSessionSync_Click);
            // 
            // buttonTestCnx
            // 
            resources.ApplyResources(buttonTestCnx, "buttonTestCnx");
            buttonTestCnx.Name = "buttonTestCnx";
            buttonTestCnx.Click += new EventHandler(buttonTestCnx_Click);
            // 
            // pictureEditEnforceSessionSync
            // 
            ApplyPictureEditResources(resources, pictureEditEnforceSessionSync, "pictureEditEnforceSessionSync");
            // 
            // progressPanelEnforceSync
            // 
            ApplyProgressPanelResources(resources, progressPanelEnforceSync, "progressPanelEnforceSync", "", "1");
            // 
            // progressPanelEnforceSessionSync
            // 
            ApplyProgressPanelResources(resources, progressPanelEnforceSessionSync, "progressPanelEnforceSessionSync", "2", "3");
            // 
            // pictureEditTestCnx
            // 
            ApplyPictureEditResources(resources, pictureEditTestCnx, "pictureEditTestCnx");
            // 
            // progressPanelTestCnx
            // 
            ApplyProgressPanelResources(resources, progressPanelTestCnx, "progressPanelTestCnx", "4", "5");
            // 
            // splitContainer3
            // 
            resources.ApplyResources(splitContainer3, "splitContainer3");
            splitContainer3.Name = "splitContainer3";
            resources.ApplyResources(splitContainer3.Panel1, "splitContainer3.Panel1");
            splitContainer3.Panel1.Controls.Add(labelPrimaryServer);
            splitContainer3.Panel1.Controls.Add(labelControlPrimaryServer);
            resources.ApplyResources(splitContainer3.Panel2, "splitContainer3.Panel2");
            splitContainer3.TabStop = false;
            // 
            // labelPrimaryServer
            // 
            resources.ApplyResources(labelPrimaryServer, "labelPrimaryServer");
            labelPrimaryServer.Name = "labelPrimaryServer";
            labelPrimaryServer.StyleController = styleControllerMedium;
            // 
            // labelControlPrimaryServer
            // 
            resources.ApplyResources(labelControlPrimaryServer, "labelControlPrimaryServer");
            labelControlPrimaryServer.BorderStyle = BorderStyles.NoBorder;
            labelControlPrimaryServer.Name = "labelControlPrimaryServer";
            // 
            // ServerPropertiesSynchronisationSection
            // 
            resources.ApplyResources(this, "$this");
            Appearance.BackColor = (Color)resources.GetObject("ServerPropertiesSynchronisationSection.Appearance.BackColor");
            Appearance.GradientMode = (LinearGradientMode)resources.GetObject("ServerPropertiesSynchronisationSection.Appearance.GradientMode");
            Appearance.Image = (Image)resources.GetObject("ServerPropertiesSynchronisationSection.Appearance.Image");
            Appearance.Options.UseBackColor = true;
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(splitContainer3);
            Controls.Add(splitContainer1);
            Name = "ServerPropertiesSynchronisationSection";
            Load += new EventHandler(ServerPropertiesSynchronisationSection_Load);
            ((ISupportInitialize)styleControllerSection).EndInit();
            ((ISupportInitialize)styleControllerMedium).EndInit();
            ((ISupportInitialize)styleControllerTitle).EndInit();
            ((ISupportInitialize)styleControllerNormal).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)groupControlSetting).EndInit();
            groupControlSetting.ResumeLayout(false);
            groupControlSetting.PerformLayout();
            ((ISupportInitialize)textEditSyncDatabaseEveryMinutes.Properties).EndInit();
            ((ISupportInitialize)textEditSyncDatabaseOfflineMb.Properties).EndInit();
            ((ISupportInitialize)textEditSyncDatabaseOfflineKb.Properties).EndInit();
            ((ISupportInitialize)checkEditSyncDatabaseOffline.Properties).EndInit();
            ((ISupportInitialize)checkEditSyncDatabaseEvery.Properties).EndInit();
            ((ISupportInitialize)groupControlStatus).EndInit();
            groupControlStatus.ResumeLayout(false);
            groupControlStatus.PerformLayout();
            ((ISupportInitialize)textEditCurrentOffline.Properties).EndInit();
            ((ISupportInitialize)textEditLastSuccessfullReplication.Properties).EndInit();
            ((ISupportInitialize)groupControlMaintenance).EndInit();
            groupControlMaintenance.ResumeLayout(false);
            ((ISupportInitialize)pictureEditEnforceSync.Properties).EndInit();
            ((ISupportInitialize)pictureEditEnforceSessionSync.Properties).EndInit();
            ((ISupportInitialize)pictureEditTestCnx.Properties).EndInit();
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel1.PerformLayout();
            ((ISupportInitialize)splitContainer3).EndInit();
            splitContainer3.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
