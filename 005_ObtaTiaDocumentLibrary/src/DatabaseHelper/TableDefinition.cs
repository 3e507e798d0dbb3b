/*
 * Describes one database table as a list of versioned field definitions, and turns that list into
 * DDL, SELECT field lists, typed DataTables and data adapter commands. The constructor collects
 * the fields, with any added by AddParentFields placed first, and every later method walks _Fields
 * in that order, filtering by field version and constraint. Create and Upgrade issue CREATE TABLE,
 * key index and ALTER TABLE statements, while GetTable and LoadTable build and fill a DataTable
 * whose columns follow the same fields. PrepareAdapter builds insert, update and delete commands
 * whose SQL text and parameter lists come from the same filtered walk, and InsertRow, UpdateRow,
 * DeleteRow and UpdateTable push DataRow changes through those adapters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public partial class TableDefinition
    {
        /// <summary>
        /// Drives every filter in this class: Nullable fields are left out of the WHERE matching of
        /// updates and deletes, PrimaryKey and PartialPrimaryKey fields form the DataTable key,
        /// only PartialPrimaryKey fields go into the CREATE TABLE key constraint, and AutoNumber
        /// fields are left out of DataTable columns, insert and update commands and upgrades.
        /// </summary>
        public enum FieldConstraint
        {
            Nullable,
            NotNullable,
            PrimaryKey,
            PartialPrimaryKey,
            AutoNumber
        };

        public enum FieldType
        {
            VarChar,
            Text,
            Double,
            Integer,
            DateTime,
            LongInteger
        }

        /// <summary>
        /// Selects which of the adapter's three commands a PrepareAdapter call builds and assigns.
        /// </summary>
        public enum TypeCommand
        {
            Insert,
            Update,
            Delete
        }

        private string _DisplayName;
        protected List<FieldDefinition> _Fields;
        /// <summary>
        /// Extra indexes passed to the constructor; Create asks each one to create itself after the
        /// table exists.
        /// </summary>
        private List<IndexDefinition> _Indexes;

        protected int _Version;
        /// <summary>
        /// Version of the table as it already stands in the database; -2 is a sentinel that makes
        /// the SELECT field lists include every field, and Upgrade treats it as "nothing exists
        /// yet".
        /// </summary>
        protected int _DataBaseVersion;
        /// <summary>
        /// When false, Create builds a separate index over the partial key instead of a PRIMARY KEY
        /// constraint, and GetTable leaves the DataTable without key columns.
        /// </summary>
        protected bool _PrimaryKey;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableDefinition(string displayName, FieldDefinition[] fields)
            : this(displayName, fields, null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableDefinition(string displayName, FieldDefinition[] fields, IndexDefinition[] indexes)
        {
            _Fields = new List<FieldDefinition>();
            _Indexes = new List<IndexDefinition>();

            _DataBaseVersion = -2;
            _PrimaryKey = true; // Use Primary key by default

            _DisplayName = displayName;
            // AddParentFields runs before the caller's fields are added, so the fields it
            // contributes come first in every column list and parameter list; for SnapshotTable
            // this places id_snapshot first. As a virtual call from a constructor, an override
            // runs before the subclass constructor body.
            AddParentFields(fields);
            _Fields.AddRange(fields);

            if (indexes != null)
            {
                _Indexes.AddRange(indexes);
            }
        }

        public virtual string TableName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The table name is the runtime class name, so each subclass maps to a table of
                // its own name unless it overrides this property.
                return GetType().Name;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Create(DbConnection connection, SqlGenerator.DbImplementation dbImplementation)
        {
            // Version 0 here means only fields of version 0, unlike GetTable where 0 means every
            // field.
            Create(connection, dbImplementation, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Create(DbConnection connection, SqlGenerator.DbImplementation dbImplementation, int version)
        {
            MergeableString tableItems = new MergeableString();
            MergeableString partialKey = new MergeableString();

            // Partial key fields are collected only when the field is created, so the key
            // constraint names only columns that exist.
            foreach (FieldDefinition field in _Fields)
            {
                // A field belongs to the created table only if it was introduced at or before the
                // requested version. Example: with fields id_snapshot (version 0,
                // PartialPrimaryKey), name (version 0) and extra (version 2), Create with version
                // 0 emits id_snapshot and name and a key over id_snapshot, and extra is left for
                // Upgrade.
                if (field.Version <= version)
                {
                    tableItems.MergeWithSeparator(field.GetCreateTableItem(dbImplementation), ",\n");
                }

                if (field.Version <= version && field.Constraint == FieldConstraint.PartialPrimaryKey)
                {
                    partialKey.MergeWithComa(field.FieldName);
                }
            }

            if (_PrimaryKey)
            {
                if (!string.IsNullOrEmpty(partialKey.String))
                {
                    // The constraint is named after the class name, so two table definitions of
                    // the same class would clash on constraint name in one database.
                    tableItems.MergeWithSeparator(string.Format("CONSTRAINT {1}_index PRIMARY KEY ({0})", partialKey, GetType().Name), ",\n");
                }
            }

            string createQuery = string.Format("CREATE TABLE {0} ({1})", TableName, tableItems);

            // Create the table
            QueryHelper.ExecuteNonQuery(connection, createQuery);

            // Primary key as a cluster index (if any)
            // Create the partial unique key if there is no primary key
            if (!_PrimaryKey && !string.IsNullOrEmpty(partialKey.String))
            {
                // On SQL Server the partial key index is clustered; other implementations get a
                // plain index. It is not declared unique, so duplicate key values are accepted in
                // this path.
                createQuery = string.Format("CREATE {2} INDEX {0}_index ON {0} ({1})", TableName, partialKey, dbImplementation == SqlGenerator.DbImplementation.SQLServer ? "CLUSTERED" : string.Empty);
                QueryHelper.ExecuteNonQuery(connection, createQuery);
            }

            // Add indexes if there are.
            foreach (IndexDefinition index in _Indexes)
            {
                // Index creation runs after the table exists, because the indexes refer to its
                // columns.
                index.CreateIndex(connection, dbImplementation);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Upgrade(DbConnection connection, SqlGenerator.DbImplementation dbImplementation, int version)
        {
            MergeableString addFields = new MergeableString();

            foreach (FieldDefinition field in _Fields)
            {
                // Only fields newer than the stored database version and not newer than the target
                // are added, so DataBaseVersion must hold the current stored version before the
                // call. Example: DataBaseVersion 1 and version 3 add the fields of versions 2 and
                // 3; with the default -2 every field up to version 3 would be added again.
                if (field.Version <= version && field.Version > _DataBaseVersion)
                {
                    // AutoNumber fields are never added by an upgrade, so an auto-number column
                    // has to exist from the table's first creation.
                    if (field.Constraint != FieldConstraint.AutoNumber)
                    {
                        addFields.MergeWithSeparator(field.GetCreateTableItem(dbImplementation), ",\n");
                    }
                }
            }

            if (string.IsNullOrEmpty(addFields.String))
            {
                // Nothing newer to add means no ALTER statement is sent at all.
                return;
            }

            // MySQL takes several added columns inside parentheses; the other implementations take
            // the bare comma-separated list.
            string upgradeQuery = string.Format((dbImplementation == SqlGenerator.DbImplementation.MySQL ? "ALTER TABLE {0} ADD ({1})" : "ALTER TABLE {0} ADD {1}"), TableName, addFields);

            // Update the table
            QueryHelper.ExecuteNonQuery(connection, upgradeQuery);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SelectFieldList(SqlGenerator.DbImplementation dbImplementation)
        {
            MergeableString fields = new MergeableString();

            foreach (FieldDefinition field in _Fields)
            {
                // DataBaseVersion = -2 means all fields from table will be loaded
                // otherwise test version
                if (DataBaseVersion == -2 || field.Version <= DataBaseVersion)
                {
                    // Each name goes through SqlGenerator.EncodeField for the target
                    // implementation, and the names are joined with ", ", ready for a SELECT
                    // column list. Example: DataBaseVersion 1 keeps fields of versions 0 and 1 and
                    // drops a version 2 field.
                    fields.MergeWithSeparator(SqlGenerator.EncodeField(field.FieldName, dbImplementation), ", ");
                }
            }

            return (string)fields;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SelectFieldListWithTableName(SqlGenerator.DbImplementation dbImplementation)
        {
            MergeableString fields = new MergeableString();

            foreach (FieldDefinition field in _Fields)
            {
                // DataBaseVersion = -2 means all fields from table will be loaded
                // otherwise test version
                if (DataBaseVersion == -2 || field.Version <= DataBaseVersion)
                {
                    // The qualified "table.field" text is encoded as a single token, which suits
                    // queries that join this table with others that share field names.
                    fields.MergeWithSeparator(SqlGenerator.EncodeField(TableName + "." + field.FieldName, dbImplementation), ", ");
                }
            }

            return (string)fields;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DbConnection connection)
        {
            string deleteQuery = string.Format("DROP TABLE {0}", TableName);

            try
            {
                // A failed DROP, such as one for a table that does not exist, is swallowed, so the
                // caller cannot tell whether the table was removed.
                QueryHelper.ExecuteNonQuery(connection, deleteQuery);
            }
            catch
            {
                // Just eat the exception
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetTable()
        {
            return GetTable(0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable GetTable(int version)
        {
            DataTable table = new DataTable();
            table.TableName = TableName;

            List<DataColumn> primaryKey = new List<DataColumn>();

            foreach (FieldDefinition field in _Fields)
            {
                // Version 0 includes every field here, so GetTable() yields the full current
                // schema.
                if (version == 0 || field.Version <= version)
                {
                    // Auto-number values are autofilled by the database
                    if (field.Constraint != FieldConstraint.AutoNumber)
                    {
                        // Column types come from each field's ColumnType, giving typed columns
                        // that the adapters and FillDataTable fill.
                        DataColumn column = new DataColumn(field.FieldName, field.ColumnType);
                        table.Columns.Add(column);

                        // If the field is participating in the primary key and a primary key is used
                        // then keep it aside
                        if (_PrimaryKey)
                        {
                            if (field.Constraint == FieldConstraint.PrimaryKey || field.Constraint == FieldConstraint.PartialPrimaryKey)
                            {
                                // Both PrimaryKey and PartialPrimaryKey fields join the DataTable
                                // key, so a composite key such as id_snapshot plus an object id
                                // field makes rows unique per snapshot.
                                primaryKey.Add(column);
                            }
                        }
                    }
                }
            }

            // Define a new primary key always that there are any
            table.PrimaryKey = primaryKey.ToArray();

            // An empty key list still assigns an empty array, leaving the table with no primary
            // key.
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable LoadTable(DbConnectionEx cnx)
        {
            return LoadTable(cnx, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable LoadTable(DbConnectionEx cnx, int version)
        {
            DataTable table = GetTable(version);
            // SELECT * fills the typed table built from the field definitions, so column types and
            // the primary key come from GetTable rather than from the query.
            FillDataTable.FillExistingDataTable(cnx, string.Format("SELECT * FROM {0}", TableName), table);

            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable LoadTable(DatabaseConnectionSettings dbConnectionSettings)
        {
            return LoadTable(dbConnectionSettings, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable LoadTable(DatabaseConnectionSettings dbConnectionSettings, int version)
        {
            // The connection comes from the settings object on every call.
            return LoadTable(dbConnectionSettings.GetConnectionEx(), version);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateTable(DatabaseConnectionSettings _DbConnectionSettings, DataTable dataTable)
        {
            // Get a valid dbConnection based on the dbConnectionSettings
            DbConnectionEx dbConnection = _DbConnectionSettings.GetConnectionEx();

            // Create the dataadapter which manages the update
            using (DbDataAdapter dataAdapter = _DbConnectionSettings.GetDataAdapter())
            {
                // Prepare the command to actuallly update the database
                PrepareAdapter(dataAdapter, (DbConnection)dbConnection, dbConnection.DbImplementation, 0);

                // Writes back all individual rows. If the row is new pass it to the insert command
                dataAdapter.Update(dataTable);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetInsertCommand(bool sqlClient, int version, SqlGenerator.DbImplementation dbImplementation)
        {
            MergeableString fields = new MergeableString();
            MergeableString values = new MergeableString();

            foreach (FieldDefinition field in _Fields)
            {
                if (version == 0 || field.Version <= version)
                {
                    if (field.Constraint != FieldConstraint.AutoNumber)
                    {
                        // Example: fields A (AutoNumber), B and C give a column list of B and C
                        // with two values, either the fields' parameter names or two positional
                        // "?" markers for non-SqlClient providers.
                        fields.MergeWithComa(SqlGenerator.EncodeField(field.FieldName, dbImplementation));
                        values.MergeWithComa(sqlClient ? field.ParameterName : "?");
                    }
                }
            }

            return string.Format("INSERT INTO {0} ({1}) VALUES ({2})", TableName, fields, values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDeleteCommand(bool sqlClient, int version, SqlGenerator.DbImplementation dbImplementation)
        {
            MergeableString values = new MergeableString();

            foreach (FieldDefinition field in _Fields)
            {
                if (version == 0 || field.Version <= version)
                {
                    if (field.Constraint != FieldConstraint.AutoNumber && field.Constraint != FieldConstraint.Nullable)
                    {
                        // Rows are located by the original values of every non-nullable,
                        // non-auto-number field joined with AND, so a delete only succeeds when
                        // none of those values changed in the database since the row was read.
                        values.MergeWithSeparator(string.Format("{0} = {1}", SqlGenerator.EncodeField(field.FieldName, dbImplementation), sqlClient ? field.ParameterName + "Old" : "?"), " AND ");
                    }
                }
            }

            return string.Format("DELETE FROM {0} WHERE {1}", TableName, values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetUpdateCommand(bool sqlClient, int version, SqlGenerator.DbImplementation dbImplementation)
        {
            MergeableString values = new MergeableString();
            MergeableString conditions = new MergeableString();

            foreach (FieldDefinition field in _Fields)
            {
                if (version == 0 || field.Version <= version)
                {
                    if (field.Constraint != FieldConstraint.AutoNumber)
                    {
                        // Key fields appear in SET too, so an update can change a key. The WHERE
                        // clause finds the row by the original values of its non-nullable fields,
                        // one for each parameter that FillOldParameters adds.
                        values.MergeWithComa(string.Format("{0} = {1}", SqlGenerator.EncodeField(field.FieldName, dbImplementation), sqlClient ? field.ParameterName : "?"));
                        //If this field may be part of the search key then we need to match the previous value in the record
                        if (field.Constraint != FieldConstraint.Nullable)
                        {
                            conditions.MergeWithSeparator(string.Format("{0} = {1}", SqlGenerator.EncodeField(field.FieldName, dbImplementation), sqlClient ? field.ParameterName + "Old" : "?"), " AND ");
                        }
                    }
                }
            }

            // Example: fields id_snapshot (PartialPrimaryKey) and name (Nullable) give SET over
            // both columns and a WHERE over id_snapshot alone, matched against its original value.
            return string.Format("UPDATE {0} SET {1} WHERE {2}", TableName, values, conditions);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertRow(DbConnectionEx cnx, object[] data)
        {
            using (DataTable table = GetTable())
            {
                int dataIndex = 0;
                for (int index = 0; index < _Fields.Count; index++)
                {
                    // AutoNumber fields have no DataTable column, so the data array holds one
                    // value per remaining field, in _Fields order.
                    if (_Fields[index].Constraint == FieldConstraint.AutoNumber)
                    {
                        continue;
                    }

                    // A DBNull for any non-nullable field ends the method without inserting
                    // anything and without an error.
                    if (_Fields[index].Constraint != FieldConstraint.Nullable && data[dataIndex] is DBNull)
                    {
                        return;
                    }

                    dataIndex++;
                }

                // Rows.Add marks the row as Added, so the adapter's Update sends it through the
                // insert command.
                table.Rows.Add(data);

                using (DbDataAdapter dataAdapter = CreateAdapter(cnx))
                {
                    // CreateAdapter(cnx) prepares only an insert command, which is the only
                    // command this added row needs.
                    dataAdapter.Update(table);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateRow(DbConnectionEx cnx, DataRow data)
        {
            // The row must be in the Modified state with its original values kept, because the
            // WHERE parameters read DataRowVersion.Original.
            using (DbDataAdapter dataAdapter = CreateAdapter(cnx, 0, TableDefinition.TypeCommand.Update))
            {
                dataAdapter.Update(new DataRow[] { data });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteRow(DbConnectionEx cnx, DataRow data)
        {
            // The row must already be marked Deleted, since the adapter only runs the delete
            // command for rows in that state; its original values locate the record.
            using (DbDataAdapter dataAdapter = CreateAdapter(cnx, 0, TableDefinition.TypeCommand.Delete))
            {
                dataAdapter.Update(new DataRow[] { data });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbDataAdapter CreateAdapter(DbConnectionEx cnx)
        {
            return CreateAdapter(cnx, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbDataAdapter CreateAdapter(DbConnectionEx cnx, int version)
        {
            // The version argument is not passed on; the insert command is built over all fields.
            return CreateAdapter(cnx, 0, TypeCommand.Insert);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbDataAdapter CreateAdapter(DbConnectionEx cnx, int version, TypeCommand typeCommand)
        {
            // The provider invariant name from the connection selects the ADO.NET factory, so the
            // adapter type matches the connection's provider.
            DbDataAdapter dataAdapter = DbProviderFactories.GetFactory(cnx.DatabaseProvider).CreateDataAdapter();

            PrepareAdapter(dataAdapter, (DbConnection)cnx, cnx.DbImplementation, version, typeCommand);

            return dataAdapter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PrepareAdapter(DbDataAdapter dataAdapter, DbConnection dbConnection, SqlGenerator.DbImplementation dbImplementation)
        {
            PrepareAdapter(dataAdapter, dbConnection, dbImplementation, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PrepareAdapter(DbDataAdapter dataAdapter, DbConnection dbConnection, SqlGenerator.DbImplementation dbImplementation, int version)
        {
            // The version argument is not passed on here either. All three commands are built with
            // version 0, which means all fields.
            PrepareAdapter(dataAdapter, dbConnection, dbImplementation, 0, TypeCommand.Insert);
            PrepareAdapter(dataAdapter, dbConnection, dbImplementation, 0, TypeCommand.Update);
            PrepareAdapter(dataAdapter, dbConnection, dbImplementation, 0, TypeCommand.Delete);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PrepareAdapter(DbDataAdapter dataAdapter, DbConnection dbConnection, SqlGenerator.DbImplementation dbImplementation, int version, TypeCommand typeCommand)
        {
            DbCommand command = dbConnection.CreateCommand();

            switch (typeCommand)
            {
                case TypeCommand.Delete:
                    // SqlConnection gets named parameters; any other connection gets positional
                    // "?" markers, which rely on parameter order alone.
                    command.CommandText = GetDeleteCommand(dbConnection is SqlConnection, version, dbImplementation);
                    break;
                case TypeCommand.Update:
                    command.CommandText = GetUpdateCommand(dbConnection is SqlConnection, version, dbImplementation);
                    break;
                case TypeCommand.Insert:
                default:
                    command.CommandText = GetInsertCommand(dbConnection is SqlConnection, version, dbImplementation);
                    break;
            }

            // None means generated values and output parameters are not copied back into the
            // DataRow after each command.
            command.UpdatedRowSource = UpdateRowSource.None;

            // Add arguments to the command
            foreach (FieldDefinition field in _Fields)
            {
                // Parameters are added in the same order and with the same filter as the column
                // list of the generated SQL. The positional "?" markers depend on that match. A
                // delete has no column list, so it gets none of these.
                if (version == 0 || field.Version <= version)
                {
                    if (field.Constraint != FieldConstraint.AutoNumber && typeCommand != TypeCommand.Delete)
                    {
                        // Current-value parameters come first, matching the column order of the
                        // INSERT and the SET list of the UPDATE.
                        command.Parameters.Add(field.CreateParameter(command));
                    }
                }
            }

            // Assign command based on its command and add also the arguments necessary according to its fields
            switch (typeCommand)
            {
                case TypeCommand.Delete:
                    // Only the original-value parameters, in the same order that the WHERE clause
                    // uses the fields.
                    FillOldParameters(ref command);
                    dataAdapter.DeleteCommand = command;
                    break;
                case TypeCommand.Update:
                    // The original-value parameters follow the SET parameters, matching the WHERE
                    // clause that GetUpdateCommand appends after SET.
                    FillOldParameters(ref command);
                    dataAdapter.UpdateCommand = command;
                    break;
                case TypeCommand.Insert:
                default:
                    dataAdapter.InsertCommand = command;
                    break;
            }

            if (dbConnection is SqlConnection)
            {
                // Batching of 100 rows per round trip is only enabled for SqlClient connections.
                dataAdapter.UpdateBatchSize = 100;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillOldParameters(ref DbCommand command)
        {
            // This walk applies no version filter, so it lines up with the WHERE clause only when
            // every field passes the command's version filter, as it does with version 0.
            foreach (FieldDefinition field in _Fields)
            {
                // Any field which may participate in search key should be passed as an ID_Old because
                // probably the values will have been changed and we need to find it
                if (field.Constraint != FieldConstraint.Nullable && field.Constraint != FieldConstraint.AutoNumber)
                {
                    // Every original-value parameter is declared as VarChar whatever the field's
                    // real type, and its name adds "Old" to the field name, matching the names
                    // used in the generated WHERE clause.
                    FieldDefinition oldField = new FieldDefinition(field.FieldName + "Old", FieldType.VarChar);
                    int index = command.Parameters.Add(oldField.CreateParameter(command));
                    command.Parameters[index].SourceColumn = field.FieldName;
                    // Binding to the Original version lets the command find a row whose values
                    // were changed in memory, including a changed key.
                    command.Parameters[index].SourceVersion = DataRowVersion.Original;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddParentFields(FieldDefinition[] fields)
        {
        }

        /// <summary>
        /// Gets the version which applies to this table. Version zero means this table
        /// has been created in the original database. Following numbers indicate the version
        /// where this table was added in first place.
        /// </summary>
        public int Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Version;
            }
        }

        /// <summary>
        /// Set this to the version the stored table actually has before calling Upgrade or building
        /// SELECT field lists; the default -2 means all fields.
        /// </summary>
        public int DataBaseVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _DataBaseVersion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _DataBaseVersion = value;
            }

        }
    }
}
