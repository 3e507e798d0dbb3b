/*
 * Dialog for choosing an account to protect: a name picked through a directory picker or an OU
 * browser, an account type, a temporary flag with a start and end date, and an optional existing
 * protected account of the same type to copy settings from. The shorter constructors chain into
 * the full one, defaulting to a window from today to seven days later. Type changes rebuild the
 * copy-from list through LoadOptionSetting. Name and date edits run UpdateButtons, which gates the
 * OK button. The wizard button closes the form with LaunchWizard set instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ObtaTia.ConfigurationItems;
using ObtaTia.UserLockLibrary.Properties;
using NativeLibrary;

namespace ObtaTia.UserLockLibrary.Forms
{
    /// <summary>
    /// Dialog built on BaseForm; splitContainer1, panelControl1 and the simpleButton controls are
    /// used here but declared outside this class.
    /// </summary>
    public class TemporaryForm : BaseForm
    {
        /// <summary>
        /// Defaults to a permanent user account with no existing account and a one-week window
        /// starting today.
        /// </summary>
        public TemporaryForm(UserLockServer userlockServer)
            : this(userlockServer, null, ProtectedAccountType.User, false, DateTime.Today, DateTime.Today.AddDays(7))
        {
        }

        public TemporaryForm(UserLockServer userlockServer, ProtectedAccountType paType, bool temporary)
            : this(userlockServer, null, paType, temporary, DateTime.Today, DateTime.Today.AddDays(7))
        {
        }

        public TemporaryForm(UserLockServer userlockServer, ProtectedAccount protectedAccount, ProtectedAccountType paType, bool temporary)
            : this(userlockServer, protectedAccount, paType, temporary, DateTime.Today, DateTime.Today.AddDays(7))
        {
        }

        /// <summary>
        /// Base form height; a temporary account adds 90 pixels for the date rows, so 340 becomes
        /// 430.
        /// </summary>
        int iHeight = 340;
        int _iCopyCorresponding = -1;
        /// <summary>
        /// Index in the copy-from list of the entry whose Identifier matches _ProtectedAccount;
        /// stays -1 when there is none.
        /// </summary>
        int _iPaCorresponding = -1;
        int _iCopySettingFrom = -1;
        private UserLockServer _UserLockServer;
        private ProtectedAccount _ProtectedAccount;

        /// <summary>
        /// The item lists must be filled before AccountType is assigned. LoadOptionSetting must run
        /// after it, because it filters by AccountType.
        /// </summary>
        public TemporaryForm(UserLockServer userlockServer, ProtectedAccount protectedAccount, ProtectedAccountType paType, bool temporary, DateTime startDate, DateTime endDate)
        {
            InitializeComponent();
            ActiveControl = buttonEditAccountName;

            labelStartDate.Text = Resources.StartDate;
            labelEndDate.Text = Resources.EndDate;
            Title = Resources.NewAccountToProtect;

            radioAccount.Properties.Items[0].Description = Resources.No;
            radioAccount.Properties.Items[1].Description = Resources.Yes;

            pictureEditHelp.ToolTipTitle = Resources.TemporaryProtectedAccount;
            pictureEditHelp.ToolTip = Resources.TemporaryProtectedAccount_ToolTip;

            _UserLockServer = userlockServer;
            _ProtectedAccount = protectedAccount;
            // Must precede EnableConfigDates and the resize, which both read IsTemporary back from
            // the radio group.
            IsTemporary = temporary;
            Text = temporary ? Resources.ProtectedAccountsTemporary : Resources.ProtectedAccounts;

            EnableConfigDates();

            Size = new Size(Width, temporary ? iHeight + 90 : iHeight);

            simpleButtonReset.Visible = false;
            // OK starts disabled and is re-evaluated only by UpdateButtons, when the name or dates
            // change or the picker is used.
            simpleButtonOk.Enabled = false;

            AccountName = protectedAccount != null ? protectedAccount.AccountName : "";
            StartDate = startDate;
            EndDate = endDate;

            imageComboBoxAccountType.Properties.Items.Clear();
            imageComboBoxAccountType.Properties.Items.Add(new ImageComboBoxItem(Resources.User,
                ProtectedAccountType.User));
            imageComboBoxAccountType.Properties.Items.Add(new ImageComboBoxItem(Resources.Group,
                ProtectedAccountType.Group));
            imageComboBoxAccountType.Properties.Items.Add(new ImageComboBoxItem(Resources.OrganizationalUnit,
                ProtectedAccountType.Ou));

            AccountType = paType;

            LoadOptionSetting();
        }

        /// <summary>
        /// Stored in the radio group, so it always reflects the user's current choice rather than a
        /// separate field.
        /// </summary>
        public bool IsTemporary
        {
            get { return (bool)radioAccount.EditValue; }
            set { radioAccount.EditValue = value; }
        }

        public ProtectedAccountType AccountType
        {
            get { return (ProtectedAccountType)imageComboBoxAccountType.EditValue; }
            set { imageComboBoxAccountType.EditValue = value; }
        }

        public string AccountName
        {
            get { return buttonEditAccountName.Text; }
            set { buttonEditAccountName.Text = value; }
        }

        public DateTime StartDate
        {
            get { return dateTimeConfigStart.DateTime; }
            set { dateTimeConfigStart.DateTime = value; }
        }

        public DateTime EndDate
        {
            get { return dateTimeConfigEnd.DateTime; }
            set { dateTimeConfigEnd.DateTime = value; }
        }

        public bool LaunchWizard
        {
            get; 
            set;
        }

        /// <summary>
        /// Index 0 is the "No" entry that LoadOptionSetting adds first, which yields an empty
        /// string. Any other index holds a ProtectedAccount as its value, so its Identifier is
        /// returned.
        /// </summary>
        public string IdPaToCopyCfgFrom
        {
            get
            {
                if (imageComboBoxPaSetting.SelectedIndex != 0)
                {
                    return ((ProtectedAccount)imageComboBoxPaSetting.EditValue).Identifier;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        #region Form Events

        private void TemporaryForm_Load(object sender, EventArgs e)
        {
            // Reset on each load so the flag is true only when the wizard button closed the form.
            LaunchWizard = false;
        }
        #endregion

        /// <summary>
        /// Rebuilds the copy-from list from scratch and resets the selection to "No", so a type
        /// change discards the earlier choice.
        /// </summary>
        private void LoadOptionSetting()
        {
            imageComboBoxPaSetting.Properties.Items.Clear();
            imageComboBoxPaSetting.Properties.Items.Add(new ImageComboBoxItem(Resources.No, null, -1));

            if (_UserLockServer.ProtectedAccounts.Count > 0)
            {
                string sDisplay;
                int iTemp;

                foreach (ProtectedAccount paTemp in _UserLockServer.ProtectedAccounts)
                {
                    // Only accounts of the currently selected type are offered. A group account is
                    // hidden while User is selected.
                    if (paTemp.Type == AccountType)
                    {
                        // Temporary accounts get the localized suffix; others keep a trailing
                        // space from the format string.
                        sDisplay = string.Format("{0} {1}", paTemp.AccountName, paTemp.IsTemporary ? Resources.temporary : "");
                        // Image 0 for users and 1 for groups; OUs get -1, so they show no image.
                        iTemp = imageComboBoxPaSetting.Properties.Items.Add(new ImageComboBoxItem(sDisplay, paTemp, paTemp.Type == ProtectedAccountType.User ? 0 : paTemp.Type == ProtectedAccountType.Group ? 1 : -1));

                        if (_ProtectedAccount != null && paTemp.Identifier == _ProtectedAccount.Identifier)
                        {
                            _iPaCorresponding = iTemp;
                        }
                    }
                }
            }

            imageComboBoxPaSetting.SelectedIndex = 0;
        }

        #region Control Events

        /// <summary>
        /// Users and groups come from the directory picker against the server's address, owned by
        /// the active form. OUs come from OuBrowseForm, preselected with the current text.
        /// </summary>
        private void buttonEditAccountName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string accountNamePicked = "";

            switch (AccountType)
            {
                case ProtectedAccountType.User:
                    accountNamePicked = AdObjectPicker.SelectUser(Form.ActiveForm.Handle,
                        _UserLockServer.ServerAddress, true);
                    break;

                case ProtectedAccountType.Group:
                    accountNamePicked = AdObjectPicker.SelectGroup(Form.ActiveForm.Handle,
                        _UserLockServer.ServerAddress, true);
                    break;

                case ProtectedAccountType.Ou:
                    OuBrowseForm ouBrowseForm = new OuBrowseForm();
                    if (!string.IsNullOrEmpty(buttonEditAccountName.Text))
                    {
                        ouBrowseForm.SelectedOu = buttonEditAccountName.Text;
                    }
                    if (ouBrowseForm.ShowDialog(this) == DialogResult.OK)
                    {
                        accountNamePicked = ouBrowseForm.SelectedOu;
                    }
                    break;
            }
            // A cancelled or empty pick keeps the name already typed.
            if (!string.IsNullOrEmpty(accountNamePicked))
            {
                AccountName = accountNamePicked;
            }
            UpdateButtons();            
        }

        private void imageComboBoxAccountType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Assigns the new selection back through AccountType before the list that depends on
            // it is rebuilt.
            AccountType = (ProtectedAccountType) imageComboBoxAccountType.EditValue;
            LoadOptionSetting();
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // OK needs a non-blank name and StartDate strictly before EndDate. Equal dates, for
            // example, disable it.
            simpleButtonOk.Enabled = !(string.IsNullOrWhiteSpace(AccountName) || StartDate >= EndDate);

            // The date rule also applies when the account is permanent and the date controls are
            // disabled. The default today-to-next-week range passes it.
            if (StartDate >= EndDate)
            {
                // Both pickers get red borders together so the conflicting pair is visible; the
                // borders clear once the order is valid.
                dateTimeConfigStart.UseBorderColor = true;
                dateTimeConfigStart.BorderColor = Color.Red;
                dateTimeConfigEnd.UseBorderColor = true;
                dateTimeConfigEnd.BorderColor = Color.Red;
            }
            else
            {
                dateTimeConfigStart.UseBorderColor = false;
                dateTimeConfigEnd.UseBorderColor = false;
            }
        }

        private void EnableConfigDates()
        {
            // All four date controls follow the label's state, which follows IsTemporary.
            labelStartDate.Enabled = IsTemporary;
            dateTimeConfigStart.Enabled = labelStartDate.Enabled;
            labelEndDate.Enabled = labelStartDate.Enabled;
            dateTimeConfigEnd.Enabled = labelStartDate.Enabled;
        }

        #endregion

        private void buttonEditAccountName_EditValueChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void dateTimeConfig_OnChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void radioAccount_EditValueChanged(object sender, EventArgs e)
        {
            // Repeats the constructor's title and height logic so toggling the radio keeps them in
            // step.
            Text = IsTemporary ? Resources.ProtectedAccountsTemporary : Resources.ProtectedAccounts;
            EnableConfigDates();
            Size = new Size(Width, IsTemporary ? iHeight + 90 : iHeight);
        }

        private void buttonWizard_Click(object sender, EventArgs e)
        {
            // Set before Close so the flag is already true when the code that showed the form
            // regains control.
            LaunchWizard = true;
            Close();
        }

        #region Designer

        private IContainer components;
        private DateTimeConfig dateTimeConfigEnd;
        private DateTimeConfig dateTimeConfigStart;
        private LabelControl labelEndDate;
        private LabelControl labelStartDate;
        private LabelControl labelAccountName;
        private LabelControl labelAccountType;
        private ButtonEdit buttonEditAccountName;
        private ImageCollection imageCollection1;
        private ImageComboBoxEdit imageComboBoxPaSetting;
        private LabelControl labelPaTempoRadioButton;
        private GroupControl groupOptions;
        private ImageComboBoxEdit imageComboBoxAccountType;
        private RadioGroup radioAccount;
        private LabelControl labelControl2;
        private SplitContainer splitContainer2;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureEdit pictureEditHelp;
        private SimpleButton buttonWizard;

        protected override void Dispose(bool disposing)
        {
            // The components container owns imageCollection1, so disposing it releases the images.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires every event handler used above. Layout is
        /// suspended and each ISupportInitialize control is bracketed by BeginInit/EndInit so
        /// properties apply as a batch. The fixed dates set here are overwritten by the
        /// constructor's StartDate and EndDate.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TemporaryForm));
            dateTimeConfigEnd = new DateTimeConfig();
            dateTimeConfigStart = new DateTimeConfig();
            labelEndDate = new LabelControl();
            labelStartDate = new LabelControl();
            labelAccountName = new LabelControl();
            labelAccountType = new LabelControl();
            buttonEditAccountName = new ButtonEdit();
            imageCollection1 = new ImageCollection(components);
            imageComboBoxPaSetting = new ImageComboBoxEdit();
            labelPaTempoRadioButton = new LabelControl();
            groupOptions = new GroupControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            pictureEditHelp = new PictureEdit();
            labelControl2 = new LabelControl();
            radioAccount = new RadioGroup();
            imageComboBoxAccountType = new ImageComboBoxEdit();
            splitContainer2 = new SplitContainer();
            buttonWizard = new SimpleButton();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)buttonEditAccountName.Properties).BeginInit();
            ((ISupportInitialize)imageCollection1).BeginInit();
            ((ISupportInitialize)imageComboBoxPaSetting.Properties).BeginInit();
            ((ISupportInitialize)groupOptions).BeginInit();
            groupOptions.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)pictureEditHelp.Properties).BeginInit();
            ((ISupportInitialize)radioAccount.Properties).BeginInit();
            ((ISupportInitialize)imageComboBoxAccountType.Properties).BeginInit();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.TabStop = false;
            // 
            // panelControl1
            // 
            panelControl1.Appearance.BackColor = (Color)resources.GetObject("panelControl1.Appearance.BackColor");
            panelControl1.Appearance.BorderColor = (Color)resources.GetObject("panelControl1.Appearance.BorderColor");
            panelControl1.Appearance.Options.UseBackColor = true;
            panelControl1.Appearance.Options.UseBorderColor = true;
            panelControl1.Controls.Add(buttonWizard);
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.LookAndFeel.Style = LookAndFeelStyle.Flat;
            panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            panelControl1.Controls.SetChildIndex(simpleButtonReset, 0);
            panelControl1.Controls.SetChildIndex(buttonWizard, 0);
            // 
            // simpleButtonReset
            // 
            resources.ApplyResources(simpleButtonReset, "simpleButtonReset");
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(simpleButtonOk, "simpleButtonOk");
            // 
            // dateTimeConfigEnd
            // 
            dateTimeConfigEnd.Appearance.BackColor = (Color)resources.GetObject("dateTimeConfigEnd.Appearance.BackColor");
            dateTimeConfigEnd.Appearance.Options.UseBackColor = true;
            dateTimeConfigEnd.BorderColor = Color.Empty;
            dateTimeConfigEnd.Date = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            dateTimeConfigEnd.DateTime = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            resources.ApplyResources(dateTimeConfigEnd, "dateTimeConfigEnd");
            dateTimeConfigEnd.Name = "dateTimeConfigEnd";
            dateTimeConfigEnd.ParentDisplayName = null;
            dateTimeConfigEnd.ReceiveNotifications = false;
            dateTimeConfigEnd.SendNotifications = false;
            dateTimeConfigEnd.Time = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            dateTimeConfigEnd.UseBorderColor = false;
            dateTimeConfigEnd.OnChanged += new EventHandler(dateTimeConfig_OnChanged);
            // 
            // dateTimeConfigStart
            // 
            dateTimeConfigStart.Appearance.BackColor = (Color)resources.GetObject("dateTimeConfigStart.Appearance.BackColor");
            dateTimeConfigStart.Appearance.Options.UseBackColor = true;
            dateTimeConfigStart.BorderColor = Color.Empty;
            dateTimeConfigStart.Date = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            dateTimeConfigStart.DateTime = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            resources.ApplyResources(dateTimeConfigStart, "dateTimeConfigStart");
            dateTimeConfigStart.Name = "dateTimeConfigStart";
            dateTimeConfigStart.ParentDisplayName = null;
            dateTimeConfigStart.ReceiveNotifications = false;
            dateTimeConfigStart.SendNotifications = false;
            dateTimeConfigStart.Time = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            dateTimeConfigStart.UseBorderColor = false;
            dateTimeConfigStart.OnChanged += new EventHandler(dateTimeConfig_OnChanged);
            // 
            // labelEndDate
            // 
            labelEndDate.Appearance.ForeColor = (Color)resources.GetObject("labelEndDate.Appearance.ForeColor");
            resources.ApplyResources(labelEndDate, "labelEndDate");
            labelEndDate.Name = "labelEndDate";
            // 
            // labelStartDate
            // 
            labelStartDate.Appearance.ForeColor = (Color)resources.GetObject("labelStartDate.Appearance.ForeColor");
            resources.ApplyResources(labelStartDate, "labelStartDate");
            labelStartDate.Name = "labelStartDate";
            // 
            // labelAccountName
            // 
            resources.ApplyResources(labelAccountName, "labelAccountName");
            labelAccountName.Name = "labelAccountName";
            // 
            // labelAccountType
            // 
            resources.ApplyResources(labelAccountType, "labelAccountType");
            labelAccountType.Name = "labelAccountType";
            // 
            // buttonEditAccountName
            // 
            resources.ApplyResources(buttonEditAccountName, "buttonEditAccountName");
            buttonEditAccountName.Name = "buttonEditAccountName";
            buttonEditAccountName.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("buttonEditAccountName.Properties.Buttons"))});
            buttonEditAccountName.ButtonClick += new ButtonPressedEventHandler(buttonEditAccountName_ButtonClick);
            buttonEditAccountName.EditValueChanged += new EventHandler(buttonEditAccountName_EditValueChanged);
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            // 
            // imageComboBoxPaSetting
            // 
            resources.ApplyResources(imageComboBoxPaSetting, "imageComboBoxPaSetting");
            imageComboBoxPaSetting.Name = "imageComboBoxPaSetting";
            imageComboBoxPaSetting.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("imageComboBoxPaSetting.Properties.Buttons"))});
            imageComboBoxPaSetting.Properties.SmallImages = imageCollection1;
            // 
            // labelPaTempoRadioButton
            // 
            resources.ApplyResources(labelPaTempoRadioButton, "labelPaTempoRadioButton");
            labelPaTempoRadioButton.Name = "labelPaTempoRadioButton";
            // 
            // groupOptions
            // 
            resources.ApplyResources(groupOptions, "groupOptions");
            groupOptions.Appearance.BackColor = (Color)resources.GetObject("groupOptions.Appearance.BackColor");
            groupOptions.Appearance.Options.UseBackColor = true;
            groupOptions.Controls.Add(tableLayoutPanel1);
            groupOptions.Controls.Add(dateTimeConfigStart);
            groupOptions.Controls.Add(imageComboBoxPaSetting);
            groupOptions.Controls.Add(labelStartDate);
            groupOptions.Controls.Add(labelControl2);
            groupOptions.Controls.Add(labelEndDate);
            groupOptions.Controls.Add(radioAccount);
            groupOptions.Controls.Add(dateTimeConfigEnd);
            groupOptions.Name = "groupOptions";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(pictureEditHelp, 0, 0);
            tableLayoutPanel1.Controls.Add(labelPaTempoRadioButton, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pictureEditHelp
            // 
            resources.ApplyResources(pictureEditHelp, "pictureEditHelp");
            pictureEditHelp.EditValue = Resources.help_icon_2;
            pictureEditHelp.Name = "pictureEditHelp";
            pictureEditHelp.Properties.Appearance.BackColor = (Color)resources.GetObject("pictureEditHelp.Properties.Appearance.BackColor");
            pictureEditHelp.Properties.Appearance.Options.UseBackColor = true;
            pictureEditHelp.Properties.BorderStyle = BorderStyles.NoBorder;
            // 
            // labelControl2
            // 
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            // 
            // radioAccount
            // 
            resources.ApplyResources(radioAccount, "radioAccount");
            radioAccount.Name = "radioAccount";
            radioAccount.Properties.Appearance.BackColor = (Color)resources.GetObject("radioAccount.Properties.Appearance.BackColor");
            radioAccount.Properties.Appearance.ForeColor = (Color)resources.GetObject("radioAccount.Properties.Appearance.ForeColor");
            radioAccount.Properties.Appearance.Options.UseBackColor = true;
            radioAccount.Properties.Appearance.Options.UseForeColor = true;
            radioAccount.Properties.BorderStyle = BorderStyles.NoBorder;
            radioAccount.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(resources.GetObject("radioAccount.Properties.Items"), resources.GetString("radioAccount.Properties.Items1")),
                new RadioGroupItem(resources.GetObject("radioAccount.Properties.Items2"), resources.GetString("radioAccount.Properties.Items3"))});
            radioAccount.EditValueChanged += new EventHandler(radioAccount_EditValueChanged);
            // 
            // imageComboBoxAccountType
            // 
            resources.ApplyResources(imageComboBoxAccountType, "imageComboBoxAccountType");
            imageComboBoxAccountType.Name = "imageComboBoxAccountType";
            imageComboBoxAccountType.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("imageComboBoxAccountType.Properties.Buttons"))});
            imageComboBoxAccountType.SelectedIndexChanged += new EventHandler(imageComboBoxAccountType_SelectedIndexChanged);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(splitContainer2, "splitContainer2");
            splitContainer2.FixedPanel = FixedPanel.Panel1;
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.BackColor = Color.White;
            splitContainer2.Panel1.Controls.Add(buttonEditAccountName);
            splitContainer2.Panel1.Controls.Add(labelAccountName);
            splitContainer2.Panel1.Controls.Add(labelAccountType);
            splitContainer2.Panel1.Controls.Add(imageComboBoxAccountType);
            splitContainer2.Panel2.Controls.Add(groupOptions);
            // 
            // buttonWizard
            // 
            resources.ApplyResources(buttonWizard, "buttonWizard");
            buttonWizard.Name = "buttonWizard";
            buttonWizard.Click += new EventHandler(buttonWizard_Click);
            // 
            // TemporaryForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "TemporaryForm";
            Load += new EventHandler(TemporaryForm_Load);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((ISupportInitialize)buttonEditAccountName.Properties).EndInit();
            ((ISupportInitialize)imageCollection1).EndInit();
            ((ISupportInitialize)imageComboBoxPaSetting.Properties).EndInit();
            ((ISupportInitialize)groupOptions).EndInit();
            groupOptions.ResumeLayout(false);
            groupOptions.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)pictureEditHelp.Properties).EndInit();
            ((ISupportInitialize)radioAccount.Properties).EndInit();
            ((ISupportInitialize)imageComboBoxAccountType.Properties).EndInit();
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel1.PerformLayout();
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
