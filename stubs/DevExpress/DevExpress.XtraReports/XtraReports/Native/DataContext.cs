// Stand-in for the data access of DevExpress XtraReports/XtraCharts (not served by any registry here): turns a
// data source (DataSet, DataTable, DataView, BindingSource, list of objects) and a data member into a list of
// rows, and reads a member of a row ("Table.Column", "Column" or a property name).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraReports.Native
{
    public sealed class DataContext
    {
        private readonly IList list;
        private readonly PropertyDescriptorCollection properties;
        private readonly string tableName;

        private DataContext(IList list, PropertyDescriptorCollection properties, string tableName, DataSet dataSet)
        {
            this.list = list ?? new object[0];
            this.properties = properties ?? new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            this.tableName = tableName;
        }

        /// <summary>The rows of <paramref name="dataSource"/>. For a DataSet, the table is the one named by the
        /// data member (or by the first part of <paramref name="memberHint"/>), else its first table.</summary>
        public static DataContext Create(object dataSource, string dataMember, string memberHint = null)
        {
            if (dataSource == null)
                return null;
            DataSet ds = dataSource as DataSet;
            if (ds != null)
            {
                DataTable table = FindTable(ds, dataMember) ?? FindTable(ds, memberHint);
                if (table == null && ds.Tables.Count > 0)
                    table = ds.Tables[0];
                if (table == null)
                    return new DataContext(null, null, null, ds);
                return FromView(new DataView(table), ds);
            }
            DataTable dt = dataSource as DataTable;
            if (dt != null)
                return FromView(new DataView(dt), dt.DataSet);
            DataView dv = dataSource as DataView;
            if (dv != null)
                return FromView(dv, dv.Table == null ? null : dv.Table.DataSet);

            object resolved = dataSource;
            string member = dataMember ?? string.Empty;
            BindingSource bs = dataSource as BindingSource;
            if (bs != null)
            {
                // A binding source over a DataSet/DataTable reads that data.
                if (bs.DataSource is DataSet || bs.DataSource is DataTable)
                    return Create(bs.DataSource, string.IsNullOrEmpty(member) ? bs.DataMember : member, memberHint);
            }
            IList items = ToList(resolved);
            return new DataContext(items, ItemProperties(items), null, null);
        }

        /// <summary>The rows of a list source, list or enumeration (one row for a single object).</summary>
        private static IList ToList(object source)
        {
            IListSource listSource = source as IListSource;
            if (listSource != null)
                source = listSource.GetList();
            IList list = source as IList;
            if (list != null)
                return list;
            IEnumerable enumerable = source as IEnumerable;
            if (enumerable != null && !(source is string))
            {
                ArrayList copy = new ArrayList();
                foreach (object o in enumerable)
                    copy.Add(o);
                return copy;
            }
            return new object[] { source };
        }

        /// <summary>The members of the rows: the typed list's, else the properties of the item type.</summary>
        private static PropertyDescriptorCollection ItemProperties(IList list)
        {
            ITypedList typed = list as ITypedList;
            if (typed != null)
                return typed.GetItemProperties(null);
            Type itemType = null;
            foreach (Type i in list.GetType().GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
                    itemType = i.GetGenericArguments()[0];
            if ((itemType == null || itemType == typeof(object)) && list.Count > 0 && list[0] != null)
                itemType = list[0].GetType();
            return itemType == null ? null : TypeDescriptor.GetProperties(itemType);
        }


        private static DataTable FindTable(DataSet ds, string member)
        {
            if (string.IsNullOrEmpty(member))
                return null;
            string name = member;
            int dot = member.IndexOf('.');
            if (dot > 0)
                name = member.Substring(0, dot);
            return ds.Tables.Contains(name) ? ds.Tables[name] : null;
        }

        private static DataContext FromView(DataView view, DataSet ds)
        {
            return new DataContext(view, ((ITypedList)view).GetItemProperties(null), view.Table == null ? null : view.Table.TableName, ds);
        }

        public int Count
        {
            get { return list.Count; }
        }

        public object this[int index]
        {
            get { return index >= 0 && index < list.Count ? list[index] : null; }
        }

        /// <summary>Reads <paramref name="member"/> of row <paramref name="index"/>; null (not DBNull) when the
        /// row or the member does not exist.</summary>
        public object GetValue(int index, string member)
        {
            object row = this[index];
            if (row == null || string.IsNullOrEmpty(member))
                return null;
            string name = member;
            if (tableName != null && name.StartsWith(tableName + ".", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(tableName.Length + 1);
            PropertyDescriptor pd = properties.Find(name, true);
            if (pd == null)
            {
                // "OtherTable.Column" of the same DataSet: no row of that table is current.
                return null;
            }
            object value = pd.GetValue(row);
            return value is DBNull ? null : value;
        }

        /// <summary>The position a binding source stands on, else the first row.</summary>
        public static int CurrentPosition(object dataSource)
        {
            BindingSource bs = dataSource as BindingSource;
            if (bs != null && bs.Position >= 0)
                return bs.Position;
            return 0;
        }

        /// <summary>Orders values the way a sorted report column does: nulls first, then by value, mixed types by text.</summary>
        public static int Compare(object a, object b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return -1;
            if (b == null)
                return 1;
            if (a.GetType() == b.GetType() && a is IComparable)
                return ((IComparable)a).CompareTo(b);
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }

        public static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value == null ? null : value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>Compares values with <see cref="DataContext.Compare"/>.</summary>
    internal sealed class ValueComparer : IComparer<object>
    {
        public static readonly ValueComparer Instance = new ValueComparer();

        public int Compare(object x, object y)
        {
            return DataContext.Compare(x, y);
        }
    }
}
