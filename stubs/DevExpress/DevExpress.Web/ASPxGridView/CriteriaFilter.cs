// Stand-in for the DevExpress grid's criteria filtering (not served here): a FilterExpression set by code is
// parsed with DevExpress.Data's CriteriaOperator and applied to the rows through its LINQ converter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;

namespace DevExpress.Web.ASPxGridView
{
    internal static class CriteriaFilter
    {
        /// <summary>The rows that satisfy the criteria; the rows must share one type.</summary>
        internal static IEnumerable<object> Apply(List<object> source, string expression)
        {
            Type type = source[0].GetType();
            if (source.Any(row => row == null || row.GetType() != type))
            {
                throw new InvalidOperationException("A filter expression needs rows of one type.");
            }
            IList typed = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
            foreach (object row in source)
            {
                typed.Add(row);
            }
            IQueryable query = Queryable.AsQueryable((IEnumerable)typed);
            IQueryable filtered = query.AppendWhere(new CriteriaToExpressionConverter(), CriteriaOperator.Parse(expression));
            return filtered.Cast<object>().ToList();
        }
    }
}
