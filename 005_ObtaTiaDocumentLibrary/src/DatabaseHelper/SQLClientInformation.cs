/*
 * Builds, parses, tests and lists SQL Server connections through SqlClient. CreateConnectionString
 * writes the SERVER keyword, either UID/PWD or Trusted_Connection, and the DATABASE keyword.
 * ParseConnectionString reads those keys back on top of the base class's parse.
 * TestConnectionString and ListDatabase open SqlConnection objects and report failures through
 * ErrorDescription.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using static ObtaTia.DocumentLibrary.DatabaseHelper.DatabaseWizard;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary;
namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public class SQLClientInformation : DBCommonInformation 
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public SQLClientInformation()
            : base()
        {
        }

        public override string CreateConnectionString(string server, string uId, string password,
            string database,
            bool displaySQLDriver, int port)
        {
            string ConnetSQL = string.Empty;
            string typeValidationSQL = string.Empty;

            // When displaySQLDriver is false, database is ignored and the connection targets
            // master.
            if (displaySQLDriver)
            {
                typeValidationSQL = string.Format("DATABASE={0};", database);
            }
            else
            {
                typeValidationSQL = "DATABASE=master;";
            }

            // Example: server srv, uId u, password p and displaySQLDriver false give
            // SERVER=srv;UID=u;PWD=p;DATABASE=master; and with an empty uId the result is
            // SERVER=srv;Trusted_Connection=Yes;DATABASE=master;
            if (!string.IsNullOrEmpty(uId))
            {
                ConnetSQL = string.Format("SERVER={0};UID={1};PWD={2};{3}",
                    server, uId, password, typeValidationSQL);
            }
            else
            {
                ConnetSQL = string.Format("SERVER={0};Trusted_Connection=Yes;{1}",
                    server, typeValidationSQL);
            }

            return ConnetSQL;
        }

        public override void ParseConnectionString(string connectionString, out string server, out string database, out string account)
        {
            // The base results are kept for any of SERVER, DATABASE or UID that the builder does
            // not return as a string.
            base.ParseConnectionString(connectionString, out server, out database, out account);
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            object objHolder;
            if (builder.TryGetValue("SERVER", out objHolder) && objHolder is string)
            {
                server = (string)objHolder;
            }
            if (builder.TryGetValue("DATABASE", out objHolder) && objHolder is string)
            {
                database = (string)objHolder;
            }
            if (builder.TryGetValue("UID", out objHolder) && objHolder is string)
            {
                account = (string)objHolder;
            }
        }

        public override  bool TestConnectionString(string server, string uId, string password, 
            string database,
            int port)
        {
            // Success means Open returned: the connection is closed at once and ErrorDescription
            // is cleared. On failure, the Source and Message joined by a newline are stored and
            // false is returned.
            string inConnection = CreateConnectionString(server, uId, password, database);
            SqlConnection thisConnection = new SqlConnection(inConnection);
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

        /// <summary>
        /// databases list
        /// </summary>
        /// <param name="inConnection">connection string</param>
        /// <returns>names</returns>
        public override  List<string> ListDatabase(string inConnection)
        {
            List<string> databasesName = new List<string>();
            // The first column of each sysdatabases row is one name. On failure, the error is
            // stored, shown through GetErrorMessageBox, and the names read so far are returned.
            SqlConnection thisConnection = new SqlConnection(inConnection);

            const string querySQL = "SELECT name FROM sysdatabases";
            SqlCommand thisCommand = new SqlCommand(querySQL, thisConnection);

            try
            {
                thisConnection.Open();
                SqlDataReader thisReader = thisCommand.ExecuteReader();
                while (thisReader.Read())
                {
                    databasesName.Add(thisReader.GetValue(0).ToString());
                }
                thisReader.Close();
                thisConnection.Close();
            }
            catch (System.Exception exceptionValue)
            {
                ErrorDescription = exceptionValue.Source + "\n" + exceptionValue.Message;
                GetErrorMessageBox();
            }
            return databasesName;
        }
    }
}
