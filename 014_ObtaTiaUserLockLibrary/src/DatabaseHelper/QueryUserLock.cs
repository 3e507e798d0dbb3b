using System.Data.SqlClient;

using ObtaTia.DocumentLibrary.DatabaseHelper;

namespace ObtaTia.UserLockLibrary.DatabaseHelper
{
	/// <summary>
	/// - Data Set for User Lock queries
	/// - Translate UserLock Data fields
	/// </summary>
	public class QueryUserLock : QueryDataSet
	{
		/// <summary>
		/// Default constructor (for internal serialization)
		/// </summary>
		public QueryUserLock()
			: base()
		{
			// The default constructor sets the field translator, so a deserialized instance
			// translates fields the same way as one built with a connection string.
			FieldTranslation = UserLockFieldTranslator.TranslateUserLockFields;
		}

		/// <summary>
		/// Constructor with User Lock field translation
		/// </summary>
		/// <param name="connectionString">The database connection string</param>
		/// <param name="databaseProvider">The .NET query provider (SqlClient or ODBC)</param>
		/// <param name="query">The SQL query to be performed on the production database</param>
		public QueryUserLock(string connectionString, string databaseProvider, string query)
			: base(UserLockFieldTranslator.TranslateUserLockFields, connectionString, databaseProvider, query)
		{
		}
	};


}
