using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    /// <summary>
    /// Snapshot Table is the base class for any table which is suitable
    /// to be "snapushotted" - that is all object will be linked to a particular
    /// snapshot where they belong to.
    /// </summary>
    public class SnapshotTable : TableDefinition
    {
        /// <summary>
        /// Null unless a subclass assigns it.
        /// </summary>
        protected string[] _ObjectIdFields;

        /// <summary>
        /// A snapshot table is any table which contains the field SnapshotId in the first
        /// place. Another fields can be added as to define individual objects and must
        /// be passed as parameter in the form of an array.
        /// </summary>
        /// <param name="displayName"></param>
        /// <param name="fields"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SnapshotTable(string displayName, FieldDefinition[] fields)
            : base(displayName, fields)
        {
        }

        /// <summary>
        /// This adds id_snapshot as a partial primary key to every snapshot table, after any field
        /// a parent class adds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AddParentFields(FieldDefinition[] fields)
        {
            base.AddParentFields(fields);

            // Every snapshot table has a snapshot Id Field
            _Fields.Add(new FieldDefinition("id_snapshot", FieldType.Integer, FieldConstraint.PartialPrimaryKey));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteSnapshots(string tableName, DbConnection cnx, string snapshots)
        {
            // Only numeric snapshot identifiers are placed in the list
            List<string> snapshotIds = new List<string>();
            // Non-numeric entries are dropped, so only integers reach the SQL. Example: "3, x,5"
            // deletes snapshots 3 and 5.
            foreach (string item in (snapshots ?? string.Empty).Split(','))
            {
                int snapshotId;
                if (int.TryParse(item.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out snapshotId))
                {
                    snapshotIds.Add(snapshotId.ToString(CultureInfo.InvariantCulture));
                }
            }

            // A null, empty or all-invalid list deletes nothing.
            if (snapshotIds.Count == 0)
            {
                return;
            }

            string deleteAllQuery = string.Format("DELETE FROM {0} WHERE id_snapshot IN ({1})", tableName, string.Join(",", snapshotIds));

            QueryHelper.ExecuteNonQuery(cnx, deleteAllQuery);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteSnapshots(DbConnection cnx, string snapshots)
        {
            DeleteSnapshots(TableName, cnx, snapshots);
        }

        public string[] ObjectIdFields
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ObjectIdFields;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PartialTableLoader GetSnapshotRecords(DbConnectionEx cnx, int snapshot)
        {
            return GetSnapshotRecords(TableName, cnx, snapshot);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PartialTableLoader GetSnapshotRecords(string tableName, DbConnectionEx cnx, int snapshot)
        {
            // The column list follows DataBaseVersion. With the -2 marker, every defined field is
            // selected.
            PartialTableLoader loader = new PartialTableLoader((DbConnection)cnx, string.Format("SELECT {2} FROM {0} WHERE id_snapshot = {1}", tableName, snapshot, SelectFieldList(cnx.DbImplementation)));
            return loader;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataTable GetTable(int version)
        {
            DataTable table = base.GetTable(version);
            // New rows start at snapshot -1 until a real snapshot id is assigned.
            table.Columns["id_snapshot"].DefaultValue = -1;

            return table;
        }
    }
}
