/*
 * Opens a database connection through the ADO.NET provider factory named by a provider string,
 * putting a supplied password in place of the mask in the connection string. It also records which
 * SQL dialect the connection speaks. The constructor runs the steps in a fixed order: validate,
 * create the connection, fill in the password, store the masked string, detect the dialect, then
 * open. The detected dialect feeds EncodeString through SqlGenerator, and the query methods pass
 * the whole wrapper on to QueryHelper.
 */
using System.Data.Common;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public partial class DbConnectionEx : System.IDisposable
    {
        /// <summary>
        /// Mask that stands for the password in a connection string;
        /// GetConnectionStringWithPassword swaps it for the real password, so the ConnectionString
        /// property can hold the masked text while the live connection gets the real one.
        /// </summary>
        public const string PasswordReplacement = "********";

        private DbConnection _dbConnection = null;
        /// <summary>
        /// Connection string as passed in, still holding the mask if it had one; the
        /// password-filled version is given only to _dbConnection and to dialect detection.
        /// </summary>
        private string _connectionString = null;
        private string _databaseProvider = null;
        /// <summary>
        /// Starts as Other and is overwritten in the constructor by the result of dialect
        /// detection.
        /// </summary>
        private SqlGenerator.DbImplementation _dbImplementation = SqlGenerator.DbImplementation.Other;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbConnectionEx(string connectionString, string databaseProvider, string password)
        {
            // Either value missing stops construction before any provider lookup, with a
            // UserException carrying a resource message.
            if (string.IsNullOrEmpty(connectionString) || string.IsNullOrEmpty(databaseProvider))
                throw new UserException(Properties.Resources.DatabaseNotDefined);
            
            // GetFactory resolves the provider by its invariant name, such as
            // System.Data.SqlClient; a name that is not registered throws from here.
            _dbConnection = DbProviderFactories.GetFactory(databaseProvider).CreateConnection();
            
            _dbConnection.ConnectionString = GetConnectionStringWithPassword(connectionString, password);
            _connectionString = connectionString;
            _databaseProvider = databaseProvider;
            // The password-filled string is rebuilt here because detection may need to connect:
            // for an ODBC provider, GetDatabaseImplementation opens a short-lived connection of
            // its own to read the driver name, before this instance's connection is opened.
            _dbImplementation = SqlGenerator.GetDatabaseImplementation(databaseProvider, GetConnectionStringWithPassword(connectionString, password));
            _dbConnection.Open();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetConnectionStringWithPassword(string connectionString, string password)
        {
            // When the mask is found, the connection string is returned with its original case and
            // the password put in place of the mask. The mask itself contains no letters, so the
            // search does not depend on case.
            string connectionStringLower = connectionString.ToLower();
            if (!connectionStringLower.Contains(PasswordReplacement))
                return connectionString;

            // Every occurrence is replaced: with password abc, "Uid=u;Pwd=********" becomes
            // "Uid=u;Pwd=abc".
            return connectionString.Replace(PasswordReplacement, password);
        }

        public DbConnection DbConnection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _dbConnection; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _dbConnection = value; }
        }

        public string ConnectionString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _connectionString; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _connectionString = value; }
        }

        public string DatabaseProvider
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _databaseProvider; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _databaseProvider = value; }
        }

        public SqlGenerator.DbImplementation DbImplementation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _dbImplementation; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _dbImplementation = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator DbConnection(DbConnectionEx dbConnectionEx)
        {
            return dbConnectionEx.DbConnection;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExecuteNonQuery(string sqlCommand)
        {
            QueryHelper.ExecuteNonQuery(this, sqlCommand);            
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object GetScalar(string query)
        {
            return QueryHelper.GetScalar(this, query);            
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string EncodeString(string value)
        {
            // Quotes a value for the dialect detected at construction, so for MySQL backslashes
            // are doubled as well as single quotes.
            return SqlGenerator.EncodeString(value, _dbImplementation);
        }

        #region IDisposable Members
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Only the wrapped connection is released and the field keeps its reference; a null
            // connection, which the setter allows, is skipped.
            if (_dbConnection != null)
                _dbConnection.Dispose();
        }
        #endregion        
    }
}
