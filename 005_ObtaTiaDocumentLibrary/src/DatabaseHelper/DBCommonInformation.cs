/*
 * Holds provider-neutral database connection helpers that provider classes such as
 * MySQLInformation extend by overriding CreateConnectionString, ParseConnectionString,
 * TestConnectionString and ListDatabase, which here return empty results or false. The public
 * overloads all funnel into those virtual full forms, filling omitted arguments with empty strings
 * and a port of -1, so a derived class only needs to override the full forms. Overrides report
 * failures by writing ErrorDescription, and GetErrorMessageBox turns that text into a success or
 * error dialog. The two server-listing methods find candidate servers through the SQL Server
 * network enumerator or through installed Windows services.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;

using System.Management;
using System.Data.Sql;
using System.Data;
using System.Data.Common;

using ObtaTia.DocumentLibrary.Forms;
using ObtaTia.DocumentLibrary.Properties;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public class DBCommonInformation
    {
        private DatabaseWizard.DbSourceEnumeration databaseSource;
        private DatabaseWizard.ProviderTypeEnumeration providerType;
        private string pathAccessFile;
        /// <summary>
        /// Last failure text, written by derived TestConnectionString and ListDatabase overrides;
        /// an empty value after a test means the connection succeeded.
        /// </summary>
        private string errorDescription;

        #region Property
        public DatabaseWizard.DbSourceEnumeration DatabaseSource
        {
            get { return databaseSource; }
            set { databaseSource = value; }
        }

        public DatabaseWizard.ProviderTypeEnumeration ProviderType
        {
            get { return providerType; }
            set { providerType = value; }
        }

        public string PathAccessFile
        {
            get { return pathAccessFile; }
            set { pathAccessFile = value; }
        }

        public string ErrorDescription
        {
            get { return errorDescription; }
            set { errorDescription = value; }
        }
        #endregion

        #region GetErrorMessageBox
        public void GetErrorMessageBox()
        {
            GetErrorMessageBox(false);
        }

        /// <summary>
        /// With testConnectionString false, ErrorDescription is shown as is with an error icon.
        /// With true, an empty description becomes the success resource with an information icon,
        /// and a non-empty one is placed after the failure resource and a blank line.
        /// </summary>
        public void GetErrorMessageBox(bool testConnectionString)
        {
            string msg = ErrorDescription;
            string caption = Global.ApplicationName;
            MessageBoxIcon mIcon = MessageBoxIcon.Error;

            if (testConnectionString == true)
            {
                if (string.IsNullOrEmpty(ErrorDescription) == true)
                {
                    msg = Resources.ConnectionDatabaseSucceeded;
                    mIcon = MessageBoxIcon.Information;
                }
                else
                {
                    msg = Resources.ConnectionDatabaseFailed + "\n\n" + ErrorDescription;
                }
            }

            XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, mIcon);
        }
        #endregion

        #region ListSQLServerName
        /// <summary>
        /// Asks SqlDataSourceEnumerator for visible SQL Server sources and keeps only the
        /// ServerName column of each returned row.
        /// </summary>
        public List<string> ListSQLServerName()
        {
            List<string> sqlServerList = new List<string>();

            DataTable dataTable = SqlDataSourceEnumerator.Instance.GetDataSources();

            foreach (DataRow dataRow in dataTable.Rows)
            {
                sqlServerList.Add(dataRow["ServerName"].ToString());
            }

            return sqlServerList;
        }

        /// <summary>
        /// Queries WMI for every Win32_Service and keeps the service Name of each service whose
        /// executable path contains mysqld.exe, so the result holds local service names rather than
        /// host names. Services with no PathName are skipped.
        /// </summary>
        public List<string> ListMySQLServerName()
        {
            List<string> sqlServerList = new List<string>();

            ManagementClass mangnmt = new ManagementClass("Win32_Service");
            ManagementObjectCollection mcol = mangnmt.GetInstances();
            foreach (ManagementObject strt in mcol)
            {
                object pathName = strt.GetPropertyValue("PathName");
                if (pathName != null && pathName.ToString().Contains("mysqld.exe"))
                {
                    sqlServerList.Add(strt.GetPropertyValue("Name").ToString());
                }
            }

            return sqlServerList;
        }
        #endregion

        #region List Database
        /// <summary>
        /// Builds a string with empty credentials and database and displaySQLDriver false, then
        /// hands it to the virtual ListDatabase, so the result depends entirely on the derived
        /// class.
        /// </summary>
        public List<string> ListSqlDatabase(string server)
        {
            return ListDatabase(
                CreateConnectionString(
                    server, 
                    string.Empty, 
                    string.Empty, 
                    string.Empty, 
                    false));
        }

        public List<string> ListSqlDatabase(string server, string uId, string password)
        {
            return ListDatabase(
                CreateConnectionString(
                    server, 
                    uId, 
                    password, 
                    string.Empty, 
                    false));
        }

        /// <summary>
        /// Unlike the SQL Server variants, the caller's port is passed through instead of the -1
        /// default.
        /// </summary>
        public List<string> ListMySqlDatabase(string server, string uId, string password, int port)
        {
            return ListDatabase(CreateConnectionString(
                server,
                uId,
                password,
                string.Empty,
                false, port));
        }

        /// <summary>
        /// Base hook returns an empty list; derived classes run their own catalogue query.
        /// </summary>
        public virtual List<string> ListDatabase(string inConnection)
        {
            return new List<string>();
        }
        #endregion

        #region  CreateConnectionString
        /// <summary>
        /// The two- and four-argument overloads pass displaySQLDriver true and port -1. For
        /// example, CreateConnectionString("u", "p") calls the full form with an empty server and
        /// database.
        /// </summary>
        public string CreateConnectionString(string uId, string password)
        {
            return CreateConnectionString(string.Empty, uId, password, string.Empty, true, -1);
        }

        public string CreateConnectionString(string server, string uId, string password, string database)
        {
            return CreateConnectionString(server, uId, password, database, true, -1);
        }

        public string CreateConnectionString(string server, string uId, string password, string database, bool displaySQLDriver)
        {
            return CreateConnectionString(server, uId, password, database, displaySQLDriver, -1);
        }

        /// <summary>
        /// Override point for building a provider-specific string; the base returns an empty
        /// string.
        /// </summary>
        public virtual string CreateConnectionString(
            string server,
            string uId,
            string password,
            string database, bool displaySQLDriver, int port)
        {
            return string.Empty;
        }
        #endregion

        #region ParseConnectionString
        /// <summary>
        /// Clears all three outputs so that overrides can call this first and then overwrite only
        /// the parts they find.
        /// </summary>
        public virtual void ParseConnectionString(string connectionString, out string server, out string database, out string account)
        {
            server = string.Empty;
            database = string.Empty;
            account = string.Empty;
        }
        #endregion

        #region TestConnectionString
        /// <summary>
        /// These overloads default the server or database to empty and the port to -1 before
        /// calling the virtual full form, which the base answers with false.
        /// </summary>
        public bool TestConnectionString(string uId, string password)
        {
            return TestConnectionString(string.Empty, uId, password, string.Empty, -1);
        }

        public bool TestConnectionString(string uId, string password, string database)
        {
            return TestConnectionString(string.Empty, uId, password, database, -1);
        }

        public bool TestConnectionString(string server, string uId, string password, string database)
        {
            return TestConnectionString(server, uId, password, database, -1);
        }

        public virtual bool TestConnectionString(string server, string uId, string password, string database, int port)
        {
            return false;
        }
        #endregion
    }
}
