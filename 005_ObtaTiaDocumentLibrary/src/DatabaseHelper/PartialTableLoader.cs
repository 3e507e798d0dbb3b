/*
 * Reads a query's results in batches of at most 1000 rows into a DataTable the caller supplies.
 * The constructor runs the query at once and keeps the reader open, so the connection must be open
 * and stay open until Dispose. Each LoadData call continues where the last one stopped. Dispose
 * releases the reader and the command but not the connection.
 */
using System;
using System.Data;
using System.Data.Common;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public class PartialTableLoader : IDisposable
    {
        private DbCommand command;
        private DbDataReader reader;

        public PartialTableLoader(DbConnection cnx, string query)
        {
            command = cnx.CreateCommand();
            command.CommandText = query;
            reader = command.ExecuteReader();
        }

        public bool LoadData(DataTable dataTable)
        {
            // Each call replaces the table's contents, so the caller must use a batch before the
            // next call. Example: 2500 rows give batches of 1000, 1000 and 500, each returning
            // true, then a call that returns false with an empty table.
            dataTable.Rows.Clear();
            bool retVal = false;
            // The count is tested before Read, so no row is read once a batch fills up.
            while (dataTable.Rows.Count < 1000 && reader.Read())
            {
                DataRow row = dataTable.NewRow();
                // Columns are matched by position, so the table needs at least reader.FieldCount
                // columns in query order.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // A null in a string column that does not allow nulls is replaced by a new
                    // GUID string, so Rows.Add accepts the row.
                    if (reader[i] is DBNull && !dataTable.Columns[i].AllowDBNull
                        && dataTable.Columns[i].DataType == typeof(string))
                    {
                        row[i] = Guid.NewGuid().ToString(); // only set unique data for string columns
                    }
                    else
                    {
                        row[i] = reader[i];
                    }
                }
                dataTable.Rows.Add(row);
                retVal = true;
            }
            return retVal;
        }

        #region Implementation of IDisposable
        public void Dispose()
        {
            if(reader!=null)
            {
                reader.Dispose();
            }

            if(command!=null)
            {
                command.Dispose();
            }
        }
        #endregion
    }
}
