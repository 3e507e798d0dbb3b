/*
 * Runs a three-page dialog that gathers what is needed to protect a new account: the account type,
 * an account name picked from the directory or typed in, an optional existing account whose
 * settings are to be copied, and an optional validity period. The caller reads the result from the
 * public properties after the dialog closes with OK, while the Advanced button sets LaunchAdvanced
 * and closes with Cancel. The type chosen on the first page drives the label text, the picker used
 * by Search, and which existing accounts fill the copy list, which is rebuilt each time the user
 * leaves the account page. UpdateButtons enables Finish only for a non-blank name and, for a
 * temporary account, a start date earlier than the end date.
 */
namespace ObtaTia.UserLockLibrary.Wizard
{
    using ObtaTia.ConfigurationItems;
    using ObtaTia.DocumentLibrary.Controls;
    using ObtaTia.DocumentLibrary.Forms;
    using ObtaTia.UserLockLibrary.Forms;
    using ObtaTia.UserLockLibrary.Properties;
    using NativeLibrary;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraWizard;

    public class ProtectedAccountWizardForm : DialogFormBase
    {
        private System.ComponentModel.IContainer components;
        private CustomWizardControl wizardProtectedAccount;
        private WelcomeWizardPage welcomePageAccountType;
        private CompletionWizardPage completionPageOption;
        private WizardPage pageSelectAccount;
        private LabelControl labelAccountTypePage1;
        private RadioGroup radioGroupAcccountType;
        /// <summary>
        /// Supplies both the existing protected accounts for the copy list and the server address
        /// passed to the directory pickers.
        /// </summary>
        private UserLockServer _UserLockServer;
        private ProtectedAccount _ProtectedAccount;
        private SimpleButton buttonSearch;
        private TextEdit textEditSearch;
        private LabelControl labelSelect;
        private int _iPaCorresponding = -1;
        private DateTimeConfig dateTimeConfigStart;
        private LabelControl labelStartDate;
        private LabelControl labelEndDate;
        private DateTimeConfig dateTimeConfigEnd;
        private RadioGroup radioAccount;
        private LabelControl labelTempoPaNote;
        private LabelControl labelTempoPa;
        private ImageComboBoxEdit imageComboBoxPaSetting;
        private LabelControl labelOptionCopySetting;
        private ProtectedAccountType _PaType = ProtectedAccountType.User;
        protected DevExpress.Utils.ImageCollection imageCollectionTreeView;
        /// <summary>
        /// Kept in step with the search text box in both directions, so it holds whatever is typed
        /// as well as what a picker returns.
        /// </summary>
        private string _AccountName = string.Empty;
        private ImageCollection imageCollection1;
        private LabelControl labelSelectOuNote;

        /// <summary>
        /// InitializeComponent must run first because every setter below writes to controls it
        /// creates. Only the name of protectedAccount is used, as the default text, and
        /// userLockServer is dereferenced later by Search and the copy list.
        /// </summary>
        public ProtectedAccountWizardForm(UserLockServer userLockServer, ProtectedAccount protectedAccount, ProtectedAccountType paType, bool temporary)
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            _UserLockServer = userLockServer;
            _PaType = paType;

            //base
            this.Text = Resources.ProtectANewAccount;

            //welcome page
            this.labelAccountTypePage1.Text = Resources.TypeAccountProtect;

            //pageSelectAccount
            this.labelSelect.Text = Resources.UserAccountProtect;

            this.buttonSearch.Text = Resources.Search;

            // labelSelectAccount
            this.labelSelect.Text = Resources.UserAccountProtect;

            //labelSelectOuNote
            this.labelSelectOuNote.Text = Resources.OuAccountProtectNote;

            //labelOptionCopySetting
            this.labelOptionCopySetting.Text = Resources.CopySettingsFromPa;

            //labelTempoPa
            this.labelTempoPa.Text = Resources.TemporaryPa;

            //labelTempoPaNote
            this.labelTempoPaNote.Text = Resources.TemporaryPaNote; 

            //radioAccount
            this.radioAccount.Properties.Items[0].Description = Resources.No;
            this.radioAccount.Properties.Items[1].Description = Resources.Yes;

            //labelStartDate
            this.labelStartDate.Text = Resources.StartDate;
            this.labelEndDate.Text = Resources.EndDate;

