namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    /// <summary>
    /// SOURCES_TYPE values of the OLE DB enumerator rows.
    /// </summary>
    public enum DataSourceType
    {
        /// <summary>
        /// A data source provider (DBSOURCETYPE_DATASOURCE), usable by any user of the system.
        /// </summary>
        DataSourceUserAndSystem = 1
    }
}
