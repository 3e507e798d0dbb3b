using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using static ObtaTia.DocumentLibrary.DatabaseHelper.DatabaseWizard;

namespace ObtaTia.DocumentLibrary.Forms
{
    /// <summary>
    /// Form for editing MySQL settings and setting the connectionstring accordingly.
    /// </summary>
    public partial class DBMySQLForm : DialogFormBase
    {
        /// <summary>
        /// Changes control's enable/disable state when a connection setting textedit is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEdit_Hostname_TextChanged(object sender, EventArgs e)
        {
            // Port, password and user name also use this handler, so any field edit re-evaluates
            // the enabled state.
            SetButtonEnabled();
        }

        private ProviderTypeEnumeration providerType;
        public ProviderTypeEnumeration PreviousProviderType;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DBMySQLForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for MySQL class.
        /// </summary>
        /// <param name="providerType">The provider type. Eg: ODBC or MySQL</param>
        public DBMySQLForm(ProviderTypeEnumeration providerType)
            : this()
        {
            this.providerType = providerType;
            this.PreviousProviderType = providerType;
            Text = Properties.Resources.MySQLProperties;
        }

        private DBCommonInformation dbInformation;
        public string ConnectionString { get; set; }
        public string Password { get; set; }

        private void DBMySQLForm_Load(object sender, EventArgs e)
        {
            // Only Odbc and MySQL create dbInformation. Any other providerType leaves it null, and
            // the list, test and OK handlers all call through it.
            switch (this.providerType)
            {
                case ProviderTypeEnumeration.Odbc:
                    dbInformation = new ODBCInformation(DbSourceEnumeration.MySql);
                    break;

                case ProviderTypeEnumeration.MySQL:
                    dbInformation = new MySQLInformation();
                    break;
            }

            DBCommonInformation previousDbInformation = null;
            switch (PreviousProviderType)
            {
                case ProviderTypeEnumeration.Odbc:
                    previousDbInformation = new ODBCInformation(DbSourceEnumeration.MySql);
                    break;

                case ProviderTypeEnumeration.MySQL:
                    previousDbInformation = new MySQLInformation();
                    break;
            }

            string host = null, user = null, database = null;

            // PreviousProviderType values other than Odbc or MySQL leave previousDbInformation
            // null, so nothing is parsed and the fields stay empty.
            if (previousDbInformation != null)
            {
                // The stored ConnectionString is parsed with the provider that wrote it
                // (PreviousProviderType), which can differ from the provider this dialog now
                // builds for.
                previousDbInformation.ParseConnectionString(ConnectionString, out host, out user, out database);
            }

            //Set up values
            if (!string.IsNullOrWhiteSpace(host) &&
                !string.IsNullOrWhiteSpace(user))
            {
                this.textEditHostname.Text = host;
                this.comboBoxEditDatabase.Text = user;
                this.textEditUsername.Text = database;
                this.textEditPassword.Text = Password;
            }

            // Runs after loading values so buttons match any prefilled fields.
            SetButtonEnabled();
        }

        /// <summary>
        /// Handles querypopup event for combo box. Fills the combo box with the databases on the server.
        /// </summary>
        /// <param name="sender">Sending object.</param>
        /// <param name="e">Event arguments.</param>
        private void comboBoxEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The list is fetched from the server every time the drop-down opens, so it reflects
            // the current host, user, password and port.
            FillDatabaseList(this.comboBoxEditDatabase);
        }

        /// <summary>
        /// Lists the databases of the server in the given combo box, sorted, and selects the first one.
        /// </summary>
        /// <param name="comboBox">The combo box to fill.</param>
        private void FillDatabaseList(DevExpress.XtraEditors.ComboBoxEdit comboBox)
        {
            using (new HourGlass())
            {
                comboBox.Properties.Items.Clear();
                // Port text goes through int.Parse. Enabling requires it to parse as an integer, so
                // the list is never opened with a port that would throw here.
                comboBox.Properties.Items.AddRange((System.Collections.ICollection)dbInformation.ListMySqlDatabase(textEditHostname.Text, textEditUsername.Text, textEditPassword.Text,
                                                                                                                  int.Parse(textEditPort.Text)));
                comboBox.Properties.Sorted = true;
                // Index 0 is taken after sorting, so the alphabetically first database is
                // preselected. Selecting it fills the combo text that the Test and OK buttons
                // depend on.
                comboBox.SelectedIndex = 0;
                // Enabled state is recomputed because the combo text has just changed.
                SetButtonEnabled();
            }
        }

        /// <summary>
        /// Attempts connection to selected database.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event arguments.</param>
        private void simpleButtonTest_Click(object sender, EventArgs e)
        {
            dbInformation.TestConnectionString(textEditHostname.Text,
                                               textEditUsername.Text, textEditPassword.Text, comboBoxEditDatabase.Text, Convert.ToInt32(textEditPort.Text));
            
            // TestConnectionString reports nothing itself. The result is shown through the message
            // box call that follows.
            dbInformation.GetErrorMessageBox(true);
        }

        /// <summary>
        /// Sets the selected information in defined form and closes the form allowing program to read selected values.
        /// </summary>
        /// <param name="sender">Sending object.</param>
        /// <param name="e">Event arguments.</param>
        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // The connection string is built with a fixed mask in place of the password, so it can
            // be shown or stored without the secret. The real password is kept apart in Password,
            // and callers must combine the two to connect.
            this.ConnectionString = dbInformation.CreateConnectionString(this.textEditHostname.Text, this.textEditUsername.Text, "********", this.comboBoxEditDatabase.Text, false, Convert.ToInt32(textEditPort.Text));
            this.Password = this.textEditPassword.Text;
        }

        /// <summary>
        /// Sets control accessibility.
        /// </summary>
        private void SetButtonEnabled()
        {
            // Host and user must be non-blank and port an integer before the server can be queried.
            // Test and OK also need a database chosen.
            int port;
            bool enabled =
                !String.IsNullOrWhiteSpace(this.textEditHostname.Text) &&
                !String.IsNullOrWhiteSpace(this.textEditUsername.Text) &&
                int.TryParse(this.textEditPort.Text, out port);
            this.comboBoxEditDatabase.Enabled = enabled;
            this.simpleButtonTest.Enabled = enabled && !String.IsNullOrWhiteSpace(this.comboBoxEditDatabase.Text);

            this.simpleButtonOk.Enabled = enabled && !String.IsNullOrWhiteSpace(this.comboBoxEditDatabase.Text);
        }

    }
}
