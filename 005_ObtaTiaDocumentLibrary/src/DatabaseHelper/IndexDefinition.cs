/*
 * Holds a table, index and column name and runs a CREATE INDEX for them. The connection-aware
 * overloads differ only in where the implementation value comes from.
 */
using System.Data.Common;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public class IndexDefinition
    {
        string _IndexName;
        string _FieldName;
        string _TableName;

        public IndexDefinition(string tableName, string indexName, string fieldName)
        {
            _IndexName = indexName;
            _FieldName = fieldName;
            _TableName = tableName;
        }

        public string GetCreateCommand(SqlGenerator.DbImplementation databaseImplementation)
        {
            // Names go into the text as given, without SqlGenerator.EncodeField, and the
            // implementation argument does not change the result.
            return string.Format("CREATE INDEX {0} ON {1} ({2})",
                _IndexName, _TableName, _FieldName);
        }

        public void CreateIndex(DbConnectionEx cnx)
        {
            QueryHelper.ExecuteNonQuery(cnx, GetCreateCommand(cnx.DbImplementation));
        }

        public void CreateIndex(DbConnection cnx, SqlGenerator.DbImplementation databaseImplementation)
        {
            QueryHelper.ExecuteNonQuery(cnx, GetCreateCommand(databaseImplementation));
        }

        private void DeleteIndex(DbConnectionEx cnx)
        {
            QueryHelper.ExecuteNonQuery(cnx, string.Format("DELETE INDEX {0}",_IndexName));
        }

    }
}