            //default Values
            if (protectedAccount != null)
                this.AccountName = protectedAccount.AccountName;
            this.IsTemporary = temporary;
            // A temporary account defaults to starting tomorrow and ending a week after that, e.g.
            // opened on the 10th it runs from the 11th to the 18th, so the date check passes at
            // once.
            this.StartDate = DateTime.Today.AddDays(1);
            this.EndDate = DateTime.Today.AddDays(8);
            // Called directly so the date fields match IsTemporary even when setting it to the
            // current value raised no change event.
            EnableConfigDates();

            // wizardType
            radioGroupAcccountType.Properties.Items.Clear();
            radioGroupAcccountType.Properties.Items.Add(new RadioGroupItem(ProtectedAccountType.User, Resources.User));
            radioGroupAcccountType.Properties.Items.Add(new RadioGroupItem(ProtectedAccountType.Group, Resources.Group));
            radioGroupAcccountType.Properties.Items.Add(new RadioGroupItem(ProtectedAccountType.Ou, Resources.OrganizationalUnit));
            // Any paType other than User or Group selects the Ou item at index 2.
            radioGroupAcccountType.SelectedIndex = (_PaType == ProtectedAccountType.User ? 
                                                        0 
                                                        : (_PaType == ProtectedAccountType.Group ? 
                                                            1
                                                            : 2)
                                                    );
        }
        /// <summary>
        /// Holds the type selected before the latest change, recorded by the EditValueChanging
        /// handler, so NextClick can clear a name picked for another type.
        /// </summary>
        private ProtectedAccountType OldAccountType { get; set; }
        public ProtectedAccountType AccountType
        {
            get
            {
                // Maps indexes 0, 1 and 2 to enum values 1, 2 and 3, so it relies on the enum
                // numbering following the item order; with no selection the index is -1 and the
                // cast yields 0.
                return (ProtectedAccountType)(radioGroupAcccountType.SelectedIndex + 1);
            }
        }

        public string AccountName
        {
            get
            {
                return _AccountName;
            }
            // Writing the text box raises its TextChanged handler, which also recomputes whether
            // Next is allowed on the account page.
            set
            {
                _AccountName = value;
                textEditSearch.Text = _AccountName;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return dateTimeConfigStart.DateTime;
            }
            set
            {
                dateTimeConfigStart.DateTime = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return dateTimeConfigEnd.DateTime;
            }
            set
            {
                dateTimeConfigEnd.DateTime = value;
            }
        }

        public bool IsTemporary
        {
            get
            {
                // Unboxes the edit value; the radio items hold only false and true, set in
                // InitializeComponent.
                return (bool)radioAccount.EditValue;
            }
            set
            {
                radioAccount.EditValue = value;
            }
        }
        public bool LaunchAdvanced {get; set;}

        /// <summary>
        /// Index 0 is the No entry that LoadOptionSetting always adds first, so it yields an empty
        /// string; any other item carries the ProtectedAccount stored as its value.
        /// </summary>
        public string IdPaToCopyCfgFrom
        {
            get
            {
                if (imageComboBoxPaSetting.SelectedIndex == 0)
                    return string.Empty;
                return ((ProtectedAccount)imageComboBoxPaSetting.EditValue).Identifier;  
            }
        }

        /// <summary>
        /// Steps back explicitly: from the account page to the welcome page, and from the option
        /// page to the account page.
        /// </summary>
        private void wizardControlProtectedAccount_ButtonPreviousClick(System.Object sender, System.EventArgs e)
        {
            if (wizardProtectedAccount.SelectedPage == pageSelectAccount)
            {
                wizardProtectedAccount.SelectedPage = this.welcomePageAccountType;
            }
            else if (wizardProtectedAccount.SelectedPage == completionPageOption)
            {
                wizardProtectedAccount.SelectedPage = pageSelectAccount;
            }
        }

