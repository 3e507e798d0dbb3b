using System;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    /// <summary>
    /// Finds snapshot numbers and snapshot descriptions with plain SQL text, so it works the same
    /// through any ADO.NET provider passed in.
    /// </summary>
    public static class CommonQueries
    {
        /// <summary>
        /// Indexed by mode. {0} is the reference snapshot, {1} the id column and {2} the table.
        /// Only mode 2 uses {0}, so a mode outside 0 to 2 throws IndexOutOfRangeException.
        /// </summary>
        private static string[] s_SnapshotQuery ={
            "SELECT MIN({1}) AS requested_snapshot FROM {2}",
            "SELECT MAX({1}) AS requested_snapshot FROM {2}",
            "SELECT MAX({1}) AS requested_snapshot FROM {2} WHERE {1}<{0}"};

        /// <summary>
        /// {0} is the snapshot number. GetSnapshotDescription reads the shot_time, config_file and
        /// description columns by name, so any replacement query must return all three.
        /// </summary>
        private static string s_DescriptionQuerySnapshot = "SELECT shot_time, config_file, description FROM snapshots WHERE id_snapshot = {0}";

        /// <summary>
        /// Gets the first snapshot given a database connection settings and a 
        /// mode. To mode is one of 0 (GetFirstSnapshot), 1 (GetLastSnapshot)
        /// or 2 (GetSnapshotBefore)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetSnapshot(string databaseProvider, string connectionString, int mode)
        {
            return GetSnapshot(databaseProvider, connectionString, mode, 0);
        }

        /// <summary>
        /// Gets a snapshot given a database connection settings, a 
        /// mode and another snapshot. To mode is one of 0 (GetFirstSnapshot), 
        /// 1 (GetLastSnapshot) or 2 (GetSnapshotBefore) and the another snapshot
        /// is only considered by mode 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetSnapshot(string databaseProvider, string connectionString, int mode, int otherSnapshot)
        {
            return GetSnapshot(databaseProvider, connectionString, mode, otherSnapshot, "snapshots", "id_snapshot");
        }

        /// <summary>
        /// Core overload. It returns 0 when the query yields no usable value, for example MIN or
        /// MAX over an empty table, which comes back as DBNull and not as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetSnapshot(string databaseProvider, string connectionString, int mode, int otherSnapshot, string snapshotTable, string idField)
        {
            int snapshot = 0; // default value is initial snapshot of the database

            // Example: mode 2, otherSnapshot 7, idField id_snapshot and table snapshots give
            // "SELECT MAX(id_snapshot) AS requested_snapshot FROM snapshots WHERE id_snapshot<7".
            string query = string.Format(s_SnapshotQuery[mode], otherSnapshot, idField, snapshotTable);

            object obtainedValue = QueryHelper.GetScalar(connectionString, databaseProvider, query);

            // Should be an int but sometimes when OleDb driver reports an integer
            // the real value is a long type.
            if (obtainedValue is int || obtainedValue is long)
            {
                // Convert.ToInt32 throws OverflowException if a long value is outside the int
                // range.
                snapshot = Convert.ToInt32(obtainedValue);
            }

            // Set result value
            return snapshot;
        }

        /// <summary>
        /// Gets a snapshot given a database connection and a mode
        /// Mode is one of 0 (GetFirstSnapshot), 1 (GetLastSnapshot) or 
        /// 2 (GetSnapshotBefore)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetSnapshot(DbConnection cnx, int mode, int otherSnapshot, string snapshotTable, string idField)
        {
            // Same as the overload above, but it runs on a connection the caller already holds.
            int snapshot = 0; // default value is initial snapshot of the database

            string query = string.Format(s_SnapshotQuery[mode], otherSnapshot, idField, snapshotTable);

            object obtainedValue = QueryHelper.GetScalar(cnx, query);

            // Should be an int but sometimes when OleDb driver reports an integer
            // the real value is a long type.
            if (obtainedValue is int || obtainedValue is long)
            {
                snapshot = Convert.ToInt32(obtainedValue);
            }

            // Set result value
            return snapshot;
        }

        /// <summary>
        /// Mode 1 is MAX, so on an empty table this returns 0 and not a missing value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetLastSnapshot(DbConnection cnx)
        {
            return GetSnapshot(cnx, 1, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetSnapshot(DbConnection cnx, int mode, int otherSnapshot)
        {
            return GetSnapshot(cnx, mode, otherSnapshot, "snapshots", "id_snapshot");
        }

        /// <summary>
        /// Gets the description of a snapshot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSnapshotDescription(string databaseProvider, string connectionString, int snapshot, string singleDescription, string query)
        {
            // An empty query falls back to the default snapshot query. A custom query must also
            // use {0} for the snapshot number.
            string describeQuery = string.Format(string.IsNullOrEmpty(query) ? s_DescriptionQuerySnapshot : query, snapshot);

            using (QueryDataSet qs = new QueryDataSet(connectionString, databaseProvider, describeQuery))
            {
                // The rows are read from a table named "QueryResult", so QueryDataSet has to load
                // them under that name.
                if (qs.Tables.Count > 0 && qs.Tables["QueryResult"].Rows.Count > 0)
                {
                    DataRow row = qs.Tables["QueryResult"].Rows[0];

                    // The cast throws if shot_time is DBNull, so every snapshot row is expected to
                    // carry a time.
                    DateTime shotTime = (DateTime)row["shot_time"];
                    object desc = row["description"];
                    object fileConfig = row["config_file"];

                    string description = string.Empty;

                    // Try to get first description, or normal config file description
                    if (desc is DBNull)
                    {
                        // The description column wins. config_file is used only when description
                        // is NULL, and the result is an empty string when both are NULL.
                        if (!(fileConfig is DBNull))
                        {
                            description = (string)fileConfig;
                        }
                    }
                    else
                    {
                        description = (string)desc;
                    }

                    // Only "" and "shot_time" produce output. Any other value drops through and
                    // the method returns an empty string, the same as when no row is found.
                    switch (singleDescription)
                    {
                        case "":
                            // Example: snapshot 5 gives "5 - <shot time> - <description>". The
                            // time is formatted with the current culture.
                            return string.Format("{0} - {1} - {2}", snapshot, shotTime, description);
                        case "shot_time":
                            return string.Format("{0}", shotTime);
                    }
                }
            }

            // If not found, return nothing
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSnapshotDescription(string databaseProvider, string connectionString, int snapshot)
        {
            return GetSnapshotDescription(databaseProvider, connectionString, snapshot, string.Empty, string.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSnapshotDescription(string databaseProvider, string connectionString, int snapshot, string singleDescription)
        {
            return GetSnapshotDescription(databaseProvider, connectionString, snapshot, singleDescription, string.Empty);
        }
    }
}
