/*
 * Implements server-side custom binding for a DevExpress MVC GridView over an IQueryable.
 * CustomBindingHandlers answers the grid's row-count, grouping, data and summary requests by
 * chaining the extension methods of GridViewCustomOperationDataHelper. Those helpers turn
 * DevExpress criteria, sort orders and group keys into LINQ expression trees that the query's own
 * provider executes. Every request starts from Model, which must be set before the grid binds;
 * apart from it, the handlers keep only the last filtered row count.
 */
using ObtaTia.UserLockLibrary;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Web.Mvc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace ObtaTia.UserLockMvcAdmin.Models
{
    /// <summary>
    /// Defines event handlers required for an End-User UI architecture.
    /// </summary>
    public class CustomBindingHandlers
    {
        /// <summary>
        /// Gets or sets an IQueryable Data Model.
        /// </summary>
        public IQueryable Model { get; set; }
        /// <summary>
        /// Gets the total number of records in the Data Model.
        /// </summary>
        public int DataRowCount
        {
            get
            {
                // With no Model the count reports 50. Otherwise Count() runs over the whole
                // unfiltered query every time this property is read.
                if (Model == null)
                    return 50; // Default line number

                return Model.Count();
            }
        }

        /// <summary>
        /// Holds the filtered count from the last GetDataRowCount call; it stays 0 until that
        /// method runs.
        /// </summary>
        public int DataRowCountFilter { get; set; }
        /// <summary>
        /// Processes the DataBinding event that is raised when the GetDataRowCount operation is performed.
        /// </summary>
        public void GetDataRowCount(GridViewCustomBindingGetDataRowCountArgs e)
        {
            // Counts rows after the grid's filter expression alone, with no group narrowing, and
            // keeps the result in DataRowCountFilter.
            e.DataRowCount = GridViewCustomOperationDataHelper.ApplyFilter(Model, e.State.FilterExpression).Count();
            this.DataRowCountFilter = e.DataRowCount;
        }
        /// <summary>
        /// Processes the DataBinding event that is raised when the GetGroupingInfo operation is performed.
        /// </summary>
        public void GetGroupingInfoAdvanced(GridViewCustomBindingGetGroupingInfoArgs e)
        {
            // Narrows to the grid filter, then to the parent groups' key values from
            // GroupInfoList, and only then groups by FieldName, so a nested level lists only keys
            // inside its expanded parent.
            e.Data = GridViewCustomOperationDataHelper.GetGroupInfo(GridViewCustomOperationDataHelper.ApplyFilter(GridViewCustomOperationDataHelper.ApplyFilter(Model, e.State.FilterExpression), e.GroupInfoList), e.FieldName, e.SortOrder);
        }
        /// <summary>
        /// Processes the DataBinding event that is raised when the GetData operation is performed.
        /// </summary>
        public void GetDataAdvanced(GridViewCustomBindingGetDataArgs e)
        {
            // Filtering and group narrowing come first. Sorting is applied before Skip/Take so
            // each page is a slice of one ordered sequence; for example, StartDataRowIndex 20 with
            // DataRowCount 10 returns sorted rows 20 to 29.
            e.Data = GridViewCustomOperationDataHelper.ApplyFilter(GridViewCustomOperationDataHelper.ApplyFilter(Model, e.State.FilterExpression), e.GroupInfoList)
                .ApplySorting(e.State.SortedColumns)
                .Skip(e.StartDataRowIndex).Take(e.DataRowCount);
        }
        /// <summary>
        /// Processes the DataBinding event that is raised when the GetSummaryValues operation is performed.
        /// </summary>
        public void GetSummaryValuesAdvanced(GridViewCustomBindingGetSummaryValuesArgs e)
        {
            // Summaries use the same filtered and group-narrowed rows as the data, and values are
            // appended in the order of e.SummaryItems.
            IQueryable data = GridViewCustomOperationDataHelper.ApplyFilter(GridViewCustomOperationDataHelper.ApplyFilter(Model, e.State.FilterExpression), e.GroupInfoList);
            ArrayList values = new ArrayList();
            foreach (GridViewSummaryItemState item in e.SummaryItems)
            {
                switch (item.SummaryType)
                {
                    case SummaryItemType.Count:
                        values.Add(data.Count());
                        break;
                    case SummaryItemType.Sum:
                        values.Add(GridViewCustomOperationDataHelper.Sum(data, item.FieldName));
                        break;
                    // Custom items, and any summary type not listed in this switch such as Min or
                    // Max, add no entry, so values can hold fewer entries than SummaryItems.
                    case SummaryItemType.Custom:
                        break;
                    case SummaryItemType.Average:
                        // Average items receive the number of distinct values of the field, found
                        // by projecting that field and counting distinct results.
                        values.Add(GridViewCustomOperationDataHelper.DistinctCount(GridViewCustomOperationDataHelper.Select(data, item.FieldName)));
                        break;
                }
            }
            e.Data = values;
        }
    }

    /// <summary>
    /// Defines helper methods that implement the operations performing column sorting, grouping and filtering.
    /// </summary>
    public static class GridViewCustomOperationDataHelper
    {
        #region Utilities
        /// <summary>
        /// Creates a new converter on every access. The helpers pass it to DevExpress to translate
        /// criteria and descriptors into LINQ expressions.
        /// </summary>
        private static ICriteriaToExpressionConverter Converter
        {
            get { return new CriteriaToExpressionConverter(); }
        }
        #endregion
        #region utility
        /// <summary>
        /// Projects each row to the single named field; GetSummaryValuesAdvanced uses this before
        /// DistinctCount.
        /// </summary>
        public static IQueryable Select(this IQueryable query, string fieldName)
        {
            return query.MakeSelect(Converter, new OperandProperty(fieldName));
        }
        #endregion
        #region sorting
        public static IQueryable ApplySorting(this IQueryable query, IEnumerable<GridViewColumnState> sortedColumns)
        {
            // Applies each sorted column in turn through the single-column overload, in the order
            // the grid lists them.
            foreach (GridViewColumnState column in sortedColumns)
            {
                query = query.ApplySorting(column.FieldName, column.SortOrder);
            }
            return query;
        }
        public static IQueryable ApplySorting(this IQueryable query, string fieldName, ColumnSortOrder order)
        {
            // The descriptor's flag is true only for Descending, so both Ascending and None sort
            // ascending.
            return query.MakeOrderBy(Converter, new ServerModeOrderDescriptor(new OperandProperty(fieldName), order == ColumnSortOrder.Descending));
        }
        #endregion
        #region filtering
        public static IQueryable ApplyFilter(this IQueryable query, IList<GridViewGroupInfo> groupInfoList)
        {
            // Builds one equality condition per group level and joins them with And, for example
            // Country = 'France' And City = 'Paris' for two expanded levels. The result passes
            // through its string form to the string overload.
            CriteriaOperator op = CriteriaOperator.And((from i in groupInfoList select new BinaryOperator(i.FieldName, i.KeyValue, BinaryOperatorType.Equal)));
            return query.ApplyFilter(CriteriaOperator.ToString(op));
        }
        public static IQueryable ApplyFilter(this IQueryable query, string filterExpression)
        {
            // Parses DevExpress criteria syntax and appends it to the query as a Where clause.
            return query.AppendWhere(Converter, CriteriaOperator.Parse(filterExpression));
        }
        #endregion
        #region grouping
        public static IEnumerable<GridViewGroupInfo> GetGroupInfo(this IQueryable query, string fieldName, ColumnSortOrder order)
        {
            // Saved before grouping because afterwards ElementType is the grouping type, while the
            // Count expression needs the original row type.
            Type rowType = query.ElementType;
            query = query.MakeGroupBy(Converter, new OperandProperty(fieldName));
            query = query.MakeOrderBy(Converter, new ServerModeOrderDescriptor(new OperandProperty("Key"), order == ColumnSortOrder.Descending));
            // Projects each group to an object array holding its key and row count, which the loop
            // below reads back as data[0] and data[1].
            query = query.ApplyExpression(rowType, "Key", "Count");
            List<GridViewGroupInfo> groupInfoList = new List<GridViewGroupInfo>();
            // Enumerating the query executes it; groups arrive in the key order applied above.
            foreach (object item in query)
            {
                object[] data = (object[])item;
                groupInfoList.Add(new GridViewGroupInfo
                {
                    KeyValue = data[0],
                    DataRowCount = (int)data[1]
                });
            }
            return groupInfoList;
        }
        #endregion
        #region expressions
        static IQueryable ApplyExpression(this IQueryable query, Type rowType, params string[] names)
        {
            // One parameter stands for a grouped element and is shared by every column expression,
            // so the lambda has a single input.
            ParameterExpression parameter = Expression.Parameter(query.ElementType, string.Empty);

            IEnumerable<Expression> expressions = names.Select(n => query.GetExpression(n, rowType, parameter));

            // Each column is boxed to object so values of different types fit in one object[] row.
            NewArrayExpression createRow = Expression.NewArrayInit(typeof(object),
                expressions.Select(expr => Expression.Convert(expr, typeof(object))).ToArray());

            LambdaExpression selector = Expression.Lambda(createRow, parameter);

            // Calls Queryable.Select generically with the element type and object[], so the
            // projection stays in the provider's expression tree and is not run locally.
            MethodCallExpression call = Expression.Call(typeof(Queryable), "Select",
                new Type[] { query.ElementType, selector.Body.Type },
                query.Expression, Expression.Quote(selector));

            return query.Provider.CreateQuery(call);
        }
        static Expression GetExpression(this IQueryable query, string commandName, Type rowType, ParameterExpression parameter)
        {
            // Only "Key" and "Count" are recognized: Key reads the group key, and Count applies
            // Enumerable.Count over the group as a sequence of rowType. Any other name yields
            // null.
            switch (commandName)
            {
                case "Key":
                    return Expression.Property(parameter, "Key");
                case "Count":
                    return Expression.Call(typeof(Enumerable), "Count", new Type[] { rowType }, parameter);
            }
            return null;
        }
        #endregion
        #region aggregates
        public static object Sum(this IQueryable query, string fieldName)
        {
            // An empty query returns a boxed int 0 without building the Sum call. On non-empty
            // data this costs one extra Count query.
            if (query.Count() == 0)
                return 0;

            ParameterExpression parameter = Expression.Parameter(query.ElementType, string.Empty);
            // The field must be a public property of the row type. The lambda row => row.Field
            // selects it, and Queryable.Sum is resolved by that property's numeric type.
            System.Reflection.PropertyInfo pi = query.ElementType.GetProperty(fieldName);
            MemberExpression key = Expression.MakeMemberAccess(parameter, pi);
            LambdaExpression selector = Expression.Lambda(key, parameter);
            MethodCallExpression call = Expression.Call(typeof(Queryable), "Sum", new Type[] { query.ElementType }, query.Expression, Expression.Quote(selector));
            return query.Provider.Execute(call);
        }
        public static object DistinctCount(this IQueryable query)
        {
            if (query == null) { throw new ArgumentNullException("query"); }
            // Wraps the query in Queryable.Distinct and counts the result, so duplicates count
            // once; for example, values 1, 1, 2 give 2.
            var q = query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Distinct", new Type[] { query.ElementType }, query.Expression));
            return q.Count();
        }
        #endregion
    }
}
