/*
 * Rebuilds a one-column table of ids of type T. Ids come from a sorted list or from a query that
 * FillSet turns into one. Every path ends in the list overload, which builds a DataTable, drops
 * and recreates the database table, then inserts the rows through a provider data adapter.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    /// <summary>
    /// Merge data into existing database.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class TempTable<T> : TableDefinition
    {
        private string _DisplayName;

        private string _TableName;
        private FieldType _Type;

        public override string TableName
        {
            get { return _TableName; }
        }

        /// <summary>
        /// Create or replace and fill a temp table.
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="fillQuery"></param>
        public void Fill(DbConnectionEx cnx, string fillQuery)
        {
            Fill(cnx, cnx.DatabaseProvider, cnx.DbImplementation, fillQuery);
        }

        /// <summary>
        /// Create or replace and fill a temp table.
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="objectIds"></param>
        public void Fill(DbConnectionEx cnx, SortedList<T, bool> objectIds)
        {
            Fill(cnx, cnx.DatabaseProvider, cnx.DbImplementation, objectIds);
        }

        /// <summary>
        /// Create or replace and fill a temp table.
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="databaseProvider"></param>
        /// <param name="dbImplementation"></param>
        /// <param name="objectIds"></param>
        public void Fill(DbConnection cnx, string databaseProvider, SqlGenerator.DbImplementation dbImplementation, 
            SortedList<T, bool> objectIds)
        {
            // Each key becomes a one-element row, so GetTable must produce exactly one column.
            // SortedList keys are unique and ordered, and the bool values are ignored.
            DataTable table = GetTable();
            foreach (T objectId in objectIds.Keys)
            {
                table.Rows.Add(new object[] { objectId });
            }

            // The drop before Create discards the previous contents, so each Fill replaces rather
            // than appends.
            Delete(cnx);
            Create(cnx, dbImplementation, 0);
            // The adapter comes from the provider name and is configured by PrepareAdapter. Update
            // writes every row added above, because freshly added DataTable rows are in the Added
            // state.
            DbDataAdapter adapter = DbProviderFactories.GetFactory(databaseProvider).CreateDataAdapter();
            PrepareAdapter(adapter, cnx, dbImplementation);
            adapter.Update(table);
        }

        /// <summary>
        /// Create or replace and fill a temp table.
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="databaseProvider"></param>
        /// <param name="dbImplementation"></param>
        /// <param name="fillQuery"></param>
        public void Fill(DbConnection cnx, string databaseProvider, SqlGenerator.DbImplementation dbImplementation, 
            string fillQuery)
        {
            // The query result is held as SortedList keys, so any repeated id counts once.
            SortedList<T, bool> idList = new FillSet<T>(cnx, databaseProvider, fillQuery);
            Fill(cnx, databaseProvider, dbImplementation, idList);
        }
    }

}
