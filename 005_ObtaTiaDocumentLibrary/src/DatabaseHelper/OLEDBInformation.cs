/*
 * Builds OLE DB connection strings for Access or SQL Server sources, checks them by opening a
 * connection, and gets a string from a native wizard. DatabaseSource, set by the second
 * constructor, picks the branch CreateConnectionString takes. TestConnectionString passes that
 * string to an OleDbConnection and records any failure in ErrorDescription. GetOLEDBWizard sets
 * ProviderType to OleDb whenever the native routine returns a string.
 */
namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Diagnostics.CodeAnalysis;
	using DevExpress.XtraEditors;
	using static DatabaseWizard;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using ObtaTia.DocumentLibrary;

	public class OLEDBInformation : DBCommonInformation {
	/// <summary>
    /// default constructor
    /// </summary>
    public OLEDBInformation()
        : base()
    {
    }

    /// <summary>
    /// construtor
    /// </summary>
    /// <param name="databaseSource"></param>
    public OLEDBInformation(DatabaseWizard.DbSourceEnumeration databaseSource)
        : this()
    {
        DatabaseSource = databaseSource;
    }

    /// <summary>
    /// update connection string
    /// </summary>
    /// <returns>connection string</returns>
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId="=\"",
        Justification="Reviewed. Suppression is OK here.")]
    public override string CreateConnectionString(string server, string uId, string password,
      string database, 
      bool displaySQLDriver, int port)
    {
        string driverDB = String.Empty;
        string ConnetSQL = String.Empty;
        string connectToDB = String.Empty;
        string typeValidationSQL = String.Empty;
        string provider = String.Empty;
        // The result is built from three parts: the provider or server part, then the catalog or
        // file part, then the credentials. A DatabaseSource other than Access or SQLServer leaves
        // the first two parts empty, so the result holds only the user part, or nothing at all.
        switch(DatabaseSource)
        {
            case DbSourceEnumeration.Access:
                provider = "Microsoft.Jet.OLEDB.4.0";
                ConnetSQL = string.Format("Provider={0};", provider);

                connectToDB = string.Format("Data Source={0};", PathAccessFile);
                break;

            case DbSourceEnumeration.SQLServer:
                provider = "SQLOLEDB";
                // When displaySQLDriver is false, no Provider keyword is written and the catalog
                // is always master, whatever database was passed.
                if (displaySQLDriver)
                {
                    ConnetSQL = string.Format("Provider={0};Data Source={1};",
                                            provider, server);
                    connectToDB = string.Format("Initial Catalog={0};Persist Security Info=True;", database);
                }
                else
                {
                    ConnetSQL = string.Format("Data Source={0};", server);
                    connectToDB = "Initial Catalog=master;Persist Security Info=True;";
                }

                // This part is used only when no user id is given; for Access it stays empty.
                typeValidationSQL = "Integrated Security=SSPI;";
                break;
        }

        // Example: SQLServer, displaySQLDriver true, server srv, database db and an empty uId give
        // Provider=SQLOLEDB;Data Source=srv;Initial Catalog=db;Persist Security
        // Info=True;Integrated Security=SSPI;
        if(!string.IsNullOrEmpty(uId))
        {
            driverDB = string.Format("{0}{1}User id={2}; Password={3}",
                                      ConnetSQL, connectToDB, uId, password); //SQL user name,
        }
        else
        {
            driverDB = string.Format("{0}{1}{2}", ConnetSQL, connectToDB, typeValidationSQL);
        }

        return driverDB;
    }

    [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification="")]
    public override bool TestConnectionString(string server, string uId, string password,
        string database, int port)
    {
        // Builds the string through the four-argument CreateConnectionString call, then returns
        // true only if Open completes. Any exception is caught, and its Source and Message, joined
        // by a newline, go into ErrorDescription.
        string inConnection = CreateConnectionString(server, uId, password, database);
        OleDbConnection thisConnection = new OleDbConnection(inConnection);
        bool returnVal = false;
        try
        {
            thisConnection.Open();
            thisConnection.Close();
            ErrorDescription = String.Empty;
            returnVal = true;
        }
        catch (System.Exception exceptionValue)
        {
            ErrorDescription = exceptionValue.Source + "\n" + exceptionValue.Message;
            returnVal = false;
        }
        return returnVal;
    }

    private List<string> GetDataSources()
    {
        List<string> sourcesName = new List<string>();
        OleDbEnumerator oleDbEnumerator = new OleDbEnumerator();
        DataTable table = oleDbEnumerator.GetElements();
        foreach (DataRow row in table.Rows)
        {
            // Keeps only the enumerator rows whose SOURCES_TYPE matches the
            // DataSourceUserAndSystem value, and returns their SOURCES_NAME values in enumerator
            // order.
            if ((int)row["SOURCES_TYPE"] == (int)DataSourceType.DataSourceUserAndSystem)
            {
                sourcesName.Add(row["SOURCES_NAME"].ToString());
            }
        }
        return sourcesName;
    }

    /// <summary>
    /// display udl wizard
    /// </summary>
    /// <param name="windowHandle">parent window handle</param>
    /// <returns>connection string</returns>
    public string GetOLEDBWizard(IntPtr windowHandle)
    {
        string connectionString = NativeLibrary.SystemRoutines.GetOLEDBWizard(windowHandle);
        // When the native routine returns null, ProviderType is left unchanged and an empty string
        // is returned.
        if(connectionString!=null)
        {
            ProviderType = ProviderTypeEnumeration.OleDb;
            return connectionString;
        }

        return string.Empty;
    }
}
}
