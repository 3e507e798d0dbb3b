/*
 * Provides the MySQL implementation of the connection helpers, reached through the
 * MySql.Data.MySqlClient provider registered with DbProviderFactories. Connection strings are
 * built from a fixed template and tested by opening and closing a connection. They are parsed back
 * with the provider's connection-string builder and used to run SHOW DATABASES for the database
 * list. Failures are recorded in ErrorDescription for GetErrorMessageBox.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

using ObtaTia.DocumentLibrary.Properties;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public class MySQLInformation : DBCommonInformation
    {
        /// <summary>
        /// Slot {1} holds the optional DATABASE clause including its trailing semicolon, so it can
        /// be left empty.
        /// </summary>
        const string CS_MySQLConnectionString = "SERVER={0};{1}" + "UID={2}; PASSWORD={3}; PORT={4};";

        #region Constructor
        public MySQLInformation()
            : base()
        { }
        #endregion

        #region CreateConnectionString Override
        public override string CreateConnectionString(
            string server,
            string uId,
            string password,
            string database, bool displaySQLDriver, int port)
        {
            string connectionString = string.Empty;
            string databaseText = "";
            // A null, empty or whitespace database omits the DATABASE clause entirely.
            if (!string.IsNullOrWhiteSpace(database))
            {
                databaseText = string.Format("DATABASE={0};", database);
            }

            // For example, server db1, database docs, user u, password p and port 3306 give
            // "SERVER=db1;DATABASE=docs;UID=u; PASSWORD=p; PORT=3306;". The overloads that default
            // the port produce "PORT=-1;".
            connectionString = string.Format(CS_MySQLConnectionString, server, databaseText, uId, password, port);

            return connectionString;
        }
        #endregion

        #region ParseConnectionString Override
        public override void ParseConnectionString(string connectionString, out string server, out string database, out string account)
        {
            // Starting from empty outputs means any key not found below comes back as an empty
            // string.
            base.ParseConnectionString(connectionString, out server, out database, out account);

            DbConnectionStringBuilder connectionStringBuilder =
                DbProviderFactories.GetFactory("MySql.Data.MySqlClient").CreateConnectionStringBuilder();
            connectionStringBuilder.ConnectionString = connectionString;

            object keyValue;

            // A value is taken only when the builder returns it as a string.
            if (connectionStringBuilder.TryGetValue("SERVER", out keyValue) == true)
            {
                if (keyValue is string)
                {
                    server = (string)keyValue;
                }
            }
            if (connectionStringBuilder.TryGetValue("DATABASE", out keyValue) == true)
            {
                if (keyValue is string)
                {
                    database = (string)keyValue;
                }
            }
            if (connectionStringBuilder.TryGetValue("USER ID", out keyValue) == true)
            {
                if (keyValue is string)
                {
                    account = (string)keyValue;
                }
            }
        }
        #endregion

        #region TestConnectionString Override
        public override bool TestConnectionString(string server, string uId, string password, string database, int port)
        {
            string sqlConnString =
                CreateConnectionString(server, uId, password, database, false, port);
            // GetFactory is called before the try, so an unregistered MySQL provider throws to the
            // caller instead of setting ErrorDescription.
            DbConnection sqlConn =
                DbProviderFactories.GetFactory("MySql.Data.MySqlClient").CreateConnection();
            sqlConn.ConnectionString = sqlConnString;
            bool retValue = false;

            try
            {
                sqlConn.Open();
                sqlConn.Close();
                // Clearing the description lets GetErrorMessageBox(true) show the success message
                // afterwards.
                ErrorDescription = string.Empty;
                retValue = true;
            }
            catch (Exception ex)
            {
                ErrorDescription = ex.Source + "\n" + ex.Message;
                retValue = false;
            }

            return retValue;
        }
        #endregion

        #region ListDatabase Override
        /// <summary>
        /// Runs SHOW DATABASES and collects the first column of each row. On any failure the error
        /// is shown at once in a message box, and the list gathered so far is returned.
        /// </summary>
        public override List<string> ListDatabase(string inConnection)
        {
            List<string> databaseList = new List<string>();

            try
            {
                DbConnectionEx databaseConnection = new DbConnectionEx(inConnection, "MySql.Data.MySqlClient");
                DataTable provinceTable = new FillDataTable(databaseConnection, "SHOW DATABASES");

                foreach (DataRow provinceRow in provinceTable.Rows)
                {
                    databaseList.Add((string)provinceRow[0].ToString());
                }
            }
            catch (Exception ex)
            {
                ErrorDescription = ex.Source + "\n" + ex.Message;
                GetErrorMessageBox();
            }

            return databaseList;
        }
        #endregion
    }
}
