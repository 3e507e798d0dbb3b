using System;
using System.Data.Common;
using System.ComponentModel;
using ObtaTia.DocumentLibrary.DatabaseHelper;

namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// Configuration pour la connection d'une base de données
    /// </summary>
    [TypeConverter(typeof(DatabaseConnectionSettingsConverter))]
    public class DatabaseConnectionSettings: IDatabaseConfiguration
    {
        public DatabaseConnectionSettings()
        {
        }

        /// <summary>
        /// The password is kept apart from the connection string and only merged when a connection
        /// is built.
        /// </summary>
        public DatabaseConnectionSettings(string connectionString, string databaseProvider, string password)
        {
            m_ConnectionString = connectionString;
            m_DatabaseProvider = databaseProvider;
            Password = password;
        }

        /// <summary>
        /// Without a password: the connection string holds what the connection needs.
        /// </summary>
        public DatabaseConnectionSettings(string connectionString, string databaseProvider)
            : this(connectionString, databaseProvider, null)
        {
        }

        protected string m_ConnectionString;
        public string ConnectionString
        {
            get { return m_ConnectionString; }
            set { m_ConnectionString = value; }
        }

        /// <summary>
        /// Returns the connection string with password if the connection string does not already contain
        /// a placeholder for the password.
        /// </summary>
        /// <returns></returns>
        public string GetConnectionStringWithPassword()
        {
            return DatabaseHelper.DbConnectionEx.GetConnectionStringWithPassword(ConnectionString, Password);
        }


        protected string m_DatabaseProvider;
        public string DatabaseProvider
        {
            get { return m_DatabaseProvider; }
            set { m_DatabaseProvider = value; }
        }

        protected string m_Password;
        /// <summary>
        /// Null default lets designers that honour DefaultValue leave an unset password out when
        /// serializing.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        /// <summary>
        /// Unlike GetConnection, this does no emptiness check on provider or connection string.
        /// </summary>
        public DbConnectionEx GetConnectionEx()
        {
            return new DbConnectionEx(m_ConnectionString, m_DatabaseProvider, Password);
        }

        /// <summary>
        /// Crée un objet connexion à partir de la connection et des informations sur le database provider.
        /// Si la propriété DatabaseProvider n'est pas définie, retourne null.
        /// </summary>
        /// <returns></returns>
        public DbConnection GetConnection()
        {
            // Blank or whitespace-only provider or connection string is reported to the user
            // rather than returned as null, so the null branch below is not reached.
            if (string.IsNullOrEmpty((m_DatabaseProvider ?? "").Trim()) || string.IsNullOrEmpty((m_ConnectionString ?? "").Trim()))
                throw new UserException(Properties.Resources.DatabaseNotDefined);
            if (!String.IsNullOrEmpty(m_DatabaseProvider))
            {
                // The provider is an invariant name registered with DbProviderFactories; an
                // unknown name makes GetFactory throw.
                DbConnection cnx = DbProviderFactories.GetFactory(m_DatabaseProvider).CreateConnection();
                // The password is merged here; the ConnectionString property itself never holds it
                // unless the caller put it there.
                cnx.ConnectionString = DatabaseHelper.DbConnectionEx.GetConnectionStringWithPassword(ConnectionString, Password);
                return cnx;
            }
            else
                return null;
        }

        /// <summary>
        /// Crée un objet data adapter à partir des informations sur le database provider.
        /// Si la propriété DatabaseProvider n'est pas définie, retourne null.
        /// </summary>
        /// <returns></returns>
        public DbDataAdapter GetDataAdapter()
        {
            // Only an empty provider gives null; a whitespace-only one reaches GetFactory.
            if (!String.IsNullOrEmpty(m_DatabaseProvider))
            {
                DbDataAdapter da = DbProviderFactories.GetFactory(m_DatabaseProvider).CreateDataAdapter();
                return da;
            }
            else
                return null;
        }

        /// <summary>
        /// Crée un objet command builder à partir des informations sur le database provider.
        /// Si la propriété DatabaseProvider n'est pas définie, retourne null.
        /// </summary>
        /// <returns></returns>
        public DbCommandBuilder GetCommandBuilder()
        {
            if (!String.IsNullOrEmpty(m_DatabaseProvider))
            {
                DbCommandBuilder cBld = DbProviderFactories.GetFactory(m_DatabaseProvider).CreateCommandBuilder();
                return cBld;
            }
            else
                return null;
        }
    }

    /// <summary>
    /// Lets property grids expand the settings into their individual properties.
    /// </summary>
    public class DatabaseConnectionSettingsConverter : TypeConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Always describes the declared type's properties, ignoring the passed instance and
            // attribute filter.
            return TypeDescriptor.GetProperties(typeof(DatabaseConnectionSettings));
        }
    }
}
