/*
 * Edits popup and email notification settings for one or more protected accounts inside a property
 * page. LoadProperties passes each editor and property name to InitComponent and fills the two
 * event controls from the first account; ApplyProperties does the reverse through ApplyComponent,
 * and writes the event lists back only to the first account in the list. Every edit goes through
 * OnChanged, which marks the section modified, recomputes readiness, refreshes the warning labels
 * and resizes the parent. LoadProperties sets _MultiSelection and _IsSmtpConfigured, which
 * UpdateButtons, UpdateSmtpStatus and ApplyProperties read afterwards, so it must run before those
 * reflect the edited accounts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    using ProtectedAccount = ObtaTia.UserLockLibrary.ProtectedAccount;

    public class NotificationsSection : PropertySection
    {
        /// <summary>
        /// True when more than one account is being edited; UpdateButtons then disables both enable
        /// combos and their detail panels.
        /// </summary>
        private bool _MultiSelection;
        /// <summary>
        /// Read from the server in LoadProperties. It chooses the email warning text and decides
        /// whether ApplyProperties opens the server property sheet.
        /// </summary>
        private bool _IsSmtpConfigured;
        /// <summary>
        /// Item order matters: every check in this class treats SelectedIndex 1, the Enabled entry,
        /// as "channel on"; 0 is Disabled and 2 is NotDefined.
        /// </summary>
        public string[] ComboBoxText = new string[] { Resources.Disabled, Resources.Enabled, Resources.NotDefined };
        private IContainer components;
        private GroupControl groupControlPopup;
        private TextEdit textEditPopupRecipient;
        private GroupControl groupControlEmail;
        private LabelControl labelControlRecipientEmail;
        private TextEdit textEditEmailRecipient;
        private LabelControl labelControlRecipientPopup;
        private LabelControl labelControlInformation;
        private ComboBoxEdit comboBoxEditEnabledPopupNotifs;
        private LabelControl labelControlPopup;
        private ComboBoxEdit comboBoxEditEnabledEmailNotifs;
        private LabelControl labelControlEmail;
        private LabelControl labelMailEvents;
        private LabelControl labelPopupEvents;
        private TableLayoutPanel tableLayoutPanelEnabledPopupNotifs;
        private LabelControl labelErrorPopup;
        private TableLayoutPanel tableLayoutPanelEnabledEmailNotifs;
        private LabelControl labelErrorMail;
        private TableLayoutPanel tableLayoutPopupMain;
        private TableLayoutPanel tableLayoutPanelPopup;
        private TableLayoutPanel tableLayoutEmailMain;
        private TableLayoutPanel tableLayoutPanelEmail;
        private TableLayoutPanel tableLayoutMain;
        private EventSessionNewControl eventSessionControlPopupNotifications;
        private EventSessionNewControl eventSessionControlEmailNotifications;


        /// <summary>
        /// Sets the localized texts and combo items, and caps each event control at 350 pixels wide
        /// while keeping its designer height.
        /// </summary>
        public NotificationsSection()
        {
            InitializeComponent();

            labelControlPopup.Text = Resources.NotificationSendPopup;
            LoadComboBoxItems(comboBoxEditEnabledPopupNotifs, ComboBoxText);
            textEditPopupRecipient.Properties.NullValuePrompt = Resources.EnterRecipients;
            labelErrorPopup.Text = Resources.WarningPopupRecipientsNotConfigured;

            labelPopupEvents.Text = Resources.EventSelected;
            eventSessionControlPopupNotifications.MaximumSize = new Size(350, eventSessionControlPopupNotifications.Height);

            labelControlEmail.Text = Resources.NotificationSendMail;
            LoadComboBoxItems(comboBoxEditEnabledEmailNotifs, ComboBoxText);
            textEditEmailRecipient.Properties.NullValuePrompt = Resources.EnterRecipients;

            labelMailEvents.Text = Resources.EventSelected;
            labelErrorMail.Text = Resources.WarningMailRecipientsNotConfigured;
            eventSessionControlEmailNotifications.MaximumSize = new Size(350, eventSessionControlEmailNotifications.Height);

            // Returns at once while the control has no parent, as it does during construction, so
            // the Load handler repeats the call once the control is hosted.
            ChangeControlSize();

            Load += NotificationsSection_Load;
        }

        void NotificationsSection_Load(object sender, EventArgs e)
        {
            ChangeControlSize();
        }

        /// <summary>
        /// propertyObject must be a List&lt;ProtectedAccount&gt; with at least one entry; indexing
        /// [0] fails on an empty list, and the event lists always come from the first account.
        /// </summary>
        public override void LoadProperties(object propertyObject)
        {
            IList proteccAccountIlist = GetProtectedAccountIList(propertyObject);
            _MultiSelection = ((List<ProtectedAccount>)propertyObject).Count > 1;

            InitComponent(proteccAccountIlist, comboBoxEditEnabledPopupNotifs, "EnabledPopupNotifs");
            InitComponent(proteccAccountIlist, textEditPopupRecipient, "PopupRecipient");
            eventSessionControlPopupNotifications.SetNotifications(((List<ProtectedAccount>)propertyObject)[0].PopupNotifications);

            InitComponent(proteccAccountIlist, comboBoxEditEnabledEmailNotifs, "EnabledEmailNotifs");
            InitComponent(proteccAccountIlist, textEditEmailRecipient, "EmailRecipient");
            eventSessionControlEmailNotifications.SetNotifications(((List<ProtectedAccount>)propertyObject)[0].EmailNotifications);

            // Runs after the editors are filled, because GetIsReady reads the combo indexes and
            // recipient texts.
            UpdateButtons();
            UserLockServer server = ((List<ProtectedAccount>)propertyObject)[0].UserLockServer;

            // Controls become read-only on a backup server, or when the connection has the
            // read-only right but lacks the full ProtectedAccounts right.
            if(server.ServerType == ServerMode.Backup || (server.Connection.IsAllowed(UserLockRights.ProtectedAccountsRO) && !server.Connection.IsAllowed(UserLockRights.ProtectedAccounts)))
            {
                DisabledControls();
            };
            // Must be assigned before UpdateSmtpStatus, which reads it.
            _IsSmtpConfigured = server.IsSmtpConfigured;
            UpdateSmtpStatus();
        }

        /// <summary>
        /// Email warnings follow a priority: blank recipients first, then missing SMTP settings,
        /// otherwise a single space that clears the label. For example, email Enabled, recipient
        /// "a@b" and SMTP not configured shows WarningSmtpSettingsNotConfigured.
        /// </summary>
        private void UpdateSmtpStatus()
        {

            if (comboBoxEditEnabledEmailNotifs.SelectedIndex == 1)
            { 
                if (string.IsNullOrWhiteSpace(textEditEmailRecipient.Text))
                {
                    labelErrorMail.Text = Resources.WarningMailRecipientsNotConfigured;
                }
                else if(!_IsSmtpConfigured)
                {
                    labelErrorMail.Text = Resources.WarningSmtpSettingsNotConfigured;
                }
                else
                {
                    labelErrorMail.Text = " ";
                }
            }
            else
            {
                labelErrorMail.Text = " ";
            }

            // The popup label is updated only while popup is Enabled; otherwise it keeps its last
            // text, and OnChanged hides its panel anyway.
            if(comboBoxEditEnabledPopupNotifs.SelectedIndex == 1)
                labelErrorPopup.Text = string.IsNullOrWhiteSpace(textEditPopupRecipient.Text) ? Resources.WarningPopupRecipientsNotConfigured : " ";
        }

        /// <summary>
        /// For a channel that is Disabled or NotDefined, only the combo value is applied;
        /// recipients and event lists are written only when it is Enabled.
        /// </summary>
        public override void ApplyProperties(object propertyObject)
        {
            IList proteccAccountIlist = GetProtectedAccountIList(propertyObject);

            ApplyComponent(proteccAccountIlist, comboBoxEditEnabledPopupNotifs, "EnabledPopupNotifs");
            if (comboBoxEditEnabledPopupNotifs.SelectedIndex == 1)
            {
                ApplyComponent(proteccAccountIlist, textEditPopupRecipient, "PopupRecipient");
                // An empty event control is refilled from the account before being read back, so
                // the assignment below stores the account's current list instead of an empty one.
                if (eventSessionControlPopupNotifications.GetNotifications().Count == 0)
                {
                    eventSessionControlPopupNotifications.SetNotifications(((List<ProtectedAccount>)propertyObject)[0].PopupNotifications);
                }

                ((List<ProtectedAccount>)propertyObject)[0].PopupNotifications = eventSessionControlPopupNotifications.GetNotifications();
            }
            

            ApplyComponent(proteccAccountIlist, comboBoxEditEnabledEmailNotifs, "EnabledEmailNotifs");
            if (comboBoxEditEnabledEmailNotifs.SelectedIndex == 1)
            {
                ApplyComponent(proteccAccountIlist, textEditEmailRecipient, "EmailRecipient");
                if (eventSessionControlEmailNotifications.GetNotifications().Count == 0)
                {
                    eventSessionControlEmailNotifications.SetNotifications(((List<ProtectedAccount>)propertyObject)[0].EmailNotifications);
                }
                ((List<ProtectedAccount>)propertyObject)[0].EmailNotifications = eventSessionControlEmailNotifications.GetNotifications();

                // With email Enabled but no SMTP settings on the server, the server property sheet
                // opens at medium expansion after the email values have been applied.
                if (!_IsSmtpConfigured)
                {
                    var smtpConfig = new ServerPropertiesConfig(((List<ProtectedAccount>)propertyObject)[0].UserLockServer)
                        { ExpandedMode = DocumentLibrary.DocumentConfigurations.ConfigurationPageDefinition.ExpandMode.ExpandMedium };
                    smtpConfig.DisplayPropertySheet();
                }
            }
        }

        /// <summary>
        /// Copies the accounts into an ArrayList because InitComponent and ApplyComponent take an
        /// IList; the same List&lt;ProtectedAccount&gt; cast applies.
        /// </summary>
        private IList GetProtectedAccountIList(object propertyObject)
        {
            List<ProtectedAccount> ProtectedAccountList = (List<ProtectedAccount>)propertyObject;
            IList ilist = new ArrayList();
            foreach (var item in ProtectedAccountList)
            {
                ilist.Add(item);
            }
            return ilist;
        }

        /// <summary>
        /// Shared handler for the combos' SelectedIndexChanged, the text edits' EditValueChanged
        /// and the event controls' OnChanged. A combo change shows its detail panel only for
        /// Enabled, seeds default events and resizes. A text change outlines a blank or whitespace
        /// box with an orange-red border, and restores the default border style once text is
        /// entered.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            ComboBoxEdit combobox = sender as ComboBoxEdit;
            if (combobox != null)
            {
                if (comboBoxEditEnabledPopupNotifs == combobox)
                {
                    tableLayoutPanelEnabledPopupNotifs.Visible = combobox.SelectedIndex == 1;
                    // Runs after Visible is set, because GetDefaultNotifications seeds defaults
                    // only into a visible panel.
                    GetDefaultNotifications(tableLayoutPanelEnabledPopupNotifs, eventSessionControlPopupNotifications);
                }

                if (comboBoxEditEnabledEmailNotifs == combobox)
                {
                    tableLayoutPanelEnabledEmailNotifs.Visible = combobox.SelectedIndex == 1;
                    GetDefaultNotifications(tableLayoutPanelEnabledEmailNotifs, eventSessionControlEmailNotifications);
                }

                ChangeControlSize();
            }


            TextEdit textBoxEdit = sender as TextEdit;
            if (textBoxEdit != null)
            {
                if (string.IsNullOrWhiteSpace(textBoxEdit.Text))
                {
                    textBoxEdit.Properties.BorderStyle = BorderStyles.Simple;
                    textBoxEdit.Properties.Appearance.BorderColor = Color.FromArgb(215, 87, 52);
                    textBoxEdit.Properties.Appearance.Options.UseBorderColor = true;
                }
                else
                {
                    textBoxEdit.Properties.BorderStyle = BorderStyles.Default;
                }
            }

            // Any change, including from the event controls, marks the section modified before
            // readiness and warnings are recomputed.
            IsModified = true;
            UpdateButtons();
            UpdateSmtpStatus();
        }

        /// <summary>
        /// Not ready while any Enabled channel has blank recipients; otherwise ready only if
        /// something was modified. For example, popup Enabled with recipient "" and email Disabled
        /// gives IsReady false even after edits.
        /// </summary>
        private void GetIsReady()
        {
            if (
                ((string.IsNullOrWhiteSpace(textEditPopupRecipient.Text)) && comboBoxEditEnabledPopupNotifs.SelectedIndex == 1) ||
                ((string.IsNullOrWhiteSpace(textEditEmailRecipient.Text)) && comboBoxEditEnabledEmailNotifs.SelectedIndex == 1)
                )
            {
                IsReady = false;
            }
            else
            {
                IsReady = IsModified;
            }
            TriggerChangeNotification();
        }

        /// <summary>
        /// Fills the event control with a freshly reset Notifications only when its panel is
        /// visible, the control reports CredNotifsInitialized, and it holds no events, so existing
        /// selections are never replaced.
        /// </summary>
        private void GetDefaultNotifications(TableLayoutPanel tableLayoutPanel, EventSessionNewControl eventSessionControl)
        {
            if (tableLayoutPanel.Visible && eventSessionControl.CredNotifsInitialized && eventSessionControl.GetNotifications().Count == 0)
            {
                Notifications notifications = new Notifications();
                notifications.Reset();
                eventSessionControl.SetNotifications(notifications);
            }
        }

        /// <summary>
        /// Resizes the hosting parent and this control to fit the visible content, then moves the
        /// control to the parent's origin.
        /// </summary>
        private void ChangeControlSize()
        {
            //This condition is necessary because in some cases the control appears to be inusable. In that cases the getter methods return value are wrong.            
            if (Parent == null) return;
            // Extra height added below the measured layout.
            const int offsetHeight = 20; //Because of 2 Combobox and wait time
            // The popup layout sets the height whenever popup is Enabled; the email layout is used
            // only when email alone is Enabled. With popup Enabled, Top 10 and Height 300, the new
            // height is 10 + 300 + 20 = 330.
            if (comboBoxEditEnabledPopupNotifs.SelectedIndex == 1 || comboBoxEditEnabledEmailNotifs.SelectedIndex == 1)
            {
                int newHeight = (comboBoxEditEnabledPopupNotifs.SelectedIndex == 1
                    ? tableLayoutPopupMain.Top + tableLayoutPopupMain.Height + offsetHeight
                    : tableLayoutEmailMain.Top + tableLayoutEmailMain.Height + offsetHeight);

                //Starting point is the parent Form, ending it's this control
                Parent.SetBounds(Parent.Location.X, Parent.Location.Y, Parent.Width, newHeight);
                Location = new Point(0, 0);
                Size = new Size(Width, newHeight);
            }
            else
            {
                // With neither channel Enabled, only the popup combo panel's height counts,
                // measured from the popup layout's top.
                Parent.SetBounds(Parent.Location.X, Parent.Location.Y, Parent.Width, (tableLayoutPopupMain.Top + tableLayoutPanelPopup.Height + offsetHeight));
                Location = new Point(0, 0);
                Size = new Size(Width, (tableLayoutPopupMain.Top + tableLayoutPanelPopup.Height + offsetHeight));
            }
        }

        /// <summary>
        /// The information label is resized and given its text on every call but made visible only
        /// in multi-selection; this method does not hide it.
        /// </summary>
        private void UpdateButtons()
        {
            labelControlInformation.AutoSizeMode = LabelAutoSizeMode.None;
            labelControlInformation.Width = Width;
            labelControlInformation.Text = Resources.MultiSelectionControls;
            if (_MultiSelection)
            {
                labelControlInformation.Visible = true;
            }
            comboBoxEditEnabledPopupNotifs.Enabled = !_MultiSelection;
            tableLayoutPanelEnabledPopupNotifs.Enabled = !_MultiSelection;

            comboBoxEditEnabledEmailNotifs.Enabled = !_MultiSelection;
            tableLayoutPanelEnabledEmailNotifs.Enabled = !_MultiSelection;

            // Readiness is recomputed last, after the enabled states are set.
            GetIsReady();
        }


        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer component container when disposing is true, then defers to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationsSection));
            this.groupControlPopup = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPopupMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelPopup = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxEditEnabledPopupNotifs = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlPopup = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanelEnabledPopupNotifs = new System.Windows.Forms.TableLayoutPanel();
            this.labelPopupEvents = new DevExpress.XtraEditors.LabelControl();
            this.labelErrorPopup = new DevExpress.XtraEditors.LabelControl();
            this.labelControlRecipientPopup = new DevExpress.XtraEditors.LabelControl();
            this.textEditPopupRecipient = new DevExpress.XtraEditors.TextEdit();
            this.groupControlEmail = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanelEnabledEmailNotifs = new System.Windows.Forms.TableLayoutPanel();
            this.labelMailEvents = new DevExpress.XtraEditors.LabelControl();
            this.labelControlRecipientEmail = new DevExpress.XtraEditors.LabelControl();
            this.textEditEmailRecipient = new DevExpress.XtraEditors.TextEdit();
            this.labelErrorMail = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditEnabledEmailNotifs = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlEmail = new DevExpress.XtraEditors.LabelControl();
            this.labelControlInformation = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutEmailMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelEmail = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.eventSessionControlPopupNotifications = new ObtaTia.UserLockLibrary.Controls.EventSessionNewControl();
            this.eventSessionControlEmailNotifications = new ObtaTia.UserLockLibrary.Controls.EventSessionNewControl();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPopup)).BeginInit();
            this.tableLayoutPopupMain.SuspendLayout();
            this.tableLayoutPanelPopup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEnabledPopupNotifs.Properties)).BeginInit();
            this.tableLayoutPanelEnabledPopupNotifs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPopupRecipient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmail)).BeginInit();
            this.tableLayoutPanelEnabledEmailNotifs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmailRecipient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEnabledEmailNotifs.Properties)).BeginInit();
            this.tableLayoutEmailMain.SuspendLayout();
            this.tableLayoutPanelEmail.SuspendLayout();
            this.tableLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControlPopup
            // 
            resources.ApplyResources(this.groupControlPopup, "groupControlPopup");
            this.groupControlPopup.Name = "groupControlPopup";
            // 
            // tableLayoutPopupMain
            // 
            resources.ApplyResources(this.tableLayoutPopupMain, "tableLayoutPopupMain");
            this.tableLayoutPopupMain.Controls.Add(this.tableLayoutPanelPopup, 0, 0);
            this.tableLayoutPopupMain.Controls.Add(this.tableLayoutPanelEnabledPopupNotifs, 0, 1);
            this.tableLayoutPopupMain.Name = "tableLayoutPopupMain";
            // 
            // tableLayoutPanelPopup
            // 
            resources.ApplyResources(this.tableLayoutPanelPopup, "tableLayoutPanelPopup");
            this.tableLayoutPanelPopup.Controls.Add(this.comboBoxEditEnabledPopupNotifs, 0, 1);
            this.tableLayoutPanelPopup.Controls.Add(this.labelControlPopup, 0, 0);
            this.tableLayoutPanelPopup.Name = "tableLayoutPanelPopup";
            // 
            // comboBoxEditEnabledPopupNotifs
            // 
            resources.ApplyResources(this.comboBoxEditEnabledPopupNotifs, "comboBoxEditEnabledPopupNotifs");
            this.comboBoxEditEnabledPopupNotifs.Name = "comboBoxEditEnabledPopupNotifs";
            this.comboBoxEditEnabledPopupNotifs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditEnabledPopupNotifs.Properties.Buttons"))))});
            this.comboBoxEditEnabledPopupNotifs.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditEnabledPopupNotifs.Properties.Items"),
            resources.GetString("comboBoxEditEnabledPopupNotifs.Properties.Items1"),
            resources.GetString("comboBoxEditEnabledPopupNotifs.Properties.Items2")});
            this.comboBoxEditEnabledPopupNotifs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditEnabledPopupNotifs.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
            // 
            // labelControlPopup
            // 
            resources.ApplyResources(this.labelControlPopup, "labelControlPopup");
            this.labelControlPopup.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlPopup.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControlPopup.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControlPopup.Name = "labelControlPopup";
            // 
            // tableLayoutPanelEnabledPopupNotifs
            // 
            resources.ApplyResources(this.tableLayoutPanelEnabledPopupNotifs, "tableLayoutPanelEnabledPopupNotifs");
            this.tableLayoutPanelEnabledPopupNotifs.Controls.Add(this.labelPopupEvents, 0, 3);
            this.tableLayoutPanelEnabledPopupNotifs.Controls.Add(this.labelErrorPopup, 0, 2);
            this.tableLayoutPanelEnabledPopupNotifs.Controls.Add(this.labelControlRecipientPopup, 0, 0);
            this.tableLayoutPanelEnabledPopupNotifs.Controls.Add(this.textEditPopupRecipient, 0, 1);
            this.tableLayoutPanelEnabledPopupNotifs.Controls.Add(this.eventSessionControlPopupNotifications, 0, 4);
            this.tableLayoutPanelEnabledPopupNotifs.Name = "tableLayoutPanelEnabledPopupNotifs";
            // 
            // labelPopupEvents
            // 
            resources.ApplyResources(this.labelPopupEvents, "labelPopupEvents");
            this.labelPopupEvents.Name = "labelPopupEvents";
            // 
            // labelErrorPopup
            // 
            resources.ApplyResources(this.labelErrorPopup, "labelErrorPopup");
            this.labelErrorPopup.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelErrorPopup.Appearance.Font")));
            this.labelErrorPopup.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelErrorPopup.Appearance.ForeColor")));
            this.labelErrorPopup.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelErrorPopup.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelErrorPopup.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelErrorPopup.Name = "labelErrorPopup";
            // 
            // labelControlRecipientPopup
            // 
            resources.ApplyResources(this.labelControlRecipientPopup, "labelControlRecipientPopup");
            this.labelControlRecipientPopup.Name = "labelControlRecipientPopup";
            // 
            // textEditPopupRecipient
            // 
            resources.ApplyResources(this.textEditPopupRecipient, "textEditPopupRecipient");
            this.textEditPopupRecipient.Name = "textEditPopupRecipient";
            this.textEditPopupRecipient.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.textEditPopupRecipient.Properties.NullValuePrompt = resources.GetString("textEditPopupRecipient.Properties.NullValuePrompt");
            this.textEditPopupRecipient.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditPopupRecipient.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditPopupRecipient.EditValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // groupControlEmail
            // 
            resources.ApplyResources(this.groupControlEmail, "groupControlEmail");
            this.groupControlEmail.Name = "groupControlEmail";
            // 
            // tableLayoutPanelEnabledEmailNotifs
            // 
            resources.ApplyResources(this.tableLayoutPanelEnabledEmailNotifs, "tableLayoutPanelEnabledEmailNotifs");
            this.tableLayoutPanelEnabledEmailNotifs.Controls.Add(this.labelMailEvents, 0, 3);
            this.tableLayoutPanelEnabledEmailNotifs.Controls.Add(this.labelControlRecipientEmail, 0, 0);
            this.tableLayoutPanelEnabledEmailNotifs.Controls.Add(this.textEditEmailRecipient, 0, 1);
            this.tableLayoutPanelEnabledEmailNotifs.Controls.Add(this.labelErrorMail, 0, 2);
            this.tableLayoutPanelEnabledEmailNotifs.Controls.Add(this.eventSessionControlEmailNotifications, 0, 4);
            this.tableLayoutPanelEnabledEmailNotifs.Name = "tableLayoutPanelEnabledEmailNotifs";
            // 
            // labelMailEvents
            // 
            resources.ApplyResources(this.labelMailEvents, "labelMailEvents");
            this.labelMailEvents.Name = "labelMailEvents";
            // 
            // labelControlRecipientEmail
            // 
            resources.ApplyResources(this.labelControlRecipientEmail, "labelControlRecipientEmail");
            this.labelControlRecipientEmail.Name = "labelControlRecipientEmail";
            // 
            // textEditEmailRecipient
            // 
            resources.ApplyResources(this.textEditEmailRecipient, "textEditEmailRecipient");
            this.textEditEmailRecipient.Name = "textEditEmailRecipient";
            this.textEditEmailRecipient.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.textEditEmailRecipient.Properties.NullValuePrompt = resources.GetString("textEditEmailRecipient.Properties.NullValuePrompt");
            this.textEditEmailRecipient.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditEmailRecipient.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditEmailRecipient.EditValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // labelErrorMail
            // 
            resources.ApplyResources(this.labelErrorMail, "labelErrorMail");
            this.labelErrorMail.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelErrorMail.Appearance.Font")));
            this.labelErrorMail.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelErrorMail.Appearance.ForeColor")));
            this.labelErrorMail.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelErrorMail.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelErrorMail.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelErrorMail.Name = "labelErrorMail";
            // 
            // comboBoxEditEnabledEmailNotifs
            // 
            resources.ApplyResources(this.comboBoxEditEnabledEmailNotifs, "comboBoxEditEnabledEmailNotifs");
            this.comboBoxEditEnabledEmailNotifs.Name = "comboBoxEditEnabledEmailNotifs";
            this.comboBoxEditEnabledEmailNotifs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditEnabledEmailNotifs.Properties.Buttons"))))});
            this.comboBoxEditEnabledEmailNotifs.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditEnabledEmailNotifs.Properties.Items"),
            resources.GetString("comboBoxEditEnabledEmailNotifs.Properties.Items1"),
            resources.GetString("comboBoxEditEnabledEmailNotifs.Properties.Items2")});
            this.comboBoxEditEnabledEmailNotifs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditEnabledEmailNotifs.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
            // 
            // labelControlEmail
            // 
            resources.ApplyResources(this.labelControlEmail, "labelControlEmail");
            this.labelControlEmail.Name = "labelControlEmail";
            // 
            // labelControlInformation
            // 
            this.labelControlInformation.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlInformation.Appearance.Font")));
            resources.ApplyResources(this.labelControlInformation, "labelControlInformation");
            this.labelControlInformation.Name = "labelControlInformation";
            // 
            // tableLayoutEmailMain
            // 
            resources.ApplyResources(this.tableLayoutEmailMain, "tableLayoutEmailMain");
            this.tableLayoutEmailMain.Controls.Add(this.tableLayoutPanelEnabledEmailNotifs, 0, 1);
            this.tableLayoutEmailMain.Controls.Add(this.tableLayoutPanelEmail, 0, 0);
            this.tableLayoutEmailMain.Name = "tableLayoutEmailMain";
            // 
            // tableLayoutPanelEmail
            // 
            resources.ApplyResources(this.tableLayoutPanelEmail, "tableLayoutPanelEmail");
            this.tableLayoutPanelEmail.Controls.Add(this.labelControlEmail, 0, 0);
            this.tableLayoutPanelEmail.Controls.Add(this.comboBoxEditEnabledEmailNotifs, 0, 1);
            this.tableLayoutPanelEmail.Name = "tableLayoutPanelEmail";
            // 
            // tableLayoutMain
            // 
            resources.ApplyResources(this.tableLayoutMain, "tableLayoutMain");
            this.tableLayoutMain.Controls.Add(this.groupControlPopup, 0, 0);
            this.tableLayoutMain.Controls.Add(this.groupControlEmail, 1, 0);
            this.tableLayoutMain.Controls.Add(this.tableLayoutEmailMain, 1, 1);
            this.tableLayoutMain.Controls.Add(this.tableLayoutPopupMain, 0, 1);
            this.tableLayoutMain.Name = "tableLayoutMain";
            // 
            // eventSessionControlPopupNotifications
            // 
            resources.ApplyResources(this.eventSessionControlPopupNotifications, "eventSessionControlPopupNotifications");
            this.eventSessionControlPopupNotifications.Name = "eventSessionControlPopupNotifications";
            this.eventSessionControlPopupNotifications.OnChanged += new System.EventHandler(this.OnChanged);
            // 
            // eventSessionControlEmailNotifications
            // 
            resources.ApplyResources(this.eventSessionControlEmailNotifications, "eventSessionControlEmailNotifications");
            this.eventSessionControlEmailNotifications.Name = "eventSessionControlEmailNotifications";
            this.eventSessionControlEmailNotifications.OnChanged += new System.EventHandler(this.OnChanged);
            // 
            // NotificationsSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("NotificationsSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutMain);
            this.Controls.Add(this.labelControlInformation);
            this.Name = "NotificationsSection";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPopup)).EndInit();
            this.tableLayoutPopupMain.ResumeLayout(false);
            this.tableLayoutPopupMain.PerformLayout();
            this.tableLayoutPanelPopup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEnabledPopupNotifs.Properties)).EndInit();
            this.tableLayoutPanelEnabledPopupNotifs.ResumeLayout(false);
            this.tableLayoutPanelEnabledPopupNotifs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPopupRecipient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmail)).EndInit();
            this.tableLayoutPanelEnabledEmailNotifs.ResumeLayout(false);
            this.tableLayoutPanelEnabledEmailNotifs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmailRecipient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEnabledEmailNotifs.Properties)).EndInit();
            this.tableLayoutEmailMain.ResumeLayout(false);
            this.tableLayoutEmailMain.PerformLayout();
            this.tableLayoutPanelEmail.ResumeLayout(false);
            this.tableLayoutMain.ResumeLayout(false);
            this.tableLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
