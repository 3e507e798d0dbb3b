/*
 * Builds, parses and tests ODBC connection strings for Access, SQL Server and MySQL sources, and
 * calls the ODBC driver manager in odbc32.dll directly to list drivers and show the driver connect
 * dialog. DatabaseSource picks the branch in CreateConnectionString, ParseConnectionString and
 * ListDatabase. ParseConnectionString reads back the keywords that CreateConnectionString writes:
 * SERVER, DATABASE, and UID or USER. The native helpers each allocate an environment handle,
 * declare ODBC 3 behaviour, do their work, then free the handle. Failures are reported through
 * ErrorDescription and, in the dialog and listing paths, through GetErrorMessageBox.
 */
namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using static DatabaseWizard;
	using System.Data.SqlClient;
	using System.Data.Odbc;
    using System.Data;
	using ObtaTia.DocumentLibrary;

	public class ODBCInformation : DBCommonInformation {
    /// <summary>
    /// Numeric codes passed to or compared with the ODBC API; SQL_SUCCESS is the zero return that
    /// keeps the enumeration loops going.
    /// </summary>
    const long SQL_SUCCESS = 0;
    const short SQL_IS_INTEGER = -6;
    const short SQL_ATTR_ODBC_VERSION = 200;
    const short SQL_FETCH_NEXT = 1;
    const short SQL_FETCH_FIRST = 2;

    const int SQL_OV_ODBC3 = 3;

    const short SQL_HANDLE_ENV = 1;
    const short SQL_HANDLE_DBC = 2;

    const short SQL_NULL_HDBC = 0;

    /// <summary>
    /// Character capacity used for every native string buffer; it is also passed as the buffer
    /// length in the calls.
    /// </summary>
    const short MAXBUFLEN = 1024;

    const int SQL_SUCCESS_WITH_INFO = 1;
    const int SQL_InvalidHandle = -2;
    const int SQL_ERROR = -1;
    const int SQL_NO_DATA_FOUND = 100;

    /// <summary>
    /// Native ODBC entry points; each returns a short result code that is compared against the
    /// constants above.
    /// </summary>
    [DllImport("odbc32.dll")]
    static extern short SQLAllocHandle(
        short HandleType, IntPtr InputHandle, out IntPtr OutputHandle); 
    [DllImport("odbc32.dll")] 
    static extern short SQLSetEnvAttr(
        IntPtr EnvironmentHandle, int Attribute, IntPtr Value, int StringLength);  
    [DllImport("odbc32.dll")]
    static extern short SQLDriverConnect(IntPtr hdbc, IntPtr hWnd,
        StringBuilder szConnStrIn, short cbConnStrIn, StringBuilder szConnStrOut,
        short cbConnStrOutMAX, out short pcbConnStrOut, 
        ushort fDriverCompletion);
    [DllImport("odbc32.dll")]
    static extern short SQLDisconnect(IntPtr hdbc);

    [DllImport("odbc32.dll")] 
    static extern short SQLFreeHandle(
        short HandleType, IntPtr Handle);  
    [DllImport("odbc32.dll")]
    static extern short SQLDrivers(IntPtr EnvironmentHandle, int Direction,
        StringBuilder szDriverDesc, short DriverDescMax,
        out short DriverDescLen, StringBuilder szDriverAttributes,
        short DriverAttrMax, out short DriverAttrlen);
    [DllImport("odbc32.dll")]
    static extern short SQLDataSources(IntPtr EnvironmentHandle, int Direction,
        out StringBuilder ServerName, long ServerNameMax,
        out short NameLength, out StringBuilder szDriverAttributes,
        long DriverAttrMax, out short DriverAttrlen);

    [DllImport("odbc32.dll")]
    static extern short SQLGetDiagRec(short HandleType, IntPtr Handle,
                                           short RecNumber, StringBuilder SqlState,
                                           out int NativeError, StringBuilder MessageText,
                                           short BufferLength, out short TextLength);
    /// <summary>
    /// default constructor
    /// </summary>
    public ODBCInformation()
        : base()
    {
    }

    /// <summary>
    /// construtor
    /// </summary>
    /// <param name="databaseSource"></param>
    public ODBCInformation(DatabaseWizard.DbSourceEnumeration databaseSource)
        : this()
    {
        DatabaseSource = databaseSource;
    }

    /// <summary>
    /// update connection string
    /// </summary>
    /// <returns>connection string</returns>
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId=">HREF=http://3693545a-b28b-4aea-bec7-93567a1144c4",
        Justification="Reviewed. Suppression is OK here.")]
    public override string CreateConnectionString(string server, string uId, string password, string database,
      bool displaySQLDriver, int port)
    {
        string dsnConnection = String.Empty;
        string driver = String.Empty;
        switch(DatabaseSource)
        {
            // The Access branch always writes UID and PWD, even when uId is empty. DBQ points at
            // PathAccessFile, and server and database are not used.
            case DbSourceEnumeration.Access:
                const string accessDriver = "{MICROSOFT ACCESS DRIVER (*.MDB)}";
                dsnConnection = string.Format("DRIVER={0};", accessDriver);

                driver = string.Format("DBQ={0};", PathAccessFile);
                return string.Format("{0}{1}UID={2}; PWD={3}", dsnConnection, driver, uId, password);

            case DbSourceEnumeration.SQLServer:
                const string dsnSql = "{SQL SERVER}";
                // When displaySQLDriver is false, the DRIVER keyword is dropped and the connection
                // targets master.
                if (displaySQLDriver)
                {
                    dsnConnection = string.Format("DRIVER={0};SERVER={1};", dsnSql, server);
                    driver = string.Format("DATABASE={0};", database);
                }
                else
                {
                    dsnConnection = string.Format("SERVER={0};", server);
                    driver = "DATABASE=master;";
                }

                // A non-empty user name selects SQL login; otherwise Windows authentication is
                // used through Trusted_Connection. Example: server srv, database db,
                // displaySQLDriver true, uId u and password p give DRIVER={SQL
                // SERVER};SERVER=srv;DATABASE=db;UID=u; PWD=p
                if (!string.IsNullOrEmpty(uId))  //SQL user name
                {
                    return string.Format("{0}{1}UID={2}; PWD={3}",
                                         dsnConnection, driver, uId, password);
                }

                return string.Format("{0}{1}Trusted_Connection=Yes",
                                                         dsnConnection, driver);

            case DbSourceEnumeration.MySql:

                // Takes the first installed driver name that contains MySQL (a case-sensitive
                // match) and wraps it in braces. If no name matches, DRIVER= is written with an
                // empty value.
                foreach (string currentDriver in GetDrivers())
                {
                    if (currentDriver.Contains("MySQL"))
                    {
                        dsnConnection = "{" + currentDriver + "}";
                        break;
                    }
                }
                string optionalDB="";
                // DATABASE is included only for a non-blank name, so a call with no database
                // connects to the server without selecting one.
                if (!string.IsNullOrWhiteSpace(database))
                {
                      optionalDB = string.Format("DATABASE={0};", database);
                }

                return string.Format("DRIVER={0};SERVER={1};{2}USER={3};PASSWORD={4};OPTION=3;",
                    dsnConnection, server, optionalDB, uId, password);
        }

        // Any other DatabaseSource yields an empty string.
        return string.Empty;
    }

    public override void ParseConnectionString(string connectionString, out string server, out string database, out string account)
    {
        // The base parse fills all three outputs first. The branches below overwrite an output
        // only when its keyword is present with a string value, so missing keys keep the base
        // results.
        base.ParseConnectionString(connectionString, out server, out database, out account);

        OdbcConnectionStringBuilder builder=new OdbcConnectionStringBuilder(connectionString);
        object objHolder;
        switch (DatabaseSource)
        {
            case DbSourceEnumeration.SQLServer:
                if(builder.TryGetValue("SERVER",out objHolder) && objHolder is string) 
                {
                    server = (string) objHolder;
                }
                if(builder.TryGetValue("DATABASE",out objHolder) && objHolder is string)
                {
                    database = (string)objHolder;
                }
                if(builder.TryGetValue("UID",out objHolder) && objHolder is string)
                {
                    account = (string)objHolder;
                }
                break;

            // Access and Oracle keep whatever the base parse produced.
            case DbSourceEnumeration.Access:
                break;

            case DbSourceEnumeration.Oracle:
                break;

            case DbSourceEnumeration.MySql:
                if (builder.TryGetValue("SERVER", out objHolder) && objHolder is string)
                {
                    server = (string)objHolder;
                }
                if (builder.TryGetValue("DATABASE", out objHolder) && objHolder is string)
                {
                    database = (string)objHolder;
                }
                // MySQL strings hold the account under USER instead of UID, matching what
                // CreateConnectionString writes.
                if (builder.TryGetValue("USER", out objHolder) && objHolder is string)
                {
                    account = (string)objHolder;
                }
                break;
        }
    }

    [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification="This name is UPPERCASE?")]
    public override bool TestConnectionString(string server, string uId, string password,
      string database, 
      int port)
    {
        // Uses the same open-then-close check as the other providers, here with OdbcConnection.
        // The error text is the exception's Source and Message joined by a newline.
        string inConnection = CreateConnectionString(server, uId, password, database);
        OdbcConnection thisConnection = new OdbcConnection(inConnection);
        bool returnVal = false;
        try
        {
            thisConnection.Open();
            thisConnection.Close();
            ErrorDescription = string.Empty;
            returnVal = true;
        }
        catch (Exception exception)
        {
            ErrorDescription = exception.Source + "\n" + exception.Message;
            returnVal = false;
        }
        return returnVal;
    }

    /// <summary>
    /// Lists data source names. Both the allocation and the ODBC 3 version attribute must succeed
    /// before any enumeration call. SQL_FETCH_NEXT begins at the first source, and the loop runs
    /// while calls return SQL_SUCCESS. The environment handle is freed after the loop in every
    /// case.
    /// </summary>
    private List<string> GetDSNames()
    {
        IntPtr nhEnv = IntPtr.Zero;
        StringBuilder dsn = new StringBuilder(512);
        StringBuilder desc = new StringBuilder(512);
        short dsnLength = 0;
        short descLength = 0;
        long ret;

        //Environment Handle must be allocated first
        List<string> DSNames = new List<string>();
        if(SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out nhEnv) == 0 &&
            SQLSetEnvAttr(nhEnv, SQL_ATTR_ODBC_VERSION, (IntPtr)SQL_OV_ODBC3,SQL_IS_INTEGER) == 0)
        {
            // Cycle through the data sources
            do
            {
                ret = SQLDataSources(
                    nhEnv,
                    SQL_FETCH_NEXT,
                    out dsn,
                    MAXBUFLEN,
                    out dsnLength,
                    out desc,
                    MAXBUFLEN,
                    out descLength);
                DSNames.Add(dsn.ToString());
            } while (ret == SQL_SUCCESS);
        }
        ret = SQLFreeHandle(SQL_HANDLE_ENV, nhEnv);
        return DSNames;
    }

    /// <summary>
    /// Returns installed driver descriptions, the names that go inside DRIVER={...}. It uses the
    /// same sequence as GetDSNames: allocate, set the version, fetch next until the return is not
    /// SQL_SUCCESS, then free. The attribute buffer is filled but not kept.
    /// </summary>
    private List<string> GetDrivers()
    {
        IntPtr handleEnvironment = IntPtr.Zero;
        StringBuilder driver = new StringBuilder(MAXBUFLEN);
        StringBuilder desc = new StringBuilder(MAXBUFLEN);
        short driverLength = 0;
        short descLength = 0;
        short ret; 

        //Environment Handle must be allocated first
        List<string> drivers=new List<string>();
        if (SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out handleEnvironment) == 0 &&
            SQLSetEnvAttr(handleEnvironment, SQL_ATTR_ODBC_VERSION, (IntPtr)SQL_OV_ODBC3, SQL_IS_INTEGER) == 0)
        {
            // Cycle through the installed drivers
            do
            {
                ret = SQLDrivers(
                    handleEnvironment,
                    SQL_FETCH_NEXT,
                    driver,
                    MAXBUFLEN,
                    out driverLength,
                    desc,
                    MAXBUFLEN,
                    out descLength);
                drivers.Add(driver.ToString());
            } while (ret == SQL_SUCCESS);
        }
        ret = SQLFreeHandle(SQL_HANDLE_ENV, handleEnvironment);
        return drivers;
    }

    public bool IsDriverOdbcMySql
    {
        get
        {
            List<string> list = GetDrivers();
            // Enumerates the drivers again on every read. It is true when at least one description
            // contains MySQL, the same match CreateConnectionString uses to pick a driver.
            return list.FindAll(driver => (driver.Contains("MySQL"))).Count > 0;
        }
    }

    /// <summary>
    /// display driver wizard
    /// </summary>
    /// <param name="windowHandle">parent window handle</param>
    /// <returns>connection string</returns>
    public string GetODBCWizard(IntPtr windowHandle)
    {
        IntPtr henv = IntPtr.Zero;
        IntPtr hdbc = IntPtr.Zero;
        long retcode = 0;
        // The handles are nested: the environment comes first, then a connection handle under it.
        // If setting the version or allocating the connection fails, only the environment is
        // freed, and an empty string is returned without touching ProviderType.
        if(SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out henv) == 0)
        {
            if(SQLSetEnvAttr(henv, SQL_ATTR_ODBC_VERSION, (IntPtr)SQL_OV_ODBC3, SQL_IS_INTEGER) == 0 &&
                SQLAllocHandle(SQL_HANDLE_DBC, henv, out hdbc) == 0)
            {
                StringBuilder connIn = new StringBuilder(MAXBUFLEN);
                StringBuilder connOut = new StringBuilder(MAXBUFLEN);
                // A new StringBuilder has Length 0 even though its capacity is 1024, so an empty
                // input string of length 0 is passed. Together with the prompt mode, this makes
                // the driver manager show its own dialogs, parented to windowHandle.
                short connInLength = (short) connIn.Length;
                short connOutLength = (short) connOut.Length;
                string retString = string.Empty;
                retcode = SQLDriverConnect(hdbc, windowHandle, connIn, connInLength,
                                           connOut, MAXBUFLEN, out connOutLength,
                                           3/*SQL_DRIVER_PROMPT*/);

                // On success or success with info, connOut holds the completed connection string
                // built from the user's choices.
                switch (retcode)
                {
                    case SQL_SUCCESS:
                    case SQL_SUCCESS_WITH_INFO:
                        retString = connOut.ToString();
                        ErrorDescription = string.Empty;
                        break;

                    // Error, invalid handle and no data all read the first diagnostic record of
                    // the connection handle. When the state and message are both empty, the text
                    // is just a newline and no message box is shown.
                    case SQL_ERROR:
                    case SQL_InvalidHandle:
                    case SQL_NO_DATA_FOUND:
                        StringBuilder SqlState = new StringBuilder(MAXBUFLEN);
                        StringBuilder buffer = new StringBuilder(MAXBUFLEN);
                        short tdLength = (short) buffer.Length;
                        int native_err = 0;
                        SQLGetDiagRec(SQL_HANDLE_DBC, hdbc, 1, SqlState, out native_err, buffer, MAXBUFLEN,
                                                out tdLength);
                        ErrorDescription = SqlState + "\n" + buffer;
                        if (ErrorDescription != "\n")
						{
							GetErrorMessageBox();
						}
                        break;
                }

                // Cleanup runs after every outcome of the dialog: disconnect, free the connection
                // handle, then free the environment handle. ProviderType becomes Odbc here even
                // when the dialog failed, in which case the empty retString is returned.
                retcode = SQLDisconnect(hdbc);

                retcode = SQLFreeHandle(SQL_HANDLE_DBC, hdbc);
                retcode = SQLFreeHandle(SQL_HANDLE_ENV, henv);
                ProviderType = ProviderTypeEnumeration.Odbc;
                return retString;
            }
            else
            {
                retcode = SQLFreeHandle(SQL_HANDLE_ENV, henv);
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// databases list
    /// </summary>
    /// <param name="inConnection">connection string</param>
    /// <returns>names</returns>
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId="System.Data.SqlClient.SqlConnection.#ctor(System.String)",
        Justification="This object will be disposed in the following code")]
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId="System.Data.SqlClient.SqlCommand.#ctor(System.String,System.Data.SqlClient.SqlConnection)")]
    public override List<string> ListDatabase(string inConnection)
    {
        // Only SQLServer and MySql are queried; other sources return an empty list. Any exception,
        // including one from Open, stores its text in ErrorDescription, shows it through
        // GetErrorMessageBox, and returns the names read before the failure.
        List<string> databasesName = new List<string>();
        try
        {
            switch (DatabaseSource)
            {
                case DbSourceEnumeration.SQLServer:
                    // The SQL Server branch uses SqlClient rather than ODBC, so inConnection must
                    // be in a form that SqlConnection accepts. The first column of each
                    // sysdatabases row is one name.
                    var thisConnection = new SqlConnection(inConnection);

                    const string querySQL = "SELECT name FROM sysdatabases";
                    var thisCommand = new SqlCommand(querySQL, thisConnection);
                    thisConnection.Open();

                    var thisReader = thisCommand.ExecuteReader();
                    while (thisReader.Read())
                    {
                        databasesName.Add(thisReader.GetValue(0).ToString());
                    }
                    thisReader.Close();
                    thisConnection.Close();
                    break;

                case DbSourceEnumeration.MySql:
                    // MySQL names come from SHOW DATABASES, run through DbConnectionEx with the
                    // System.Data.Odbc provider name. The FillDataTable is converted to a
                    // DataTable, and the first column of each row is taken.
                    var fillDataTable = new FillDataTable(new DbConnectionEx(inConnection,"System.Data.Odbc"),"SHOW DATABASES");
                    DataTable datatable = fillDataTable;
                    foreach(DataRow row in datatable.Rows)
                    {
                        databasesName.Add(row[0].ToString());
                    }
                    break;
            }
        }
        catch (Exception exceptionValue)
        {
            ErrorDescription = exceptionValue.Source + "\n" + exceptionValue.Message;
            GetErrorMessageBox();
        }
        return databasesName;
    }
}
}
