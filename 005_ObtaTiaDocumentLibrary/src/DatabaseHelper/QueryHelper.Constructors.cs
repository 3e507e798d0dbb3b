using System;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public partial class FillDataTable
    {
        /// <summary>
        /// Filled with the result of query on the connection, with the connection's provider.
        /// </summary>
        public FillDataTable(DbConnectionEx cnx, String query)
        {
            FillExistingDataTable(cnx, query, this);
        }
    }

    public partial class QueryDataTable
    {
        public QueryDataTable(FieldTranslator.TranslateFields fieldTranslation, DatabaseConnectionSettings cnxSettings, String query)
            : this(fieldTranslation, cnxSettings.GetConnectionStringWithPassword(), cnxSettings.DatabaseProvider, query)
        {
        }
    }
}
