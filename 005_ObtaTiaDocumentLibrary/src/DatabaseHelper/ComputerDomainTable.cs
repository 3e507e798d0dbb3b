/*
 * Adds a column naming the computer or domain that each row belongs to, on top of a snapshot
 * table, and builds SQL that deletes or reads rows by snapshot id and that column. Two overridable
 * properties decide the column's name and whether it joins the key. AddParentFields reads them
 * while fields are assembled, so subclasses change the column by overriding rather than by passing
 * arguments. Overloads without a table name forward to the table-name overload with TableName.
 * Reads either fill a caller's DataTable or return a PartialTableLoader built on the SELECT text.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Management;


namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    /// <summary>
    /// Record for computer / domain aware tables
    /// </summary>
    public class ComputerDomainTable : SnapshotTable
    {
        public ComputerDomainTable(string displayName, FieldDefinition[] fields)
            : base(displayName, fields)
        {
        }

        /// <summary>
        /// Override AddParentFields to retain the Computer / Domain fields.
        /// </summary>
        /// <param name="fields"></param>
        protected override void AddParentFields(FieldDefinition[] fields)
        {
            // Base fields go in first, so the computer/domain column is always appended after
            // them.
            base.AddParentFields(fields);

            // An override returning null or empty leaves the column out entirely.
            if (!String.IsNullOrEmpty(ComputerDomainField))
            {
                // Fixed at VarChar(64). PartialPrimaryKey and NotNullable both render as NOT NULL
                // in FieldDefinition.GetCreateTableItem, so the choice only shows to code that
                // reads Constraint.
                _Fields.Add(new FieldDefinition(ComputerDomainField, "Computer name",
                    TableDefinition.FieldType.VarChar, 64,
                    ComputerInKey 
                        ? TableDefinition.FieldConstraint.PartialPrimaryKey 
                        : TableDefinition.FieldConstraint.NotNullable));
            }
        }

        /// <summary>
        /// Delete computer records for a given snapshot
        /// </summary>
        /// <param name="tableName">Required table</param>
        /// <param name="cnx">Database connection.</param>
        /// <param name="snapshot">Snapshot</param>
        /// <param name="computers">Comma separated list of computers</param>
        public virtual void DeleteComputerRecords(string tableName, DbConnectionEx cnx, int snapshot, string computers)
        {
            // Placeholders are out of order: {3} is the column and {2} is the computers string,
            // which goes inside IN (...) verbatim with no quoting added. For example, table t,
            // snapshot 5 and 'A','B' give DELETE FROM t WHERE id_snapshot = 5 AND server_name IN
            // ('A','B').
            string sql = string.Format("DELETE FROM {0} WHERE id_snapshot = {1} AND {3} IN ({2})",
                tableName, snapshot, computers, ComputerDomainField);
            QueryHelper.ExecuteNonQuery(cnx, sql);
        }

        /// <summary>
        /// Delete computer records for a given snapshot
        /// </summary>
        /// <param name="cnx">Database connection.</param>
        /// <param name="snapshot">Snapshot</param>
        /// <param name="computers">Comma separated list of computers</param>
        public void DeleteComputerRecords(DbConnectionEx cnx, int snapshot, string computers)
        {
            DeleteComputerRecords(TableName, cnx, snapshot, computers);
        }

        /// <summary>
        /// Get the records for a specific computer
        /// </summary>
        /// <param name="cnx">Database connection</param>
        /// <param name="databaseProvider">Used to generate selects and parameters</param>
        /// <param name="snapshot">Snapshot</param>
        /// <param name="computer">Computer to look for</param>
        /// <param name="dataTable">Used to return the results</param>
        public void GetComputerRecords(DbConnection cnx, string databaseProvider, int snapshot, string computer, DataTable dataTable)
        {
            GetComputerRecords(TableName, cnx, databaseProvider, snapshot, computer, dataTable);
        }

        /// <summary>
        /// Get the records for a specific computer
        /// </summary>
        /// <param name="tableName">Required table</param>
        /// <param name="cnx">Database connection</param>
        /// <param name="databaseProvider">Used to generate selects and parameters</param>
        /// <param name="snapshot">Snapshot</param>
        /// <param name="computer">Computer to look for</param>
        /// <param name="dataTable">Used to return the results</param>
        public virtual void GetComputerRecords(string tableName, DbConnection cnx, string databaseProvider, int snapshot, string computer, DataTable dataTable)
        {
            // {4} is the select list, built for the implementation resolved from the provider name
            // and connection string. Single quotes in the computer are doubled, so O'Hare becomes
            // 'O''Hare'. A null computer formats as nothing, leaving = ''.
            string where = string.Format("SELECT {4} FROM {0} WHERE id_snapshot = {1} AND {3} = '{2}'",
                tableName, snapshot, computer == null ? null : computer.Replace("'", "''"), ComputerDomainField,
                SelectFieldList(SqlGenerator.GetDatabaseImplementation(databaseProvider, cnx.ConnectionString)));
            // Rows are added into the caller's DataTable; the variable named where holds the whole
            // SELECT.
            FillDataTable.FillExistingDataTable(cnx, databaseProvider, where, dataTable);
        }

        /// <summary>
        /// Get the records for a specific computer
        /// </summary>
        /// <param name="cnx">Database connection</param>
        /// <param name="snapshot">Snapshot</param>
        /// <param name="computer">Computer to look for</param>
        public PartialTableLoader GetComputerRecords(DbConnectionEx cnx, int snapshot, string computer)
        {
            return GetComputerRecords(TableName, cnx, snapshot, computer);
        }

        /// <summary>
        /// Get the records for a specific computer
        /// </summary>
        /// <param name="tableName">Required table</param>
        /// <param name="cnx">Database connection</param>
        /// <param name="snapshot">Snapshot</param>
        /// <param name="computer">Computer to look for</param>
        public virtual PartialTableLoader GetComputerRecords(string tableName, DbConnectionEx cnx, int snapshot, string computer)
        {
            // Same query text as the DataTable overload, but the implementation comes from cnx
            // instead of a provider string.
            string where = string.Format("SELECT {4} FROM {0} WHERE id_snapshot = {1} AND {3} = '{2}'",
                tableName, snapshot, computer == null ? null : computer.Replace("'", "''"), ComputerDomainField,
                SelectFieldList(cnx.DbImplementation));
            // Only the loader is built here; when the query runs is up to PartialTableLoader.
            PartialTableLoader table = new PartialTableLoader(cnx, where);
            return table;
        }

        public virtual PartialTableLoader GetComputersRecords(DbConnectionEx cnx)
        {
            // Implicit join with _TempMergeTable on snapshot_id and computer_name returns rows for
            // every snapshot/computer pair in that table. That table has to exist and be filled
            // before this runs.
            string where = string.Format(
                "SELECT {2} FROM {0}, _TempMergeTable WHERE id_snapshot = snapshot_id AND {1} = computer_name",
                TableName, ComputerDomainField,
                SelectFieldList(cnx.DbImplementation));
            PartialTableLoader table = new PartialTableLoader(cnx, where);
            return table;
        }

        /// <summary>
        /// Default column name; DomainTable overrides it with domain_name.
        /// </summary>
        protected virtual string ComputerDomainField { get { return "server_name"; } }

        /// <summary>
        /// True makes the column a PartialPrimaryKey in AddParentFields; false makes it only
        /// NotNullable.
        /// </summary>
        protected virtual bool ComputerInKey
        { 
            get 
            { 
                // some implementations store domain / computer data in their own tables.
                return true; 
            }
        }

        
    }
}
