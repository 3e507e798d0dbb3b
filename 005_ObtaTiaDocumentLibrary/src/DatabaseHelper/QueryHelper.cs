/*
 * Runs SQL text on ADO.NET connections built from a provider name and turns the results into a
 * scalar, a filled DataTable, a sorted key set or a sorted dictionary. Every command gets its
 * timeout through SetCommandTimeOut, which reads a value loaded once and then cached. The
 * connection-string, DbConnectionEx and settings overloads of FillExistingDataTable all end in the
 * DbConnection overload, and FillSet, FillDictionary and QueryDataTable reach it too.
 * QueryDataTable fills itself on construction and then lets an optional FieldTranslator callback
 * rework its columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public static class QueryHelper
    {
        /// <summary>
        /// -1 marks the timeout as not yet loaded; CommandTimeout replaces it on first read and
        /// never resets it, so a later change to the stored value is not seen while the process
        /// runs.
        /// </summary>
        static int sqlCommandTimeout = -1;

        public static object GetScalar(String connectionString, String databaseProvider, String query)
        {
            // Builds and opens a connection of its own; it is disposed as soon as the scalar has
            // been read.
            using (DbConnection cnx = DbProviderFactories.GetFactory(databaseProvider).CreateConnection())
            {
                cnx.ConnectionString = connectionString;
                cnx.Open();
                return GetScalar(cnx, query);
            }

        }
        public static int CommandTimeout
        {
            get
            {
                if (sqlCommandTimeout == -1)
                {
                    // 900 seconds is the default; it is replaced only when the machine key exists
                    // and SqlCommandTimeout holds an int, so any other stored type keeps 900.
                    sqlCommandTimeout = 900;
                    if (Global.MachineApplicationKey != null)
                    {
                        object regValue = Global.MachineApplicationKey.GetValue("SqlCommandTimeout", sqlCommandTimeout);
                        if (regValue is int)
                            sqlCommandTimeout = (int)regValue;
                    }
                }
                return sqlCommandTimeout;
            }
        }
        public static void SetCommandTimeOut(DbCommand cmd)
        {
            try
            {
                // Any exception the provider throws when the timeout is set is ignored, and the
                // command keeps the provider's own timeout.
                cmd.CommandTimeout = CommandTimeout;
            }
            catch { }
        }
        public static object GetScalar(DbConnection cnx, String query)
        {
            using (DbCommand cmd = cnx.CreateCommand())
            {
                cmd.CommandText = query;
                SetCommandTimeOut(cmd);
                // Returns the first column of the first row, or null when the result has no rows.
                return cmd.ExecuteScalar();
            }
        }

        public static void ExecuteNonQuery(DbConnection cnx, String sqlCommand)
        {
            using (DbCommand cmd = cnx.CreateCommand())
            {
                cmd.CommandText = sqlCommand;
                SetCommandTimeOut(cmd);
                cmd.ExecuteNonQuery();
            }
        }

        // Precision of Oracle's DATE type is on the Seconds, so rounding before safe
        // so that comparison are easier.
        public static DateTime GetRoundedDateTime(DateTime dateTime)
        {
            // Integer division drops the ticks below one second: 10:15:30.750 becomes
            // 10:15:30.000. The result has DateTimeKind.Unspecified whatever the kind of the
            // input.
            return new DateTime(dateTime.Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond);
        }
    }

    public partial class FillDataTable : DataTable
    {
        public FillDataTable(DbConnection cnx, String databaseProvider, String query)
        {
            FillExistingDataTable(cnx, databaseProvider, query, this);
        }

        public static void FillExistingDataTable(DbConnection cnx, String databaseProvider, String query,
            DataTable dataTable)
        {
            using (DbCommand cmd = cnx.CreateCommand())
            {
                cmd.CommandText = query;
                QueryHelper.SetCommandTimeOut(cmd);
                using (DbDataAdapter da = DbProviderFactories.GetFactory(databaseProvider).CreateDataAdapter())
                {
                    da.SelectCommand = cmd;
                    // Fill adds the result rows to any rows already in dataTable and creates the
                    // columns it does not have yet.
                    da.Fill(dataTable);
                }
            }
        }

        public static void FillExistingDataTable(DbConnectionEx cnx, String query,
            DataTable dataTable)
        {
            // A null connection leaves the table untouched instead of failing.
            if (cnx == null)
                return;
            FillExistingDataTable(cnx, cnx.DatabaseProvider, query, dataTable);
        }

        public static void FillExistingDataTable(String connectionString, String databaseProvider, String query,
            DataTable dataTable)
        {
            using (DbConnection cnx = DbProviderFactories.GetFactory(databaseProvider).CreateConnection())
            {
                cnx.ConnectionString = connectionString;
                cnx.Open();
                FillDataTable.FillExistingDataTable(cnx, databaseProvider, query, dataTable);
            }
        }

        public static void FillExistingDataTable(DatabaseConnectionSettings databaseConnectionSettings,
            String query,
            DataTable dataTable)
        {
            // A new DbConnectionEx is built from the settings on each call.
            FillExistingDataTable(databaseConnectionSettings.GetConnectionEx(), query, dataTable);
        }
    }

    public class FillSet<TKey> : SortedList<TKey, bool>
    {
        public FillSet()
        {
        }

        public void Populate(DbConnectionEx cnx, String query)
        {
            // Rows are added to the keys already present; the set is not cleared first.
            PopulateSet(cnx, cnx.DatabaseProvider, query);
        }

        public void PopulateSet(DbConnection cnx, String databaseProvider, String query)
        {
            DataTable dt = new FillDataTable(cnx, databaseProvider, query);
            foreach (DataRow dr in dt.Rows)
            {
                // Column 0 of each row becomes a key, and a repeated value overwrites the same
                // entry, so each key appears once. The unboxing cast needs the column's exact
                // type, so DBNull or another numeric type throws InvalidCastException.
                this[(TKey)dr[0]] = true;
            }
        }
        public FillSet(DbConnection cnx, String databaseProvider, String query)
        {
            PopulateSet(cnx, databaseProvider, query);
        }
    }

    public class FillDictionary<TKey> : SortedDictionary<TKey, object>
    {
    }

    public class FillDictionary<TKey, TValue> : SortedDictionary<TKey, TValue>
    {
        public FillDictionary()
        {
        }

        public void Populate(DbConnectionEx cnx, String query)
        {
            PopulateSet(cnx, cnx.DatabaseProvider, query);
        }

        public void PopulateSet(DbConnection cnx, String databaseProvider, String query)
        {
            DataTable dt = new FillDataTable(cnx, databaseProvider, query);
            // With a one-column result every key gets a null value.
            bool bHasTwoColumns = dt.Columns.Count >= 2;
            foreach (DataRow dr in dt.Rows)
            {
                // A later row with the same key replaces the earlier value; DBNull in column 1 is
                // stored as null.
                this[(TKey)dr[0]] = (TValue)(bHasTwoColumns && !dr.IsNull(1) ? dr[1] : null);
            }
        }
        public FillDictionary(DbConnection cnx, String databaseProvider, String query)
        {
            PopulateSet(cnx, databaseProvider, query);
        }
    }

    public partial class QueryDataTable : DataTable
    {
        protected String m_Query;
        protected String m_ConnectionString;
        protected String m_DatabaseProvider;
        /// <summary>
        /// Optional callback run on the whole table after the fill, for example to add translated
        /// columns.
        /// </summary>
        protected FieldTranslator.TranslateFields FieldTranslation;

        public QueryDataTable(String connectionString, String databaseProvider, String query)
            : this(null, connectionString, databaseProvider, query)
        {
        }

        public QueryDataTable(FieldTranslator.TranslateFields fieldTranslation, 
            String connectionString, String databaseProvider, String query)
        {
            TableName = "QueryResult";
            m_ConnectionString = connectionString;
            m_DatabaseProvider = databaseProvider;
            m_Query = query;
            FieldTranslation = fieldTranslation;
            // Fills at once; with a null or empty connection string, provider or query, both the
            // query and the translation are skipped and the table stays empty.
            UpdateDataSource();
        }

        public QueryDataTable(DatabaseConnectionSettings cnxSettings, String query)
            : this(null, cnxSettings, query)
        {
        }

        protected void UpdateDataSource()
        {
            if (string.IsNullOrEmpty(m_ConnectionString) ||
                string.IsNullOrEmpty(m_DatabaseProvider) ||
                string.IsNullOrEmpty(m_Query))
                return; // nothing to do.

            FillDataTable.FillExistingDataTable(m_ConnectionString, m_DatabaseProvider, m_Query, this);
            // The translation runs only after a fill, so it sees the columns of the result.
            if(FieldTranslation != null)    
                FieldTranslation(this);
        }
    }
}
