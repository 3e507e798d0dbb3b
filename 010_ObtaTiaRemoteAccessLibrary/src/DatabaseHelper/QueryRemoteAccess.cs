/*
 * Supplies query classes for the remote-access database that rename result fields through
 * RemoteAccessFieldTranslator.TranslateRemoteAccessFields, which every constructor passes as the
 * field translation delegate. The data set and data table variants hand the connection string,
 * provider and query to their base classes, while the design variant fills in fixed settings for
 * design-time use.
 */
using System;
using System.Linq;
using ObtaTia.DocumentLibrary.DatabaseHelper;

namespace ObtaTia.RemoteAccessLibrary.DatabaseHelper
{
    /// <summary>
	/// This class provides data to master tables in field mappings and tabs
	/// </summary>
	public class QueryRemoteAccess : QueryDataSet
	{
		/// <summary>
		/// Only the field translator is set here, and no connection string or query is supplied.
		/// </summary>
		public QueryRemoteAccess()
		{
			FieldTranslation = new DocumentLibrary.DatabaseHelper.FieldTranslator.TranslateFields(RemoteAccessFieldTranslator.TranslateRemoteAccessFields);
		}
		
		public QueryRemoteAccess(string connectionString, string databaseProvider, string query):
            base(new DocumentLibrary.DatabaseHelper.FieldTranslator.TranslateFields(RemoteAccessFieldTranslator.TranslateRemoteAccessFields), connectionString, databaseProvider, query)
        { }
    }

	/// <summary>
	/// This class provides data to master tables in field mappings and tabs
	/// </summary>
	public class QueryRemoteAccessTable : QueryDataTable
	{
		/// <summary>
		/// Uses the default table name "QueryResults".
		/// </summary>
		public QueryRemoteAccessTable(string connectionString, string databaseProvider, string query)
			: this(connectionString, databaseProvider, query, "QueryResults")
		{}

		public QueryRemoteAccessTable(string connectionString, string databaseProvider, string query, string tableName)
            : base(new DocumentLibrary.DatabaseHelper.FieldTranslator.TranslateFields(RemoteAccessFieldTranslator.TranslateRemoteAccessFields), connectionString, databaseProvider, query)
		{
			// A null or empty name keeps whatever table name the base class assigned instead of
			// overwriting it.
			if (!string.IsNullOrEmpty(tableName))
			{
				this.TableName = tableName;
			}
		}
		public QueryRemoteAccessTable(ObtaTia.DocumentLibrary.DatabaseConnectionSettings cnxSettings, string query)
            : this(cnxSettings, query, String.Empty)
            { }

		/// <summary>
		/// An empty name becomes "QueryResults" here, so the four-argument constructor always
		/// receives a non-empty name on this path.
		/// </summary>
		public QueryRemoteAccessTable(ObtaTia.DocumentLibrary.DatabaseConnectionSettings cnxSettings, string query, string tableName)
			:this(cnxSettings.ConnectionString, cnxSettings.DatabaseProvider, query, string.IsNullOrEmpty(tableName) ? "QueryResults" : tableName) 
			{}
	}

	/// <summary>
	/// Used for designer.  Do not try to get Requests or Tables from the database.
	/// </summary>
	public class QueryRemoteAccessDesign : QueryDataSetBase
	{
		public QueryRemoteAccessDesign()
		{
			this.m_bDisabled = Manual;
			this.m_ConnectionString = "SERVER=dbserver.example;UID=sa;PWD=YOUR_PASSWORD;DATABASE=UserLock;";
			this.m_DatabaseProvider = "System.Data.SqlClient";
			this.FieldTranslation = new DocumentLibrary.DatabaseHelper.FieldTranslator.TranslateFields(RemoteAccessFieldTranslator.TranslateRemoteAccessFields);
		}

		/// <summary>
		/// Follows the ShouldSerialize pattern, so designer serialization skips the Tables
		/// property.
		/// </summary>
		protected override bool ShouldSerializeTables()
		{
			return false;
		}
    }
}
