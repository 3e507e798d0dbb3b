/*
 * Builds a QueryDataTable whose results pass through TranslateUserLockFields. Every constructor
 * chains down to the connection-string form, which hands the translator to the base.
 */
using System.Data.SqlClient;

using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockLibrary.DatabaseHelper
{
	/// <summary>
	/// - Data Table for User Lock queries
	/// - Translate UserLock Data fields
	/// </summary>
	public class QueryEventTable : QueryDataTable
	{
		#region Constructors

		public QueryEventTable(string connectionString, string databaseProvider, string query)
			: this(connectionString, databaseProvider, query, "QueryResults")
		{
		}

		public QueryEventTable(string connectionString, string databaseProvider, string query, string tableName)
			: base(UserLockFieldTranslator.TranslateUserLockFields, connectionString, databaseProvider, query)
		{
			// A null or empty name keeps whatever TableName the base set. The settings overloads
			// never pass one here, because they turn an empty name into QueryResults.
			if (!string.IsNullOrEmpty(tableName))
			{
				TableName = tableName;
			}
		}

		public QueryEventTable(DatabaseConnectionSettings cnxSettings, string query)
			: this(cnxSettings, query, string.Empty)
		{
		}

		public QueryEventTable(DatabaseConnectionSettings cnxSettings, string query, string tableName)
			: this(cnxSettings.ConnectionString, cnxSettings.DatabaseProvider, query, string.IsNullOrEmpty(tableName) ? "QueryResults" : tableName)
		{
		}

		#endregion
	};
}
