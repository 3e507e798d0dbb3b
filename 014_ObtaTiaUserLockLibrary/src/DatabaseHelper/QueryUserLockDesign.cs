using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.UserLockLibrary.DatabaseHelper;

namespace ObtaTia.UserLockLibrary.DatabaseHelper
{
	/// <summary>
	/// - Data Set Design, for query settings without executing the SQL!
	/// - Translate UserLock Data fields
	/// </summary>
	public class QueryUserLockDesign : QueryDataSetBase
	{
		/// <summary>
		/// Default constructor (for internal serialization)
		/// </summary>
		public QueryUserLockDesign()
			: base()
		{
			// A design instance only holds query settings. It is disabled by Manual and never runs
			// the SQL itself.
			m_bDisabled = Manual;
			m_DatabaseProvider = "System.Data.SqlClient";
			m_ConnectionString = "SERVER=dbserver.example;UID=sa;PWD=<password>;DATABASE=UserLock;";
			// Uses the same translator as the executing queries, so design-time field names match
			// run-time field names.
			FieldTranslation = UserLockFieldTranslator.TranslateUserLockFields;
		}

		/// <summary>
		/// We don't need to serialize the DATA, just the settings (the SQL query...)
		/// => override the ShouldSerialize method
		/// </summary>
		/// <returns>True if the Tables property should be serialized </returns>
		protected override bool ShouldSerializeTables()
		{
			// Only the settings are serialized. Query results are never written with the design.
			return false;
		}
	};

}
