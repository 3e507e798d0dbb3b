/*
 * Provides a configuration page where the user picks an ADO.NET provider and a connection string,
 * tests that connection on a background worker, and keeps a list of known connections under
 * display names. The list appears as a context menu whose items switch, add, remove or clear
 * connections, and every switch goes through the connection text box, whose TextChanged starts a
 * new test. A successful test sets readiness, the database implementation and the last good
 * settings per provider, and registers the connection in the list. LoadConfig and SaveConfig move
 * the current connection, the encrypted passwords and the list to and from XML sections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentConfigurations.Properties;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;



namespace ObtaTia.DocumentConfigurations.ConfigurationSections {
    /// <summary>
    /// Hidden from the designer toolbox; the built-in Jet OLE DB file connection is always kept as
    /// a list entry and is the fallback whenever no connection string is set.
    /// </summary>
    [ToolboxItem(false)]
    public class DatabaseSection : ConfigurationSection {


        /// <summary>
        /// The built-in fallback connection, set in the constructor; the default list entry is
        /// always rebuilt from these values rather than from stored XML.
        /// </summary>
        private string _DefaultConnectionString;
        private string _DefaultProvider;
        private string _DefaultDisplayName;

        /// <summary>
        /// Known connections keyed by display name and kept sorted by key, so menu items appear in
        /// key order; lookups by key are case-sensitive.
        /// </summary>
        private SortedList<string, DatabaseConnectionSettings> _MyConnectionStrings;

        /// <summary>
        /// Last settings that opened successfully, keyed by provider invariant name; written on the
        /// worker thread and read when the provider selection changes.
        /// </summary>
        private SortedList<string, DatabaseConnectionSettings> _ProviderDB;

        /// <summary>
        /// Outcome of the most recent connection test, set by the worker and read in the completion
        /// handler.
        /// </summary>
        private bool _DbStatus;

        /// <summary>
        /// Set when a test is requested while the worker is still busy, so the completion handler
        /// runs one more test with the latest text.
        /// </summary>
        private bool _ScheduleTryConnection;

        /// <summary>
        /// Single worker, so at most one connection test runs at a time.
        /// </summary>
        private BackgroundWorker _Connecting;

        private System.ComponentModel.IContainer components = null;
        private CheckComboConfig databaseProvider;
        private LabelControl lblConnection;
        private LabelControl lblStatus;
        private TextEdit textBoxStatus;
        private ButtonEdit TextConnectionString;
        private DevExpress.Utils.ImageCollection _TreeListImages;


        /// <summary>
        /// Пароль соединения
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Only assigned after a successful test; before that it holds the enum's default value.
        /// </summary>
        private SqlGenerator.DbImplementation _MyDatabaseImplementation;


        /// <summary>
        /// InitializeComponent must run first, because the provider combo is created there before
        /// its items are replaced.
        /// </summary>
        public DatabaseSection(string profile) : base(profile) {
            _DefaultConnectionString = string.Empty;
            _DefaultProvider = string.Empty;
            _DefaultDisplayName = string.Empty;
            _MyConnectionStrings = new SortedList<string, DatabaseConnectionSettings>();
            _ProviderDB = new SortedList<string, DatabaseConnectionSettings>();
            InitializeComponent();
            // The items added by the designer are discarded; the combo then lists the
            // InvariantName of every provider factory registered on the machine.
            databaseProvider.ComboBoxItems.Clear();
            var databaseProviders = DbProviderFactories.GetFactoryClasses();
            foreach (DataRow dataRow in databaseProviders.Rows) {
                databaseProvider.ComboBoxItems.Add(dataRow["InvariantName"]);
            }
            _ScheduleTryConnection = false;
            // The fallback points the Jet 4.0 OLE DB provider at the path in
            // Global.DefaultDatabase.
            _DefaultConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;Data Source=" + Global.DefaultDatabase + ";";
            _DefaultProvider = "System.Data.OleDb";
            _DefaultDisplayName = Resources.DefaultDatabase;
            _Connecting = new BackgroundWorker();
            _Connecting.DoWork += connecting_DoWork;
            _Connecting.RunWorkerCompleted += connecting_RunWorkerCompleted;
            Disposed += OnDisposed;
            // The page is not ready until a connection test succeeds.
            _IsReady = false;
        }

        /// <summary>
        /// Соединение, заданное в текущий момент
        /// </summary>
        public DatabaseConnectionSettings CurrentConnectionString {
            // Builds a fresh object from the controls on each read, so callers compare it by value
            // with CompareConnSettings rather than by reference.
            get {
                DatabaseConnectionSettings conndb = new DatabaseConnectionSettings();
                conndb.DatabaseProvider = databaseProvider.SelectedText;
                conndb.ConnectionString = TextConnectionString.Text;
                conndb.Password = Password;
                return conndb;
            }
        }

        /// <summary>
        /// База данных применяемая по умолчанию.
        /// </summary>
        public DatabaseConnectionSettings DefaultDatabase {
            // Carries no password, so it matches only the provider and connection string of the
            // built-in fallback.
            get {
                DatabaseConnectionSettings defaultdb = new DatabaseConnectionSettings();
                defaultdb.DatabaseProvider = _DefaultProvider;
                defaultdb.ConnectionString = _DefaultConnectionString;
                return defaultdb;
            }
        }

        /// <summary>
        /// Сравнить соединения.
        /// </summary>
        private bool CompareConnSettings(DatabaseConnectionSettings compare, DatabaseConnectionSettings conn) {

            // Compares provider and connection string ignoring case; passwords are not compared,
            // so two entries differing only in password count as equal.
            if (compare.DatabaseProvider.ToUpper() != conn.DatabaseProvider.ToUpper()) {
                return false;
            }
            if (compare.ConnectionString.ToUpper() != conn.ConnectionString.ToUpper()) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// With an empty list the method returns early, and whatever menu was already assigned
        /// stays in place.
        /// </summary>
        private void BuildMenu() {

            if (_MyConnectionStrings.Count == 0) {
                return;
            }
            contextMenuStripSelectCheckBox.Items.Clear();
            // Menu layout is the "new database" item, a separator, one check item per list entry,
            // and optionally a separator, a clear item and a remove submenu.
            var item = contextMenuStripSelectCheckBox.Items.Add(Resources.NewDatabase, _TreeListImages.Images[1]);
            contextMenuStripSelectCheckBox.Items.Add("-");
            item.Click += NewMenuItem_Click;
            // Index in the menu of the default entry; if no key equals the default display name it
            // stays 0, the first menu item.
            int pos = 0;
            List<ToolStripMenuItem> strings = new List<ToolStripMenuItem>();
            foreach (KeyValuePair<string, DatabaseConnectionSettings> pair in _MyConnectionStrings) {
                var menuItem = new ToolStripMenuItem(pair.Key);
                // The entry matching the current provider and connection string is shown checked.
                if (CompareConnSettings(pair.Value, this.CurrentConnectionString)) {
                    menuItem.CheckState = CheckState.Checked;
                }
                else {
                    menuItem.CheckState = CheckState.Unchecked;
                }
                var p = contextMenuStripSelectCheckBox.Items.Add(menuItem);
                menuItem.Click += CheckItemClick;
                if (pair.Key.Equals(_DefaultDisplayName)) {
                    pos = p;
                }
                // Only entries that are neither the default nor the current connection can be
                // removed.
                if (!pair.Key.Equals(this._DefaultDisplayName) && !menuItem.Checked) {
                    strings.Add(new ToolStripMenuItem(pair.Key, null, RemoveFromList));
                }
            }

            var defaultMenuItem = ((contextMenuStripSelectCheckBox.Items[pos] as ToolStripMenuItem));
            
            // Clearing is offered only when something is removable. For example, with entries
            // {default, A} and the default current, A is removable and the items appear; if A is
            // current, both entries are protected and the items are left out.
            if (_MyConnectionStrings.Count > 2 || (defaultMenuItem.Checked && _MyConnectionStrings.Count == 2)) {
                contextMenuStripSelectCheckBox.Items.Add("-");
                var itemCleat = contextMenuStripSelectCheckBox.Items.Add(Resources.ClearList, _TreeListImages.Images[0]);
                itemCleat.Click += ((object sender, EventArgs e) => { ClearAndSetList(); });
                // Меню, в котором будет список доступных элементов для удаления
                var menu = new ToolStripMenuItem(Resources.RemoveFromList, null, strings.ToArray());
                contextMenuStripSelectCheckBox.Items.Add(menu);
            }
            // Assigning the menu to the control makes it appear on right-click anywhere on the
            // page.
            ContextMenuStrip = contextMenuStripSelectCheckBox;
        }

        /// <summary>
        /// The menu item text is the list key, so the click loads that entry.
        /// </summary>
        private void CheckItemClick(object sender, EventArgs e) {
            string displayName = (sender as ToolStripMenuItem).Text;
            SetAsDefaultConnectionString(displayName);
        }

        /// <summary>
        /// Iterates over a copy, because removing from the SortedList while enumerating it would
        /// throw; the default entry and the entry matching the current connection survive.
        /// </summary>
        private void ClearAndSetList() {
            var databases = new SortedList<string, DatabaseConnectionSettings>(_MyConnectionStrings);

            foreach (var database in databases) {
                if (!database.Key.Equals(_DefaultDisplayName)) {
                    if (!CompareConnSettings(database.Value, this.CurrentConnectionString)) {
                        _MyConnectionStrings.Remove(database.Key);
                    }
                }
            }
            BuildMenu();
        }

        private void RemoveFromList(object sender, EventArgs e) {
            // The item text is the display name key; removing a missing key is ignored by
            // SortedList.
            _MyConnectionStrings.Remove((sender as ToolStripItem).Text);
            BuildMenu();
        }

        private void NewMenuItem_Click(object sender, EventArgs e) {
            ConfigureDatabase();
        }

        /// <summary>
        /// Loads a named list entry into the controls without registering anything new.
        /// </summary>
        private void SetAsDefaultConnectionString(string setDisplayName) {
            SetAsDefault(setDisplayName, false);
        }

        /// <summary>
        /// Used after the controls already hold new values; the empty name makes SetAsDefault
        /// register the current connection in the list.
        /// </summary>
        private void SetAsDefault(bool force) {
            SetAsDefault(String.Empty,force);
        }

        /// <summary>
        /// When not forced, setDisplayName must be a list key or the indexer throws; provider and
        /// password are set before the text, so the test started by TextChanged uses the new
        /// provider and password.
        /// </summary>
        private void SetAsDefault(string setDisplayName, bool force) {
            if (!force) {
                databaseProvider.SelectedText = _MyConnectionStrings[setDisplayName].DatabaseProvider;
                Password = _MyConnectionStrings[setDisplayName].Password;
                TextConnectionString.Text = _MyConnectionStrings[setDisplayName].ConnectionString;
            }
            // If the current ConnectionString is not defined in the Menu, create a new item and add it to the menu.
            // If the ConnectionString is the same, replace it with the CurrentConnectionString to reflect display name changes.
            if (String.IsNullOrEmpty(setDisplayName) && (!String.IsNullOrEmpty(CurrentConnectionString.ConnectionString))) {
                // Only reached on the forced path; the current connection is stored under a name
                // derived from its connection string.
                string displayname = GetDisplayName(CurrentConnectionString);
                // A derived name equal to the default database path means the built-in file is
                // meant, so the controls switch to the built-in settings instead of adding a
                // duplicate entry.
                if (displayname.ToUpper().Equals(Global.DefaultDatabase.ToUpper())) {
                    UseHardDrive();
                }
                else {
                    // Any key equal to the new name ignoring case is removed first, which replaces
                    // an older entry for the same database with the current settings.
                    foreach (KeyValuePair<string, DatabaseConnectionSettings> pair in new SortedList<string, DatabaseConnectionSettings>(_MyConnectionStrings)) {
                        if (pair.Key.ToUpper().Equals(displayname.ToUpper())) {
                            _MyConnectionStrings.Remove(pair.Key);
                        }
                    }
                    _MyConnectionStrings.Add(displayname, CurrentConnectionString);
                }
            }
            BuildMenu();
        }

        /// <summary>
        /// Puts the built-in Jet settings into the controls; the text change then starts a
        /// connection test.
        /// </summary>
        private void UseHardDrive() {

            databaseProvider.SelectedText = "System.Data.OleDb";
            TextConnectionString.Text = _DefaultConnectionString;
            Password = "";
        }

        /// <summary>
        /// Derives a display name from the connection string: a file or DSN for Access, a server
        /// combined with a database for SQL Server, and the whole string otherwise.
        /// </summary>
        private string GetDisplayName(DatabaseConnectionSettings dbSettings) {

            object val = null;
            var cnBldr = new DbConnectionStringBuilder();
            SqlGenerator.DbImplementation dbImpl = SqlGenerator.DbImplementation.Other;
            // Parsing happens outside the try, so a malformed connection string throws to the
            // caller; LoadConfig's call is wrapped for that reason.
            cnBldr.ConnectionString = dbSettings.ConnectionString;
            // If the implementation cannot be determined, the exception is swallowed and dbImpl
            // stays Other, which yields the full connection string as the name.
            try {
                dbImpl = SqlGenerator.GetDatabaseImplementation(dbSettings.DatabaseProvider, DbConnectionEx.GetConnectionStringWithPassword(dbSettings.ConnectionString, dbSettings.Password));
            }
            catch { }
            switch (dbImpl) {
                case SqlGenerator.DbImplementation.MsAccess:
                    // Keys are tried in this order and the first present wins;
                    // DbConnectionStringBuilder matches keys ignoring case.
                    if (cnBldr.TryGetValue("DATA SOURCE", out val)) {
                        return val.ToString();
                    }
                    if (cnBldr.TryGetValue("DBQ", out val)) {
                        return val.ToString();
                    }
                    if (cnBldr.TryGetValue("DSN", out val)) {
                        return val.ToString();
                    }
                    // An Access string with none of these keys falls through to the full
                    // connection string.
                    break;
                case SqlGenerator.DbImplementation.SQLServer:
                    // A DSN takes precedence; otherwise the server comes from Data Source with
                    // Initial Catalog, or from Server with Database.
                    if (cnBldr.TryGetValue("DSN", out val)) {
                        return val.ToString();
                    }
                    object db = null;
                    if (cnBldr.TryGetValue("DATA SOURCE", out val)) {
                        cnBldr.TryGetValue("INITIAL CATALOG", out db);
                    }
                    else if (cnBldr.TryGetValue("SERVER", out val)) {
                        cnBldr.TryGetValue("DATABASE", out db);
                    }
                    string server = val.ToString();
                    var dbName = Convert.ToString(db);
                    // MergeWithSeparator combines the server and database name using " : " as the
                    // separator.
                    SqlGenerator.MergeWithSeparator(ref server, dbName, " : ");
                    return server;
                case SqlGenerator.DbImplementation.Other:
                    return dbSettings.ConnectionString;
            }
            // Implementations not handled above also use the full connection string.
            return dbSettings.ConnectionString;
        }


        /// <summary>
        /// Unhooks and disposes the worker when the control is disposed, then removes this handler
        /// itself.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e) {
            _Connecting.DoWork -= connecting_DoWork;
            _Connecting.RunWorkerCompleted -= connecting_RunWorkerCompleted;
            _Connecting.Dispose();
            Disposed -= OnDisposed;
        }

        private string test_decrypt_encrypt(bool encrypt, string source) {
            // Uses the runtime type name as the key argument to the shared helper, so stored
            // values must be decrypted by a type with the same name.
            return ConfigurationBase.EncryptDecryptString(encrypt, source, this.GetType().Name);
        }


        /// <summary>
        /// Сохранить конфигурацию
        /// </summary>
        public override void SaveConfig(XmlNode xmlConfiguration) {
            XmlNode fileSection;
            XmlNode userSection;
            // The base class supplies the file section and the user section for this page.
            base.SaveConfig(xmlConfiguration, out fileSection, out userSection);
            // First save the value to this node, if it exists it will overwrite, if it doesn't it'll create it
            XmlDataHelper.WriteString(fileSection, "ConnectionString", TextConnectionString.Text);
            // Now save the value to the user node (this is for the create new profile, where the app.config
            // node doesn't exist yet.
            XmlDataHelper.WriteString(userSection, "ConnectionString", TextConnectionString.Text);
            // The password is encrypted once and the same ciphertext is written to both sections.
            string passwd = test_decrypt_encrypt(true, Password);
            XmlDataHelper.WriteString(fileSection, "Password", passwd);
            XmlDataHelper.WriteString(userSection, "Password", passwd);
            // Without a file section only the current connection and password are saved; the list
            // is not written.
            if (fileSection == null) {
                return;
            }
            var connectionStringsNode = XmlDataHelper.GetCreateNode(fileSection, "ConnectionStrings");
            // Clears old entries so connections deleted from the list do not come back on the next
            // load.
            connectionStringsNode.RemoveAll();
            // For a selected document the list is written under DatabaseSection in the user
            // configuration instead; the file node above is still cleared.
            if (xmlConfiguration.FirstChild.Name == "SelectedDocument") {
                var parentNode = XmlDataHelper.GetCreateNode(Global.UserConfigNode, "DatabaseSection");
                connectionStringsNode = XmlDataHelper.GetCreateNode(parentNode, "ConnectionStrings");
                connectionStringsNode.RemoveAll();
            }
            int count = 0;
            foreach (KeyValuePair<string, DatabaseConnectionSettings> pair in _MyConnectionStrings) {
                // Entries are numbered ConnectionString0, 1, 2 with no gaps, which LoadConfig
                // relies on because it stops at the first missing number.
                var newNode = XmlDataHelper.GetCreateNode(connectionStringsNode, string.Format("ConnectionString{0}", count++));
                XmlDataHelper.WriteString(newNode, "DisplayName", pair.Key);
                XmlDataHelper.WriteString(newNode, "Provider", pair.Value.DatabaseProvider);
                XmlDataHelper.WriteString(newNode, "Connection", pair.Value.ConnectionString);
                XmlDataHelper.WriteString(newNode, "Password", test_decrypt_encrypt(true, pair.Value.Password));
            }
        }

        /// <summary>
        /// Загрузить конфигурацию
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        public override void LoadConfig(XmlNode xmlConfiguration) 
        {
            DatabaseConnectionSettings connectionString = null;
            XmlNode fileSection;
            XmlNode userSection;
            base.LoadConfig(xmlConfiguration, out fileSection, out userSection);
            // The user section takes precedence over the file section when both exist.
            string wPasswd = XmlDataHelper.ReadString(userSection ?? fileSection, "Password", String.Empty);
            Password = test_decrypt_encrypt(false,wPasswd);
            // passwd holds the stored connection string, with the built-in string as the default
            // when none is stored.
            string passwd = XmlDataHelper.ReadString(userSection ?? fileSection, "ConnectionString", _DefaultConnectionString);
            string hardDrivePath = string.Format("{0}\\{1}.mdb", Application.StartupPath, Global.ApplicationName);
            string defaultCheck = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;Data Source={0};", hardDrivePath);
            // A stored Jet connection to the application-named .mdb in the startup folder is
            // replaced by the built-in one when that file no longer exists.
            if (databaseProvider.SelectedText == _DefaultProvider && passwd == defaultCheck && !File.Exists(hardDrivePath)) {
                passwd = _DefaultConnectionString;
            }
            // Setting the text fires TextChanged, which starts a connection test and rebuilds the
            // menu.
            TextConnectionString.Text = passwd;
            if (fileSection != null) {
                var connectionNode = fileSection.SelectSingleNode("ConnectionStrings");
                if (xmlConfiguration.FirstChild.Name == "SelectedDocument") {
                    connectionNode = Global.UserConfigNode.SelectSingleNode("DatabaseSection/ConnectionStrings");
                }
                if (connectionNode != null) {
                    int count = 0;
                    // Reads numbered entries until the first missing number.
                    while (connectionNode.SelectSingleNode(string.Format("ConnectionString{0}", count)) != null) {
                        var pos = connectionNode.SelectSingleNode(string.Format("ConnectionString{0}", count++));
                        string displayName = XmlDataHelper.ReadString(pos, "DisplayName", _DefaultDisplayName);
                        DatabaseConnectionSettings connectionDef = null;
                        // A stored default entry is always rebuilt from the built-in values; its
                        // stored provider, connection and password are ignored.
                        if (displayName == _DefaultDisplayName) {
                            connectionDef = new DatabaseConnectionSettings(){
                                DatabaseProvider = _DefaultProvider, 
                                ConnectionString = _DefaultConnectionString
                            };
                        }
                        else {
                            connectionDef = new DatabaseConnectionSettings(){
                                DatabaseProvider = XmlDataHelper.ReadString(pos, "Provider", _DefaultProvider),
                                ConnectionString = XmlDataHelper.ReadString(pos, "Connection", _DefaultConnectionString),
                                Password = test_decrypt_encrypt(false, XmlDataHelper.ReadString(pos, "Password", String.Empty))
                            };
                        }
                        // With duplicate display names the first one read is kept, and entries
                        // with an empty connection string are skipped.
                        if (!_MyConnectionStrings.TryGetValue(displayName, out connectionString) && !String.IsNullOrEmpty(connectionDef.ConnectionString)) {
                            _MyConnectionStrings.Add(displayName, connectionDef);
                        }
                    }
                }
            }
            // For Safety - check if the db is still there, or fall back to the access one.
            if (TextConnectionString.Text == string.Empty) {
                // An empty connection string falls back to the built-in Jet settings.
                UseHardDrive();
            }
            // A test is started here only if none has reported a status yet; the TextChanged above
            // may already have started one.
            if (textBoxStatus.Text == "") {
                TryConnection();
            }
            DatabaseConnectionSettings check = null;
            #region == Add default db-compliance check ==
            // Guarantees the default entry exists, which BuildMenu and ClearAndSetList rely on to
            // protect it.
            if (!_MyConnectionStrings.TryGetValue(_DefaultDisplayName, out check)) {
                _MyConnectionStrings.Add(_DefaultDisplayName, new DatabaseConnectionSettings() { 
                    DatabaseProvider = _DefaultProvider, 
                    ConnectionString = _DefaultConnectionString });
            }
            #endregion
            DatabaseConnectionSettings temp;
            try {
                temp = new DatabaseConnectionSettings(){
                    DatabaseProvider = databaseProvider.SelectedText,
                    ConnectionString =TextConnectionString.Text,
                    Password = Password
                };
                // The current connection is added under its derived name unless that name is
                // already a key or the connection equals the built-in default; parse errors from
                // GetDisplayName are swallowed by the catch.
                if (!_MyConnectionStrings.TryGetValue(GetDisplayName(temp), out connectionString) && !CompareConnSettings(this.DefaultDatabase, temp)) {
                    _MyConnectionStrings.Add(GetDisplayName(temp), temp);
                }
            }
            catch { }
            // The menu is built last, so it reflects the complete list.
            BuildMenu();
        }

        /// <summary>
        /// Runs on the worker thread: it opens the connection and disposes it at once, so the test
        /// only proves the connection can be opened.
        /// </summary>
        private void connecting_DoWork(object sender, DoWorkEventArgs e) {
            try {
                DatabaseConnectionSettings dbSetting = (DatabaseConnectionSettings)e.Argument;
                try { // to exit pooling..
                    using (var connection = dbSetting.GetConnection()) {
                        connection.Open();
                        _DbStatus = true;
                        // Records the settings that worked for this provider, so reselecting the
                        // provider can restore them.
                        _ProviderDB[dbSetting.DatabaseProvider] = dbSetting;
                    }
                }
                catch {
                    _DbStatus = false;
                    // Rethrowing makes the worker report the exception through e.Error in the
                    // completion handler.
                    throw;
                }
            }
            catch {
                _DbStatus = false;
                _DbStatus = false;
                throw;
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, so the controls can be
        /// updated here.
        /// </summary>
        private void connecting_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            this.textBoxStatus.Text = _DbStatus ? Resources.Success : Resources.Failed;
            // Listeners are notified only when readiness actually changes.
            if (_IsReady != _DbStatus) {
                _IsReady = _DbStatus;
                SendReadyNotification();
            }
            // On success with no pending retry, the implementation is set, a change notification
            // is sent and the connection is registered in the list via SetAsDefault(true).
            if (_DbStatus && !_ScheduleTryConnection) {
                _MyDatabaseImplementation = SqlGenerator.GetDatabaseImplementation(databaseProvider.SelectedText, DbConnectionEx.GetConnectionStringWithPassword(ConnectionString, Password));
                TriggerChangeNotification(new DatabaseConnectionSettings(ConnectionString, databaseProvider.SelectedText, Password));
                SetAsDefault(true);
                BuildMenu();
            }
            else {
                // A text change that arrived while the worker was busy set this flag; the retry
                // happens after either outcome, because the finished test did not see the latest
                // text.
                if (_ScheduleTryConnection) {
                    _ScheduleTryConnection = false;
                    TryConnection();
                }
            }
            // Errors from the worker are shown after the status and retry handling, and the menu
            // is rebuilt.
            if (e.Error != null) { // an error happened, just inform 
                Global.DisplayException(e.Error);
                BuildMenu();
            }
        }

        /// <summary>
        /// Each edit of the connection text starts a test, or schedules one if a test is running,
        /// and refreshes the checked menu item.
        /// </summary>
        private void databaseString_TextChanged(object sender, EventArgs e) {
            TryConnection();
            BuildMenu();
        }

        /// <summary>
        /// Both a connection string and a provider are required before a test starts.
        /// </summary>
        private void TryConnection() {
            if (TextConnectionString.Text != "" && databaseProvider.SelectedText != "") {
                // RunWorkerAsync throws while the worker is busy, so a busy worker only sets the
                // retry flag.
                if (! _Connecting.IsBusy) {
                    this.textBoxStatus.Text = Resources.Connecting;
                    _Connecting.RunWorkerAsync(new DatabaseConnectionSettings(TextConnectionString.Text, databaseProvider.SelectedText, Password));
                }
                else {
                    _ScheduleTryConnection = true;
                }
            }
            else {
                // Without a usable connection, readiness drops, and the notification is sent only
                // if the page was ready before.
                if (_IsReady) {
                    _IsReady = false;
                    SendReadyNotification();
                }
                this.textBoxStatus.Text = Resources.DatabaseNotDefined;
            }
        }

        /// <summary>
        /// Строка соединения с приложением.
        /// </summary>
        public string ConnectionString {
            // Reads and writes the text box directly, so setting this property fires TextChanged
            // and starts a connection test.
            get {
                return TextConnectionString.Text;
            }
            set {
                TextConnectionString.Text = value;
            }
        }

        /// <summary>
        /// Reflects the most recent successful test only.
        /// </summary>
        public SqlGenerator.DbImplementation DatabaseImplementation {
            get {
                return _MyDatabaseImplementation;
            }
        }

        #region == Events ==

        private void DatabaseSection_Load(object sender, EventArgs e) {
            TextConnectionString.ToolTipTitle = DisplayName;
        }
        
        /// <summary>
        /// The button inside the connection text box opens the same wizard as the "new database"
        /// menu item.
        /// </summary>
        private void TextConnectionString_ButtonClick(object sender, ButtonPressedEventArgs e) {
            ConfigureDatabase();
        }

        private void ConfigureDatabase() {
            DatabaseWizard dbWizard = new DatabaseWizard();
            dbWizard.Password = Password;
            // A cancelled wizard leaves every setting unchanged.
            if (dbWizard.Open(this.TextConnectionString.Text,databaseProvider.SelectedText) != DialogResult.OK) {
                return;
            }
            // The wizard's provider type is mapped to a provider invariant name; an unsupported
            // type shows a message and returns before anything is changed.
            switch (dbWizard.ProviderType) {
                case DatabaseWizard.ProviderTypeEnumeration.Odbc:
                    databaseProvider.SelectedText = "System.Data.Odbc";
                    break;
                case DatabaseWizard.ProviderTypeEnumeration.OleDb:
                    databaseProvider.SelectedText = "System.Data.OleDb";
                    break;
                case DatabaseWizard.ProviderTypeEnumeration.SqlClient:
                    databaseProvider.SelectedText = "System.Data.SqlClient";
                    break;
                case DatabaseWizard.ProviderTypeEnumeration.MySQL:
                    databaseProvider.SelectedText = "MySql.Data.MySqlClient";
                    break;
                default:
                    XtraMessageBox.Show(Resources.DatabaseProviderNotSupported);
                    return;
            }
            // Password is set before the text, so the test fired by TextChanged uses the new
            // password; SetAsDefault(true) then adds the connection to the list.
            Password = dbWizard.Password;
            TextConnectionString.Text = dbWizard.ConnectionString;
            SetAsDefault(true);
        }

        /// <summary>
        /// Заблокирована ли страница для изменений
        /// </summary>
        public override bool Grayed {
            get { return base.Grayed; }
            set {
                // Returns early when the value is unchanged.
                if (m_Grayed == value) {
                    return;
                }
                base.Grayed = value;
                // Including the base of this class is what *should* be done
                // However, it persists to save the _Grayed initial value
                // Until the value is changed away from it, and then back again if it is false.
                // So his has to disable all the items in the control. Sad.
                TextConnectionString.Enabled = !value;
                lblConnection.Enabled = !value;
                lblStatus.Enabled = !value;
                textBoxStatus.Enabled = !value;
            }
        }
        /// <summary>
        /// Restores the last settings that worked for the newly selected provider, or clears them
        /// when none exist; the ConnectionString setter then starts a test through TextChanged.
        /// </summary>
        private void databaseProvider_OnChanged(object sender, EventArgs e) {
            DatabaseConnectionSettings connection;
            _ProviderDB.TryGetValue(databaseProvider.SelectedText,out connection);
            if (connection!=null) {
                Password = connection.Password;
                ConnectionString = connection.ConnectionString;
            }
            else {
                Password = null;
                ConnectionString = null;
            }
            // Readiness is reset until the test for the new provider completes.
            base.IsReady = false;
            if (!String.IsNullOrEmpty(this.ConnectionString)) {
                BuildMenu();
            }
        }
        #endregion

        /// <summary>
        /// Disposes designer components before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout; the provider items set here are replaced in the constructor,
        /// and the text box's TextChanged and button events are hooked here.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSection));
            DatabaseConnectionSettings databaseConnectionSettings1 = new DatabaseConnectionSettings();
            this.lblConnection = new LabelControl();
            this.lblStatus = new LabelControl();
            this.textBoxStatus = new TextEdit();
            this.TextConnectionString = new ButtonEdit();
            this.databaseProvider = new CheckComboConfig();
            this._TreeListImages = new DevExpress.Utils.ImageCollection();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextConnectionString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._TreeListImages)).BeginInit();
            this.SuspendLayout();
            // 
            // lblConnection
            // 
            this.lblConnection.LineLocation = LineLocation.Center;
            resources.ApplyResources(this.lblConnection, "labelControl1");
            this.lblConnection.Name = "labelControl1";
            // 
            // lblStatus
            // 
            this.lblStatus.LineLocation = LineLocation.Center;
            resources.ApplyResources(this.lblStatus, "labelControl2");
            this.lblStatus.Name = "labelControl2";
            // 
            // textBoxStatus
            // 
            resources.ApplyResources(this.textBoxStatus, "textBoxStatus");
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.Properties.ReadOnly = true;
            // 
            // TextConnectionString
            // 
            resources.ApplyResources(this.TextConnectionString, "TextConnectionString");
            this.TextConnectionString.Name = "TextConnectionString";
            this.TextConnectionString.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.TextConnectionString.Properties.ButtonPressed += new ButtonPressedEventHandler(this.TextConnectionString_ButtonClick);
            this.TextConnectionString.TextChanged += new EventHandler(this.databaseString_TextChanged);
            // 
            // databaseProvider
            // 
            resources.ApplyResources(this.databaseProvider, "DatabaseProvider");
            this.databaseProvider.Appearance.BackColor = ((Color)(resources.GetObject("DatabaseProvider.Appearance.BackColor")));
            this.databaseProvider.Appearance.Options.UseBackColor = true;
            this.databaseProvider.CheckBox = false;
            this.databaseProvider.Checked = true;
            this.databaseProvider.ComboBox = true;
            this.databaseProvider.ComboBoxItems.AddRange(new object[] {
                resources.GetString("DatabaseProvider.ComboBoxItems"),
                resources.GetString("DatabaseProvider.ComboBoxItems1"),
                resources.GetString("DatabaseProvider.ComboBoxItems2")});
            this.databaseProvider.ComboBoxItemsSorted = false;
            this.databaseProvider.ComboBoxSubstringChar = "\\";
            this.databaseProvider.ComboBoxSubstringItems = false;
            this.databaseProvider.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.databaseProvider.DatabaseConfiguration = databaseConnectionSettings1;
            this.databaseProvider.DisplayMember = null;
            this.databaseProvider.IdValue = null;
            this.databaseProvider.Name = "DatabaseProvider";
            this.databaseProvider.ParentDisplayName = null;
            this.databaseProvider.Query = null;
            this.databaseProvider.ReceiveNotifications = false;
            this.databaseProvider.SelectedIndex = 1;
            this.databaseProvider.SelectedText = "System.Data.OleDb";
            this.databaseProvider.SendNotifications = false;
            this.databaseProvider.TextEditDisabled = false;
            this.databaseProvider.UseInternalValue = false;
            this.databaseProvider.OnChanged += new EventHandler(this.databaseProvider_OnChanged);
            // 
            // _TreeListImages
            // 
            this._TreeListImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // DatabaseSection
            // 
            this.Appearance.BackColor = ((Color)(resources.GetObject("DatabaseSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.databaseProvider);
            this.Controls.Add(this.TextConnectionString);
            this.Controls.Add(this.textBoxStatus);
            this.Controls.Add(this.lblConnection);
            this.Controls.Add(this.lblStatus);
            this.Name = "DatabaseSection";
            this.SendNotifications = true;
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.DatabaseSection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextConnectionString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._TreeListImages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
