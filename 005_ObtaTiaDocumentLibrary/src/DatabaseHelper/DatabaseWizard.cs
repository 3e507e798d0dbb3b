/*
 * Runs the data-source selection wizard and records its outcome in ConnectionString, Password and
 * ProviderType. Open first tries to identify the current database from the supplied provider and
 * connection string so that the first wizard page can preselect it. It then shows DBWizardForm
 * and, on OK, opens the follow-up dialog for the chosen source: an Access form, a SQL Server form,
 * the native ODBC or OLE DB wizards, or a MySQL form. PersonalizedMode decides which ADO.NET
 * provider each follow-up form is built with. Password should be set before Open, because it is
 * merged into the current string for detection and prefilling.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using DevExpress.XtraEditors;

using ObtaTia.DocumentLibrary.Forms;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public class DatabaseWizard
    {
        /// <summary>
        /// Source kinds exposed through DBCommonInformation.DatabaseSource.
        /// </summary>
        public enum DbSourceEnumeration
        {
            Access,
            SQLServer,
            Oracle,
            MySql
        }

        public enum ProviderTypeEnumeration
        {
            Odbc,
            OleDb,
            SqlClient,
            MySQL
        }

        /// <summary>
        /// Passed to DBWizardForm and used by Open to map sources to providers. Odbc and
        /// SelectServer force ODBC everywhere, OleDb forces OLE DB for Access and SQL Server, and
        /// Full uses native clients where available.
        /// </summary>
        public enum PersonalizedModeEnum
        {
            Full, 
            Odbc,
            OleDb,
            SelectServer,
        }

        #region Constructor
        /// <summary>
        /// Default constructor selects Full mode, which allows the native providers.
        /// </summary>
        public DatabaseWizard()
            : this(PersonalizedModeEnum.Full)
        { }

        public DatabaseWizard(PersonalizedModeEnum personalizedMode)
        {
            this.personalizedMode = personalizedMode;
        }
        #endregion

        #region Data Members
        private string connectionString;
        private PersonalizedModeEnum personalizedMode;
        private ProviderTypeEnumeration providerType;
        /// <summary>
        /// Kept apart from connectionString. Open merges it into the current string for detection
        /// and hands it to the SQL Server and MySQL forms.
        /// </summary>
        private string password;
        #endregion

        #region Property
        #region ConnectionString Property
        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }
        #endregion

        #region Password Property
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        #endregion

        #region PersonalizedMode
        public PersonalizedModeEnum PersonalizedMode
        {
            get { return personalizedMode; }
            set { personalizedMode = value; }
        }
        #endregion

        #region ProviderType Property
        public ProviderTypeEnumeration ProviderType
        {
            get { return providerType; }
            set { providerType = value; }
        }
        #endregion
        #endregion   

        #region Open
        /// <summary>
        /// Starts with no current connection, so detection yields nothing and no source is
        /// preselected. The dialog result is discarded, and callers read the properties afterwards.
        /// </summary>
        public void Open()
        {
            Open(string.Empty, string.Empty);            
        }

        public DialogResult Open(string currentConnectionString, string currentDatabaseProvider)
        {                        
            // Stays NotDetected when detection throws, because the catch below ignores the error,
            // and the wizard then starts without a preselected source.
            SqlGenerator.DbImplementation currentDatabaseImplementation = SqlGenerator.DbImplementation.NotDetected;
            try
            {
                currentDatabaseImplementation = SqlGenerator.GetDatabaseImplementation(
                    currentDatabaseProvider, DbConnectionEx.GetConnectionStringWithPassword(currentConnectionString, Password));
            }
            catch { }
                
            DialogResult dialogResult = DialogResult.Cancel;
            DBWizardForm wizardForm = new DBWizardForm(this.PersonalizedMode);            
            string odbcConnection = string.Empty;            

            // Seeded with the current string, so a cancelled follow-up dialog or an empty result
            // from it leaves the previous value in place.
            connectionString = currentConnectionString;
            
            // Page indices used throughout: 0 Access, 1 SQL Server, 2 ODBC wizard, 3 OLE DB
            // wizard, 4 MySQL. Other detected implementations leave the form's own default.
            if (currentDatabaseImplementation == SqlGenerator.DbImplementation.MsAccess)
            {
                wizardForm.InitialWizardProvider = 0;
            }
            else if (currentDatabaseImplementation == SqlGenerator.DbImplementation.SQLServer)
            {
                wizardForm.InitialWizardProvider = 1;
            }
            else if (currentDatabaseImplementation == SqlGenerator.DbImplementation.MySQL)
            {
                wizardForm.InitialWizardProvider = 4;
            }

            dialogResult = wizardForm.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // Defaults match Full mode; the switch below overrides them per mode.
                ProviderTypeEnumeration oleDbProviderType = ProviderTypeEnumeration.OleDb;
                ProviderTypeEnumeration sqlDbProviderType = ProviderTypeEnumeration.SqlClient;
                ProviderTypeEnumeration mySQLDbProviderType = ProviderTypeEnumeration.MySQL;

                switch (PersonalizedMode)
                {
                    // SelectServer shares the Odbc mapping, routing all three sources through
                    // ODBC.
                    case PersonalizedModeEnum.SelectServer:
                    case PersonalizedModeEnum.Odbc:                        
                        oleDbProviderType = ProviderTypeEnumeration.Odbc;
                        sqlDbProviderType = ProviderTypeEnumeration.Odbc;
                        mySQLDbProviderType = ProviderTypeEnumeration.Odbc;
                        break;
                    // MySQL keeps its MySQL default here, because only the Access and SQL Server
                    // providers are changed in this mode.
                    case PersonalizedModeEnum.OleDb:                                              
                        oleDbProviderType = ProviderTypeEnumeration.OleDb;
                        sqlDbProviderType = ProviderTypeEnumeration.OleDb;
                        break;
                    case PersonalizedModeEnum.Full:
                        oleDbProviderType = ProviderTypeEnumeration.OleDb;                        
                        sqlDbProviderType = ProviderTypeEnumeration.SqlClient;

                        // Detects the presence of the MySQL connector and sets the appropriate ProviderType.
                        DataTable dataProviderFactory = System.Data.Common.DbProviderFactories.GetFactoryClasses();
                        // Looks for the MySQL invariant name in the registered ADO.NET factory
                        // table. When it is absent, MySQL is reached through ODBC instead.
                        bool mySQLConnectorIsInstalled = dataProviderFactory.Columns["InvariantName"].Table.Rows.Contains("MySql.Data.MySqlClient");

                        mySQLDbProviderType = mySQLConnectorIsInstalled ? ProviderTypeEnumeration.MySQL : ProviderTypeEnumeration.Odbc; 

                        break;
                }

                // dialogResult is overwritten by the follow-up step, so OK is returned only when
                // that second step also succeeds.
                if (wizardForm.WizardProvider == 0)
                {                    
                    DBAccessForm dbAccessForm = new DBAccessForm(oleDbProviderType);
                    dialogResult = dbAccessForm.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        if (string.IsNullOrEmpty(dbAccessForm.ConnectionString) == false)
                        {
                            this.ConnectionString = dbAccessForm.ConnectionString;
                        }
                        // The Access form reports its own provider type, unlike the SQL Server and
                        // MySQL branches, which record the type they passed in.
                        this.ProviderType = dbAccessForm.ProviderType;
                    }
                }
                else if (wizardForm.WizardProvider == 1)
                {                    
                    DBSQLServerForm dBSQLServerForm = new DBSQLServerForm(sqlDbProviderType);
                    // Existing settings are handed over only when the current connection was
                    // detected as SQL Server. The previous provider tells the form whether that
                    // string was ODBC or SqlClient.
                    if (currentDatabaseImplementation == SqlGenerator.DbImplementation.SQLServer)
                    {
                        dBSQLServerForm.Password = this.Password;
                        dBSQLServerForm.ConnectionString = this.ConnectionString;
                        if (currentDatabaseProvider == "System.Data.Odbc")
                        {
                            dBSQLServerForm.PreviousProviderType = ProviderTypeEnumeration.Odbc;
                        }
                        else
                        {
                            dBSQLServerForm.PreviousProviderType = ProviderTypeEnumeration.SqlClient;
                        }
                    }
                    dialogResult = dBSQLServerForm.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        if (string.IsNullOrEmpty(dBSQLServerForm.ConnectionString) == false)
                        {
                            this.ConnectionString = dBSQLServerForm.ConnectionString;
                        }
                        this.Password = dBSQLServerForm.Password;
                        // Recorded as the provider type the form was built with, which is ODBC or
                        // OLE DB in a personalized mode.
                        this.ProviderType = sqlDbProviderType;
                    }
                }
                else if (wizardForm.WizardProvider == 2) // Native ODBC DSN wizard
                {
                    // The native dialog is parented to the wizard form's handle. An empty result
                    // turns the overall result into Cancel.
                    ODBCInformation odbcInformation = new ODBCInformation();
                    odbcConnection = odbcInformation.GetODBCWizard(wizardForm.Handle);

                    if (string.IsNullOrEmpty(odbcConnection) == false)
                    {
                        this.ConnectionString = odbcConnection;
                    }
                    else
                    {
                        dialogResult = DialogResult.Cancel;                       
                    }

                    // ProviderType is taken from the helper even when no connection string came
                    // back.
                    this.ProviderType = odbcInformation.ProviderType;
                }
                else if (wizardForm.WizardProvider == 3) // Native OLE DB wizard
                {
                    // Same flow as the ODBC branch, using the OLE DB data-link dialog instead.
                    OLEDBInformation oleDbInformation = new OLEDBInformation();
                    odbcConnection = oleDbInformation.GetOLEDBWizard(wizardForm.Handle);

                    if (string.IsNullOrEmpty(odbcConnection) == false)
                    {
                        this.ConnectionString = odbcConnection;
                    }
                    else
                    {
                        dialogResult = DialogResult.Cancel;                        
                    }

                    this.ProviderType = oleDbInformation.ProviderType;
                }
                else if (wizardForm.WizardProvider == 4)
                {                    
                    // Existing settings are prefilled only when the current connection was
                    // detected as MySQL, with the previous provider set to ODBC or MySQL
                    // accordingly.
                    DBMySQLForm dBMySQLForm = new DBMySQLForm(mySQLDbProviderType);
                    
                    if (currentDatabaseImplementation == SqlGenerator.DbImplementation.MySQL)
                    {
                        dBMySQLForm.ConnectionString = this.ConnectionString;                        
                        dBMySQLForm.Password = this.Password;

                        if (currentDatabaseProvider == "System.Data.Odbc")
                        {
                            dBMySQLForm.PreviousProviderType = ProviderTypeEnumeration.Odbc;
                        }
                        else
                        {
                            dBMySQLForm.PreviousProviderType = ProviderTypeEnumeration.MySQL;
                        }
                    }
                    dialogResult = dBMySQLForm.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        // Unlike the SQL Server branch, the password is copied only together with
                        // a non-empty connection string.
                        if (string.IsNullOrEmpty(dBMySQLForm.ConnectionString) == false)
                        {
                            this.Password = dBMySQLForm.Password;
                            this.ConnectionString = dBMySQLForm.ConnectionString;
                        }
                        this.ProviderType = mySQLDbProviderType;
                    }
                }
            }

            // Cancel from either step is returned as is; the properties then keep their earlier
            // values, except where a branch above sets ProviderType unconditionally.
            return dialogResult;
        }
        #endregion
    }
}