        private void wizardProtectedAccount_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (wizardProtectedAccount.SelectedPage == welcomePageAccountType)
            {
                labelSelectOuNote.Visible = (this.AccountType == ProtectedAccountType.Ou);
                switch (this.AccountType)
                {
                    case ProtectedAccountType.User:
                        labelSelect.Text = Resources.UserAccountProtect;
                        break;
                    case ProtectedAccountType.Group:
                        labelSelect.Text = Resources.GroupAccountProtect;
                        break;
                    case ProtectedAccountType.Ou:
                        labelSelect.Text = Resources.OuAccountProtect;
                        break;
                }
                // Clears the name only when the type really changed from a recorded earlier type
                // other than None, then records the new type.
                if (this.OldAccountType != this.AccountType && this.OldAccountType != ProtectedAccountType.None)
                {
                    AccountName = string.Empty;
                    this.OldAccountType = this.AccountType;
                }

                // Next stays disabled until the text box holds non-blank text, which may be a name
                // kept from an earlier visit.
                pageSelectAccount.AllowNext = !string.IsNullOrWhiteSpace(textEditSearch.Text);
            }
            else if (wizardProtectedAccount.SelectedPage != completionPageOption)
            {
                // Reached when leaving the account page, so the copy list is rebuilt for the
                // chosen type and Finish is rechecked before the option page shows.
                LoadOptionSetting();
                UpdateButtons();
            }
        }

        private void wizardProtectedAccount_ButtonFinishClick(System.Object sender, System.EventArgs e)
        {            
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void wizardProtectedAccount_ButtonAdvancedClick(System.Object sender, System.EventArgs e)
        {
            // Pairing LaunchAdvanced with Cancel lets the caller tell this exit apart from an
            // ordinary cancel.
            this.LaunchAdvanced = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Moves keyboard focus to the main input of the page just shown.
        /// </summary>
        private void wizardProtectedAccount_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (e.Page == pageSelectAccount)
            {
                textEditSearch.Select();
            }
            else if (e.Page == completionPageOption)
            {
                this.imageComboBoxPaSetting.Select();
            }
        }

        private void LoadOptionSetting()
        {
            imageComboBoxPaSetting.Properties.Items.Clear();
            
            // This first entry has a null value and no image and sits at index 0, which
            // IdPaToCopyCfgFrom treats as copying nothing.
            imageComboBoxPaSetting.Properties.Items.Add(new ImageComboBoxItem(Resources.No, null, -1));
            if (_UserLockServer.ProtectedAccounts.Count > 0)
            {
                int index;
                string sElem;
                foreach (ProtectedAccount pa in _UserLockServer.ProtectedAccounts)
                {
                    if (pa.Type == this.AccountType)
                    {
                        // Temporary accounts get a suffix so they can be told apart from permanent
                        // ones with the same name.
                        sElem = string.Format("{0} {1}", pa.AccountName, pa.IsTemporary ? Resources.temporary : "");
                        // Image 0 marks users and 1 groups; any other type, such as Ou, gets -1
                        // and shows no image.
                        index = imageComboBoxPaSetting.Properties.Items.Add(new ImageComboBoxItem(sElem, pa,  pa.Type == ProtectedAccountType.User ? 0 : (pa.Type == ProtectedAccountType.Group ? 1 : -1)));
                        if (_ProtectedAccount != null && pa.Identifier == _ProtectedAccount.Identifier)
                        {
                            _iPaCorresponding = index;
                        }
                    }
                }
            }
            // The selection is reset to No on every rebuild, even if an account was chosen on an
            // earlier pass.
            imageComboBoxPaSetting.SelectedIndex = 0;
        }

        /// <summary>
        /// Toggling the temporary choice both rechecks Finish and enables or disables the date
        /// fields.
        /// </summary>
        private void radioAccount_EditValueChanged(object sender, EventArgs e)
        {
            UpdateButtons();
            EnableConfigDates();
        }

        private void dateTimeConfig_OnChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void EnableConfigDates()
        {
            labelStartDate.Enabled = IsTemporary;
            dateTimeConfigStart.Enabled = labelStartDate.Enabled;
            labelEndDate.Enabled = labelStartDate.Enabled;
            dateTimeConfigEnd.Enabled = labelStartDate.Enabled;
        }

        private void UpdateButtons()
        {
            // For a temporary account starting on the 11th and ending on the 11th, StartDate >=
            // EndDate is true and Finish is disabled; with an end on the 18th it is enabled if a
            // name is set.
            wizardProtectedAccount.AllowFinish = !string.IsNullOrWhiteSpace(AccountName) && !(IsTemporary && (this.StartDate >= this.EndDate));
            // The same condition drives red borders on both date fields so the user sees why
            // Finish is disabled.
            if (StartDate >= EndDate && IsTemporary)
            {
                this.dateTimeConfigStart.UseBorderColor = true;
                this.dateTimeConfigStart.BorderColor = Color.Red;
                this.dateTimeConfigEnd.UseBorderColor = true;
                this.dateTimeConfigEnd.BorderColor = Color.Red;
            }
            else
            {
                this.dateTimeConfigStart.UseBorderColor = false;
                this.dateTimeConfigEnd.UseBorderColor = false;

            }
        }

        private void textEditSearch_TextChanged(object sender, EventArgs e)
        {
             // Writes the field rather than the property so the text box is not set again from
             // inside its own change event.
             _AccountName = textEditSearch.Text;
            pageSelectAccount.AllowNext = !string.IsNullOrWhiteSpace(textEditSearch.Text);
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // Stays empty when a picker returns nothing or the OU dialog is not confirmed, leaving
            // the current name unchanged.
            string adObject = string.Empty;
            switch (this.AccountType)
            {
                case ProtectedAccountType.User:
                   adObject = AdObjectPicker.SelectUser(this.Handle, _UserLockServer.ServerAddress, true);
                    break;
                case ProtectedAccountType.Group:
                    adObject = AdObjectPicker.SelectGroup(this.Handle, _UserLockServer.ServerAddress, true);
                    break;
                case ProtectedAccountType.Ou:
                    OuBrowseForm oubf = new OuBrowseForm();
                    // Prefills the browser with the current text so it opens on the OU already
                    // entered.
                    if (!string.IsNullOrEmpty(textEditSearch.Text))
                        oubf.SelectedOu = textEditSearch.Text;
                    if (oubf.ShowDialog(this) == DialogResult.OK)
                    {
                        adObject = oubf.SelectedOu;
                    }
                    break;
                default:
                    break;
            }
            if (!string.IsNullOrEmpty(adObject)) 
            {
                this.AccountName = adObject;
            }
        }

        private void radioGroupAcccountType_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // OldValue is null on the first selection made in the constructor, so nothing is
            // recorded then.
            if (e.OldValue != null)
            {
                this.OldAccountType = (ProtectedAccountType)e.OldValue;
            }
        }

        /// <summary>
        /// Releases the component container that owns both image collections.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three pages and their controls, hides the OK and Cancel buttons inherited
        /// from the base form so the wizard's own buttons close the dialog, and wires every event
        /// handler above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProtectedAccountWizardForm));
            this.wizardProtectedAccount = new CustomWizardControl();
            this.welcomePageAccountType = new WelcomeWizardPage();
            this.labelAccountTypePage1 = new LabelControl();
            this.radioGroupAcccountType = new RadioGroup();
            this.completionPageOption = new CompletionWizardPage();
            this.dateTimeConfigStart = new DateTimeConfig();
            this.labelStartDate = new LabelControl();
            this.labelEndDate = new LabelControl();
            this.dateTimeConfigEnd = new DateTimeConfig();
            this.radioAccount = new RadioGroup();
            this.labelTempoPaNote = new LabelControl();
            this.labelTempoPa = new LabelControl();
            this.imageComboBoxPaSetting = new ImageComboBoxEdit();
            this.imageCollection1 = new ImageCollection(this.components);
            this.labelOptionCopySetting = new LabelControl();
            this.pageSelectAccount = new WizardPage();
            this.labelSelectOuNote = new LabelControl();
            this.buttonSearch = new SimpleButton();
            this.textEditSearch = new TextEdit();
            this.labelSelect = new LabelControl();
            this.imageCollectionTreeView = new ImageCollection(this.components);
            ((ISupportInitialize)(this.wizardProtectedAccount)).BeginInit();
            this.wizardProtectedAccount.SuspendLayout();
            this.welcomePageAccountType.SuspendLayout();
            ((ISupportInitialize)(this.radioGroupAcccountType.Properties)).BeginInit();
            this.completionPageOption.SuspendLayout();
            ((ISupportInitialize)(this.radioAccount.Properties)).BeginInit();
            ((ISupportInitialize)(this.imageComboBoxPaSetting.Properties)).BeginInit();
            ((ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.pageSelectAccount.SuspendLayout();
            ((ISupportInitialize)(this.textEditSearch.Properties)).BeginInit();
            ((ISupportInitialize)(this.imageCollectionTreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Visible = false;
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Visible = false;
            // 
            // wizardProtectedAccount
            // 
            this.wizardProtectedAccount.AllowFinish = true;
            this.wizardProtectedAccount.Controls.Add(this.welcomePageAccountType);
            this.wizardProtectedAccount.Controls.Add(this.completionPageOption);
            this.wizardProtectedAccount.Controls.Add(this.pageSelectAccount);
            this.wizardProtectedAccount.Dock = DockStyle.Fill;
            this.wizardProtectedAccount.Location = new Point(0, 0);
            this.wizardProtectedAccount.Name = "wizardProtectedAccount";
            this.wizardProtectedAccount.Pages.AddRange(new BaseWizardPage[] {
            this.welcomePageAccountType,
            this.pageSelectAccount,
            this.completionPageOption});
            this.wizardProtectedAccount.Size = new Size(488, 286);
            this.wizardProtectedAccount.Text = "Protect a new account";
            this.wizardProtectedAccount.WizardStyle = WizardStyle.WizardAero;
            this.wizardProtectedAccount.ButtonPreviousClick += new EventHandler(this.wizardControlProtectedAccount_ButtonPreviousClick);
            this.wizardProtectedAccount.ButtonAdvancedClick += new EventHandler(this.wizardProtectedAccount_ButtonAdvancedClick);
            this.wizardProtectedAccount.ButtonFinishClick += new EventHandler(this.wizardProtectedAccount_ButtonFinishClick);
            this.wizardProtectedAccount.SelectedPageChanged += new WizardPageChangedEventHandler(this.wizardProtectedAccount_SelectedPageChanged);
            this.wizardProtectedAccount.NextClick += new WizardCommandButtonClickEventHandler(this.wizardProtectedAccount_NextClick);
            // 
            // welcomePageAccountType
            // 
            this.welcomePageAccountType.Controls.Add(this.labelAccountTypePage1);
            this.welcomePageAccountType.Controls.Add(this.radioGroupAcccountType);
            this.welcomePageAccountType.Name = "welcomePageAccountType";
            this.welcomePageAccountType.Size = new Size(428, 200);
            this.welcomePageAccountType.Text = "Account type";
            // 
            // labelAccountTypePage1
            // 
            this.labelAccountTypePage1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.labelAccountTypePage1.Location = new Point(0, 0);
            this.labelAccountTypePage1.Name = "labelAccountTypePage1";
            this.labelAccountTypePage1.Size = new Size(259, 13);
            this.labelAccountTypePage1.TabIndex = 5;
            this.labelAccountTypePage1.Text = "What type of account do you want to protect?";
            // 
            // radioGroupAcccountType
            //             
            this.radioGroupAcccountType.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.radioGroupAcccountType.Location = new Point(0, 40);
            this.radioGroupAcccountType.Name = "radioGroupAcccountType";
            this.radioGroupAcccountType.Properties.Appearance.BackColor = Color.Transparent;
            this.radioGroupAcccountType.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupAcccountType.Properties.BorderStyle = BorderStyles.NoBorder;
            this.radioGroupAcccountType.Size = new Size(425, 87);
            this.radioGroupAcccountType.TabIndex = 4;
            this.radioGroupAcccountType.EditValueChanging += new ChangingEventHandler(this.radioGroupAcccountType_EditValueChanging);
            // 
            // completionPageOption
            // 
            this.completionPageOption.Controls.Add(this.dateTimeConfigStart);
            this.completionPageOption.Controls.Add(this.labelStartDate);
            this.completionPageOption.Controls.Add(this.labelEndDate);
            this.completionPageOption.Controls.Add(this.dateTimeConfigEnd);
            this.completionPageOption.Controls.Add(this.radioAccount);
            this.completionPageOption.Controls.Add(this.labelTempoPaNote);
            this.completionPageOption.Controls.Add(this.labelTempoPa);
            this.completionPageOption.Controls.Add(this.imageComboBoxPaSetting);
            this.completionPageOption.Controls.Add(this.labelOptionCopySetting);
            this.completionPageOption.Name = "completionPageOption";
            this.completionPageOption.Size = new Size(428, 200);
            this.completionPageOption.Text = "Option";
            // 
            // dateTimeConfigStart
            // 
            this.dateTimeConfigStart.Appearance.BackColor = Color.Transparent;
            this.dateTimeConfigStart.Appearance.Options.UseBackColor = true;
            this.dateTimeConfigStart.BorderColor = Color.Empty;
            this.dateTimeConfigStart.Date = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigStart.DateTime = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigStart.Location = new Point(231, 134);
            this.dateTimeConfigStart.Name = "dateTimeConfigStart";
            this.dateTimeConfigStart.ParentDisplayName = null;
            this.dateTimeConfigStart.ReceiveNotifications = false;
            this.dateTimeConfigStart.SendNotifications = false;
            this.dateTimeConfigStart.Size = new Size(195, 22);
            this.dateTimeConfigStart.TabIndex = 44;
            this.dateTimeConfigStart.Time = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigStart.UseBorderColor = false;
            this.dateTimeConfigStart.OnChanged += new EventHandler(this.dateTimeConfig_OnChanged);
            // 
            // labelStartDate
            // 
            this.labelStartDate.Location = new Point(148, 139);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.Size = new Size(49, 13);
            this.labelStartDate.TabIndex = 47;
            this.labelStartDate.Text = "Start date";
            // 
            // labelEndDate
            // 
            this.labelEndDate.Location = new Point(148, 171);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new Size(43, 13);
            this.labelEndDate.TabIndex = 45;
            this.labelEndDate.Text = "End date";
            // 
            // dateTimeConfigEnd
            // 
            this.dateTimeConfigEnd.Appearance.BackColor = Color.Transparent;
            this.dateTimeConfigEnd.Appearance.Options.UseBackColor = true;
            this.dateTimeConfigEnd.BorderColor = Color.Empty;
            this.dateTimeConfigEnd.Date = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigEnd.DateTime = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigEnd.Location = new Point(231, 167);
            this.dateTimeConfigEnd.Name = "dateTimeConfigEnd";
            this.dateTimeConfigEnd.ParentDisplayName = null;
            this.dateTimeConfigEnd.ReceiveNotifications = false;
            this.dateTimeConfigEnd.SendNotifications = false;
            this.dateTimeConfigEnd.Size = new Size(195, 22);
            this.dateTimeConfigEnd.TabIndex = 46;
            this.dateTimeConfigEnd.Time = new DateTime(2014, 11, 3, 0, 0, 0, 0);
            this.dateTimeConfigEnd.UseBorderColor = false;
            this.dateTimeConfigEnd.OnChanged += new EventHandler(this.dateTimeConfig_OnChanged);
            // 
            // radioAccount
            // 
            this.radioAccount.EditValue = false;
            this.radioAccount.Location = new Point(-3, 134);
            this.radioAccount.Name = "radioAccount";
            this.radioAccount.Properties.Appearance.BackColor = Color.Transparent;
            this.radioAccount.Properties.Appearance.Options.UseBackColor = true;
            this.radioAccount.Properties.BorderStyle = BorderStyles.NoBorder;
            this.radioAccount.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(false, "No"),
            new RadioGroupItem(true, "Yes")});
            this.radioAccount.Size = new Size(145, 20);
            this.radioAccount.TabIndex = 43;
            this.radioAccount.EditValueChanged += new EventHandler(this.radioAccount_EditValueChanged);
            // 
            // labelTempoPaNote
            // 
            this.labelTempoPaNote.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            this.labelTempoPaNote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelTempoPaNote.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelTempoPaNote.Location = new Point(0, 91);
            this.labelTempoPaNote.Name = "labelTempoPaNote";
            this.labelTempoPaNote.Size = new Size(425, 37);
            this.labelTempoPaNote.TabIndex = 42;
            this.labelTempoPaNote.Text = "You can create a protected account only valid for a period of time you can define"+
    ".";
            // 
            // labelTempoPa
            // 
            this.labelTempoPa.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.labelTempoPa.Location = new Point(0, 72);
            this.labelTempoPa.Name = "labelTempoPa";
            this.labelTempoPa.Size = new Size(170, 13);
            this.labelTempoPa.TabIndex = 41;
            this.labelTempoPa.Text = "Temporary protected account";
            // 
            // imageComboBoxPaSetting
            // 
            this.imageComboBoxPaSetting.Location = new Point(0, 29);
            this.imageComboBoxPaSetting.Name = "imageComboBoxPaSetting";
            this.imageComboBoxPaSetting.Properties.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            this.imageComboBoxPaSetting.Properties.SmallImages = this.imageCollection1;
            this.imageComboBoxPaSetting.Size = new Size(231, 20);
            this.imageComboBoxPaSetting.TabIndex = 39;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // labelOptionCopySetting
            // 
            this.labelOptionCopySetting.Location = new Point(0, 0);
            this.labelOptionCopySetting.Name = "labelOptionCopySetting";
            this.labelOptionCopySetting.Size = new Size(191, 13);
            this.labelOptionCopySetting.TabIndex = 40;
            this.labelOptionCopySetting.Text = "Copy settings from a protected account";
            // 
            // pageSelectAccount
            // 
            this.pageSelectAccount.Controls.Add(this.labelSelectOuNote);
            this.pageSelectAccount.Controls.Add(this.buttonSearch);
            this.pageSelectAccount.Controls.Add(this.textEditSearch);
            this.pageSelectAccount.Controls.Add(this.labelSelect);
            this.pageSelectAccount.Name = "pageSelectAccount";
            this.pageSelectAccount.Size = new Size(428, 200);
            this.pageSelectAccount.Text = "Select account";
            // 
            // labelSelectOuNote
            // 
            this.labelSelectOuNote.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            this.labelSelectOuNote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelSelectOuNote.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelSelectOuNote.Location = new Point(0, 88);
            this.labelSelectOuNote.Name = "labelSelectOuNote";
            this.labelSelectOuNote.Size = new Size(425, 42);
            this.labelSelectOuNote.TabIndex = 44;
            this.labelSelectOuNote.Text = "Note: UserLock protection is designed to apply rules only on a User Policy base." +
    "\r\nYou need to select an Organizatinnal Unit holding users to protect.";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new Point(335, 40);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new Size(75, 20);
            this.buttonSearch.TabIndex = 10;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // textEditSearch
            // 
            this.textEditSearch.Location = new Point(0, 40);
            this.textEditSearch.Name = "textEditSearch";
            this.textEditSearch.Size = new Size(329, 20);
            this.textEditSearch.TabIndex = 9;
            this.textEditSearch.TextChanged += new EventHandler(this.textEditSearch_TextChanged);
            // 
            // labelSelect
            // 
            this.labelSelect.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.labelSelect.Location = new Point(0, 0);
            this.labelSelect.Name = "labelSelect";
            this.labelSelect.Size = new Size(321, 13);
            this.labelSelect.TabIndex = 8;
            this.labelSelect.Text = "Select from Active Directory the user account to protect.";
            // 
            // imageCollectionTreeView
            // 
            this.imageCollectionTreeView.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeView.ImageStream")));
            // 
            // ProtectedAccountWizardForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(488, 286);
            this.Controls.Add(this.wizardProtectedAccount);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ProtectedAccountWizardForm";
            this.Text = "Protected account";
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.wizardProtectedAccount, 0);
            ((ISupportInitialize)(this.wizardProtectedAccount)).EndInit();
            this.wizardProtectedAccount.ResumeLayout(false);
            this.welcomePageAccountType.ResumeLayout(false);
            this.welcomePageAccountType.PerformLayout();
            ((ISupportInitialize)(this.radioGroupAcccountType.Properties)).EndInit();
            this.completionPageOption.ResumeLayout(false);
            this.completionPageOption.PerformLayout();
            ((ISupportInitialize)(this.radioAccount.Properties)).EndInit();
            ((ISupportInitialize)(this.imageComboBoxPaSetting.Properties)).EndInit();
            ((ISupportInitialize)(this.imageCollection1)).EndInit();
            this.pageSelectAccount.ResumeLayout(false);
            this.pageSelectAccount.PerformLayout();
            ((ISupportInitialize)(this.textEditSearch.Properties)).EndInit();
            ((ISupportInitialize)(this.imageCollectionTreeView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
