/*
 * Abstract base for document configurations that keep database settings in XML. Load reads the
 * connection string, the provider and a separately stored password from the
 * Configuration/DatabaseSection nodes, and passes the password through EncryptDecryptString keyed
 * by the section name. It then picks the SQL implementation from those values. AddPages registers
 * one Database page backed by DatabaseSection and the current Profile.
 */
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentConfigurations.Properties;
using ObtaTia.DocumentConfigurations.ConfigurationSections;
using System.Xml;

namespace ObtaTia.DocumentConfigurations.DocumentConfigurations
{
    public abstract class DatabaseConfiguration : DocumentConfiguration
    {
        protected string m_DatabaseProvider;
        protected string m_ConnectionString;
        protected SqlGenerator.DbImplementation m_DatabaseImplementation;

        protected DatabaseConfiguration()
        {
        }

        protected override void AddPages()
        {
            base.AddPage("Database", Resources.Database, typeof(DatabaseSection), Profile);
        }


        public string DatabaseProvider
        {
            get { return m_DatabaseProvider; }
            set { m_DatabaseProvider = value; }
        }

        public string ConnectionString
        {
            get { return m_ConnectionString; }
            set { m_ConnectionString = value; }
        }

        /// <summary>
        /// Set by Load from its own password node. It is combined with ConnectionString only when
        /// choosing the SQL implementation, so the stored connection string never contains it.
        /// </summary>
        public string Password { get; set; }

        public override void Load(XmlDocument configuration)
        {
            base.Load(configuration);

            // Missing nodes fall back to an empty connection string and the System.Data.Odbc
            // provider, so a new document still has a provider for the implementation lookup
            // below.
            m_ConnectionString = base.ReadString("Configuration/DatabaseSection/ConnectionString", "");
            m_DatabaseProvider = base.ReadString("Configuration/DatabaseSection/DatabaseProvider", "System.Data.Odbc");
            // The password is stored apart, encrypted under the section name.
            Password = EncryptDecryptString(false, base.ReadString("Configuration/DatabaseSection/Password", ""), typeof(DatabaseSection).Name);

            // Must run after the reads above, since the SQL implementation is chosen from the
            // provider and connection string just loaded (with the password put back).
            m_DatabaseImplementation = SqlGenerator.GetDatabaseImplementation(m_DatabaseProvider, DbConnectionEx.GetConnectionStringWithPassword(m_ConnectionString, Password));
        }
    }
}
