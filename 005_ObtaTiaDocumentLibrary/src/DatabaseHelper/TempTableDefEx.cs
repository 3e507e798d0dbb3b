/*
 * Rebuilds a two- or three-column table, either from a DataTable the caller supplies or from a
 * query whose rows are copied into one. Both paths end in the DataTable overload, which drops,
 * recreates and bulk-inserts through a provider data adapter.
 */
using System.Data.Common;
using System.Data;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    /// <summary>
    /// Merge data into existing database.
    /// </summary>
    public class TempTableDefEx : TableDefinition
    {
        private string _DisplayName1;
        private string _DisplayName2;
        private string _DisplayName3;

        private string _TableName;
        private FieldType _Type1;
        private FieldType _Type2;
        private FieldType _Type3;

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
            DataTable destTable = GetTable();
            DataTable sourceTable = new FillDataTable(cnx, fillQuery);
            // Only two- or three-field definitions copy rows; any other count leaves destTable
            // empty, and the table is still recreated with no rows.
            if (_Fields.Count == 2)
            {
                foreach (DataRow row in sourceTable.Rows)
                {
                    // Copies by position, so the query's first columns must line up with the field
                    // order whatever their names.
                    destTable.Rows.Add(new object[]{row[0],row[1]});
                }
            }
            else if (_Fields.Count == 3)
            {
                foreach (DataRow row in sourceTable.Rows)
                {
                    destTable.Rows.Add(new object[] { row[0], row[1], row[2] });
                }
            }
            Fill(cnx, destTable);
        }

        /// <summary>
        /// Create or replace and fill a temp table.
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="tempDataTable"></param>
        public void Fill(DbConnectionEx cnx, DataTable tempDataTable)
        {
            // Dropping first means each Fill replaces earlier contents; unlike TempTable, Create
            // is called without a third argument.
            Delete(cnx); // cleanup any previous
            Create(cnx, cnx.DbImplementation); // create table
            DbDataAdapter adapter = DbProviderFactories.GetFactory(cnx.DatabaseProvider).CreateDataAdapter();
            PrepareAdapter(adapter, cnx, cnx.DbImplementation);
            // Update inserts only rows in the Added state, so a passed-in table whose changes were
            // already accepted writes nothing.
            adapter.Update(tempDataTable);
        }
    }

}
