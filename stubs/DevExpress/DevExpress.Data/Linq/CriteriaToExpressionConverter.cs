// Stand-in for DevExpress.Data.Linq (not served by any registry here): turns criteria into LINQ expression
// trees over the element type of a query, and the IQueryable helpers (Where / OrderBy / GroupBy / Select built
// from criteria, untyped Count / Skip / Take) that the MVC grid's custom binding calls.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq.Helpers;

namespace DevExpress.Data.Linq.Helpers
{
    /// <summary>Builds the LINQ expression of a criteria, evaluated against a row parameter.</summary>
    public partial interface ICriteriaToExpressionConverter
    {
        Expression Convert(ParameterExpression thisExpression, CriteriaOperator op);
    }

    /// <summary>A sort key (criteria) and its direction.</summary>
    public partial class ServerModeOrderDescriptor
    {
        public ServerModeOrderDescriptor(CriteriaOperator sortExpression, bool isDesc)
        {
            SortExpression = sortExpression;
            IsDesc = isDesc;
        }

        public CriteriaOperator SortExpression { get; private set; }

        public bool IsDesc { get; private set; }

        public override string ToString() { return CriteriaOperator.ToString(SortExpression) + (IsDesc ? " desc" : " asc"); }
    }

    /// <summary>Query operators built from criteria, over untyped IQueryable.</summary>
    public static partial class LinqExtensions
    {
        static ICriteriaToExpressionConverter ConverterOrDefault(ICriteriaToExpressionConverter converter)
        {
            return converter ?? new CriteriaToExpressionConverter();
        }

        /// <summary>query.Where(row =&gt; criteria); a null criteria leaves the query as it is.</summary>
        public static IQueryable AppendWhere(this IQueryable query, ICriteriaToExpressionConverter converter, CriteriaOperator criteria)
        {
            if (query == null) throw new ArgumentNullException("query");
            if (ReferenceEquals(criteria, null)) return query;
            ParameterExpression row = Expression.Parameter(query.ElementType, "row");
            Expression body = CriteriaToExpressionConverter.ToBoolean(ConverterOrDefault(converter).Convert(row, criteria));
            LambdaExpression predicate = Expression.Lambda(body, row);
            return query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Where", new[] { query.ElementType }, query.Expression, Expression.Quote(predicate)));
        }

        /// <summary>
        /// Orders by each descriptor in turn; when the query is already ordered the keys are added with ThenBy,
        /// so the first key ordered stays the primary one.
        /// </summary>
        public static IQueryable MakeOrderBy(this IQueryable query, ICriteriaToExpressionConverter converter, params ServerModeOrderDescriptor[] orders)
        {
            if (query == null) throw new ArgumentNullException("query");
            if (orders == null) return query;
            foreach (ServerModeOrderDescriptor order in orders)
            {
                if (order == null || ReferenceEquals(order.SortExpression, null)) continue;
                ParameterExpression row = Expression.Parameter(query.ElementType, "row");
                Expression key = ConverterOrDefault(converter).Convert(row, order.SortExpression);
                LambdaExpression selector = Expression.Lambda(key, row);
                bool ordered = IsOrdered(query.Expression);
                string method = ordered ? (order.IsDesc ? "ThenByDescending" : "ThenBy") : (order.IsDesc ? "OrderByDescending" : "OrderBy");
                query = query.Provider.CreateQuery(Expression.Call(typeof(Queryable), method, new[] { query.ElementType, key.Type }, query.Expression, Expression.Quote(selector)));
            }
            return query;
        }

        static bool IsOrdered(Expression expression)
        {
            MethodCallExpression call = expression as MethodCallExpression;
            if (call == null || call.Method.DeclaringType != typeof(Queryable)) return false;
            string name = call.Method.Name;
            return name == "OrderBy" || name == "OrderByDescending" || name == "ThenBy" || name == "ThenByDescending";
        }

        /// <summary>query.GroupBy(row =&gt; key): elements become IGrouping&lt;key type, row type&gt;.</summary>
        public static IQueryable MakeGroupBy(this IQueryable query, ICriteriaToExpressionConverter converter, CriteriaOperator groupBy)
        {
            if (query == null) throw new ArgumentNullException("query");
            ParameterExpression row = Expression.Parameter(query.ElementType, "row");
            Expression key = ConverterOrDefault(converter).Convert(row, groupBy);
            LambdaExpression selector = Expression.Lambda(key, row);
            return query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "GroupBy", new[] { query.ElementType, key.Type }, query.Expression, Expression.Quote(selector)));
        }

        /// <summary>
        /// query.Select(row =&gt; value) for one criteria, or row =&gt; new object[] { values… } for several.
        /// </summary>
        public static IQueryable MakeSelect(this IQueryable query, ICriteriaToExpressionConverter converter, params CriteriaOperator[] columns)
        {
            if (query == null) throw new ArgumentNullException("query");
            if (columns == null || columns.Length == 0) return query;
            ParameterExpression row = Expression.Parameter(query.ElementType, "row");
            ICriteriaToExpressionConverter actual = ConverterOrDefault(converter);
            Expression body;
            if (columns.Length == 1) body = actual.Convert(row, columns[0]);
            else body = Expression.NewArrayInit(typeof(object), columns.Select(c => (Expression)Expression.Convert(actual.Convert(row, c), typeof(object))));
            LambdaExpression selector = Expression.Lambda(body, row);
            return query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Select", new[] { query.ElementType, body.Type }, query.Expression, Expression.Quote(selector)));
        }

        /// <summary>The number of elements of an untyped query.</summary>
        public static int Count(this IQueryable query)
        {
            if (query == null) throw new ArgumentNullException("query");
            return (int)query.Provider.Execute(Expression.Call(typeof(Queryable), "Count", new[] { query.ElementType }, query.Expression));
        }

        public static IQueryable Skip(this IQueryable query, int count)
        {
            if (query == null) throw new ArgumentNullException("query");
            return query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Skip", new[] { query.ElementType }, query.Expression, Expression.Constant(count)));
        }

        public static IQueryable Take(this IQueryable query, int count)
        {
            if (query == null) throw new ArgumentNullException("query");
            return query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Take", new[] { query.ElementType }, query.Expression, Expression.Constant(count)));
        }
    }
}

namespace DevExpress.Data.Linq
{
    /// <summary>
    /// Converts criteria to LINQ expressions: properties become member accesses (null-safe along a dotted
    /// path; DataRow/DataRowView columns by name), constants are converted to the type they are compared
    /// with, and the criteria functions map to string/Math/DateTime calls.
    /// </summary>
    public partial class CriteriaToExpressionConverter : ICriteriaToExpressionConverter
    {
        public Expression Convert(ParameterExpression thisExpression, CriteriaOperator op)
        {
            if (ReferenceEquals(op, null)) return Expression.Constant(true);
            return Visit(thisExpression, op);
        }

        /// <summary>A boolean expression usable as a predicate (a null bool? counts as false).</summary>
        public static Expression ToBoolean(Expression expression)
        {
            if (expression.Type == typeof(bool)) return expression;
            if (expression.Type == typeof(bool?)) return Expression.Equal(expression, Expression.Constant(true, typeof(bool?)));
            if (expression.Type == typeof(object)) return Expression.Call(typeof(CriteriaRuntime).GetMethod("ToBoolean"), expression);
            throw new InvalidOperationException("The criteria is not a condition: " + expression);
        }

        protected virtual Expression Visit(ParameterExpression row, CriteriaOperator op)
        {
            if (ReferenceEquals(op, null)) return Expression.Constant(null);
            OperandProperty property = op as OperandProperty;
            if (property != null) return Property(row, property.PropertyName);
            OperandValue value = op as OperandValue;
            if (value != null) return Constant(value.Value);
            GroupOperator group = op as GroupOperator;
            if (group != null) return Group(row, group);
            BinaryOperator binary = op as BinaryOperator;
            if (binary != null) return Binary(row, binary);
            UnaryOperator unary = op as UnaryOperator;
            if (unary != null) return Unary(row, unary);
            FunctionOperator function = op as FunctionOperator;
            if (function != null) return Function(row, function);
            InOperator inOperator = op as InOperator;
            if (inOperator != null) return In(row, inOperator);
            BetweenOperator between = op as BetweenOperator;
            if (between != null) return Between(row, between);
            // Only property, value, group, binary, unary, function, in and between operators
            // become expressions in this stub, and any other operator throws
            // NotSupportedException. The DevExpress converter also translates aggregates over
            // collection properties, such as a Count over a child list.
            throw new NotSupportedException("Criteria operator " + op.GetType().Name + " is not supported.");
        }

        static Expression Constant(object value)
        {
            if (value == null || value is DBNull) return Expression.Constant(null, typeof(object));
            return Expression.Constant(value, value.GetType());
        }

        static bool IsNullConstant(Expression expression)
        {
            ConstantExpression constant = expression as ConstantExpression;
            return constant != null && constant.Value == null;
        }

        // ---- properties ----

        /// <summary>The value of a (dotted) property path of the row; a null object along the path gives null.</summary>
        protected virtual Expression Property(Expression row, string path)
        {
            if (string.IsNullOrEmpty(path)) return row;
            string[] parts = path.Split('.');
            Expression current = row;
            List<Expression> nullChecks = new List<Expression>();
            for (int i = 0; i < parts.Length; i++)
            {
                string name = parts[i].Trim();
                if (name.Length == 0 || name == "This") continue;
                if (i > 0 && !current.Type.IsValueType) nullChecks.Add(current);
                else if (i > 0 && Nullable.GetUnderlyingType(current.Type) != null)
                {
                    nullChecks.Add(current);
                    current = Expression.Property(current, "Value");
                }
                current = Member(current, name);
            }
            if (nullChecks.Count == 0) return current;
            Type resultType = current.Type.IsValueType && Nullable.GetUnderlyingType(current.Type) == null
                ? typeof(Nullable<>).MakeGenericType(current.Type) : current.Type;
            Expression test = null;
            foreach (Expression check in nullChecks)
            {
                Expression isNull = Expression.Equal(check, Expression.Constant(null, check.Type));
                test = test == null ? isNull : Expression.OrElse(test, isNull);
            }
            return Expression.Condition(test, Expression.Constant(null, resultType), Expression.Convert(current, resultType));
        }

        static Expression Member(Expression instance, string name)
        {
            Type type = instance.Type;
            if (typeof(DataRowView).IsAssignableFrom(type) || typeof(DataRow).IsAssignableFrom(type))
                return Expression.Call(typeof(CriteriaRuntime).GetMethod("GetColumn"), Expression.Convert(instance, typeof(object)), Expression.Constant(name));
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
            PropertyInfo property = FindProperty(type, name, flags);
            if (property != null) return Expression.Property(instance, property);
            FieldInfo field = type.GetField(name, flags) ?? type.GetField(name, flags | BindingFlags.IgnoreCase);
            if (field != null) return Expression.Field(instance, field);
            if (type == typeof(object) || typeof(ICustomTypeDescriptor).IsAssignableFrom(type) || typeof(IDictionary).IsAssignableFrom(type))
                return Expression.Call(typeof(CriteriaRuntime).GetMethod("GetColumn"), Expression.Convert(instance, typeof(object)), Expression.Constant(name));
            throw new InvalidOperationException("Type " + type.Name + " has no property '" + name + "'.");
        }

        static PropertyInfo FindProperty(Type type, string name, BindingFlags flags)
        {
            PropertyInfo property = type.GetProperty(name, flags) ?? type.GetProperty(name, flags | BindingFlags.IgnoreCase);
            if (property != null) return property;
            if (type.IsInterface)
                foreach (Type inherited in type.GetInterfaces())
                {
                    property = inherited.GetProperty(name, flags) ?? inherited.GetProperty(name, flags | BindingFlags.IgnoreCase);
                    if (property != null) return property;
                }
            return null;
        }

        // ---- logical operators ----

        Expression Group(ParameterExpression row, GroupOperator group)
        {
            Expression result = null;
            foreach (CriteriaOperator operand in group.Operands)
            {
                Expression condition = ToBoolean(Visit(row, operand));
                result = result == null ? condition
                    : group.OperatorType == GroupOperatorType.And ? Expression.AndAlso(result, condition) : Expression.OrElse(result, condition);
            }
            return result ?? Expression.Constant(group.OperatorType == GroupOperatorType.And);
        }

        Expression Unary(ParameterExpression row, UnaryOperator unary)
        {
            Expression operand = Visit(row, unary.Operand);
            switch (unary.OperatorType)
            {
                case UnaryOperatorType.Not:
                    return Expression.Not(ToBoolean(operand));
                case UnaryOperatorType.IsNull:
                    return IsNull(operand);
                case UnaryOperatorType.Minus:
                    return Expression.Negate(operand);
                case UnaryOperatorType.Plus:
                    return Expression.UnaryPlus(operand);
                default:
                    return Expression.Not(operand);
            }
        }

        static Expression IsNull(Expression operand)
        {
            if (IsNullConstant(operand)) return Expression.Constant(true);
            if (operand.Type == typeof(object)) return Expression.Call(typeof(CriteriaRuntime).GetMethod("IsNull"), operand);
            if (operand.Type.IsValueType && Nullable.GetUnderlyingType(operand.Type) == null) return Expression.Constant(false);
            return Expression.Equal(operand, Expression.Constant(null, operand.Type));
        }

        // ---- comparisons and arithmetic ----

        Expression Binary(ParameterExpression row, BinaryOperator binary)
        {
            Expression left = Visit(row, binary.LeftOperand);
            Expression right = Visit(row, binary.RightOperand);
            BinaryOperatorType type = binary.OperatorType;
            if (type == BinaryOperatorType.Like)
                return Expression.Call(typeof(CriteriaRuntime).GetMethod("Like"), AsString(left), AsString(right));
            if (type == BinaryOperatorType.Plus && (left.Type == typeof(string) || right.Type == typeof(string)))
                return Expression.Call(typeof(string).GetMethod("Concat", new[] { typeof(string), typeof(string) }), AsString(left), AsString(right));
            if (left.Type == typeof(object) || right.Type == typeof(object))
            {
                if (IsNullConstant(left) && right.Type != typeof(object)) return Compare(type, IsNull(right));
                if (IsNullConstant(right) && left.Type != typeof(object)) return Compare(type, IsNull(left));
                return Expression.Call(typeof(CriteriaRuntime).GetMethod("Binary"), Expression.Constant(type),
                    Expression.Convert(left, typeof(object)), Expression.Convert(right, typeof(object)));
            }
            Unify(ref left, ref right);
            switch (type)
            {
                case BinaryOperatorType.Equal: return Expression.Equal(left, right);
                case BinaryOperatorType.NotEqual: return Expression.NotEqual(left, right);
                case BinaryOperatorType.Greater:
                case BinaryOperatorType.Less:
                case BinaryOperatorType.GreaterOrEqual:
                case BinaryOperatorType.LessOrEqual: return Ordering(type, left, right);
                case BinaryOperatorType.Plus: return Expression.Add(left, right);
                case BinaryOperatorType.Minus: return Expression.Subtract(left, right);
                case BinaryOperatorType.Multiply: return Expression.Multiply(left, right);
                case BinaryOperatorType.Divide: return Expression.Divide(left, right);
                case BinaryOperatorType.Modulo: return Expression.Modulo(left, right);
                case BinaryOperatorType.BitwiseAnd: return Expression.And(left, right);
                case BinaryOperatorType.BitwiseOr: return Expression.Or(left, right);
                default: return Expression.ExclusiveOr(left, right);
            }
        }

        /// <summary>Equal/NotEqual against null, given the IsNull test.</summary>
        static Expression Compare(BinaryOperatorType type, Expression isNull)
        {
            if (type == BinaryOperatorType.Equal) return isNull;
            if (type == BinaryOperatorType.NotEqual) return Expression.Not(isNull);
            return Expression.Constant(false);
        }

        static Expression Ordering(BinaryOperatorType type, Expression left, Expression right)
        {
            Type underlying = Nullable.GetUnderlyingType(left.Type) ?? left.Type;
            bool hasOperator = (underlying.IsPrimitive && underlying != typeof(bool)) || underlying == typeof(decimal)
                || underlying == typeof(DateTime) || underlying == typeof(TimeSpan);
            if (underlying.IsEnum)
            {
                Type numeric = Enum.GetUnderlyingType(underlying);
                Type target = left.Type == underlying ? numeric : typeof(Nullable<>).MakeGenericType(numeric);
                left = Expression.Convert(left, target);
                right = Expression.Convert(right, target);
                hasOperator = true;
            }
            if (!hasOperator)
            {
                MethodInfo compare = typeof(CriteriaRuntime).GetMethod("CompareValues");
                Expression result = Expression.Call(compare, Expression.Convert(left, typeof(object)), Expression.Convert(right, typeof(object)));
                left = result;
                right = Expression.Constant(0);
            }
            switch (type)
            {
                case BinaryOperatorType.Greater: return Expression.GreaterThan(left, right);
                case BinaryOperatorType.Less: return Expression.LessThan(left, right);
                case BinaryOperatorType.GreaterOrEqual: return Expression.GreaterThanOrEqual(left, right);
                default: return Expression.LessThanOrEqual(left, right);
            }
        }

        static readonly Type[] NumericOrder = { typeof(byte), typeof(sbyte), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal) };

        /// <summary>Brings both sides to one type: constants take the other side's type, numbers widen, nullables lift.</summary>
        static void Unify(ref Expression left, ref Expression right)
        {
            if (left.Type == right.Type) return;
            ConstantExpression leftConstant = left as ConstantExpression;
            ConstantExpression rightConstant = right as ConstantExpression;
            Expression converted;
            if (rightConstant != null && TryConvertConstant(rightConstant.Value, left.Type, out converted))
            {
                right = converted;
                return;
            }
            if (leftConstant != null && TryConvertConstant(leftConstant.Value, right.Type, out converted))
            {
                left = converted;
                return;
            }
            Type leftUnderlying = Nullable.GetUnderlyingType(left.Type) ?? left.Type;
            Type rightUnderlying = Nullable.GetUnderlyingType(right.Type) ?? right.Type;
            bool nullable = leftUnderlying != left.Type || rightUnderlying != right.Type;
            Type common = null;
            if (leftUnderlying == rightUnderlying) common = leftUnderlying;
            else
            {
                Type leftNumeric = leftUnderlying.IsEnum ? Enum.GetUnderlyingType(leftUnderlying) : leftUnderlying;
                Type rightNumeric = rightUnderlying.IsEnum ? Enum.GetUnderlyingType(rightUnderlying) : rightUnderlying;
                int leftRank = Array.IndexOf(NumericOrder, leftNumeric);
                int rightRank = Array.IndexOf(NumericOrder, rightNumeric);
                if (leftRank >= 0 && rightRank >= 0) common = NumericOrder[Math.Max(Math.Max(leftRank, rightRank), 4)];
            }
            if (common != null && common.IsValueType)
            {
                Type target = nullable ? typeof(Nullable<>).MakeGenericType(common) : common;
                if (left.Type != target) left = Expression.Convert(left, target);
                if (right.Type != target) right = Expression.Convert(right, target);
                return;
            }
            left = AsString(left);
            right = AsString(right);
        }

        /// <summary>Converts a constant to <paramref name="target"/> (enums from names or numbers, strings parsed, nullables lifted).</summary>
        static bool TryConvertConstant(object value, Type target, out Expression result)
        {
            result = null;
            if (target == typeof(object)) return false;
            if (value == null)
            {
                if (target.IsValueType && Nullable.GetUnderlyingType(target) == null) return false;
                result = Expression.Constant(null, target);
                return true;
            }
            object converted;
            if (!CriteriaRuntime.TryChangeType(value, target, out converted)) return false;
            result = Expression.Constant(converted, target);
            return true;
        }

        /// <summary>The text of a value (null stays null).</summary>
        static Expression AsString(Expression expression)
        {
            if (expression.Type == typeof(string)) return expression;
            if (IsNullConstant(expression)) return Expression.Constant(null, typeof(string));
            ConstantExpression constant = expression as ConstantExpression;
            if (constant != null) return Expression.Constant(CriteriaRuntime.ToText(constant.Value), typeof(string));
            return Expression.Call(typeof(CriteriaRuntime).GetMethod("ToText"), Expression.Convert(expression, typeof(object)));
        }

        Expression In(ParameterExpression row, InOperator inOperator)
        {
            Expression result = null;
            foreach (CriteriaOperator operand in inOperator.Operands)
            {
                Expression equal = Binary(row, new BinaryOperator(inOperator.LeftOperand, operand, BinaryOperatorType.Equal));
                equal = ToBoolean(equal);
                result = result == null ? equal : Expression.OrElse(result, equal);
            }
            return result ?? Expression.Constant(false);
        }

        Expression Between(ParameterExpression row, BetweenOperator between)
        {
            Expression low = ToBoolean(Binary(row, new BinaryOperator(between.TestExpression, between.BeginExpression, BinaryOperatorType.GreaterOrEqual)));
            Expression high = ToBoolean(Binary(row, new BinaryOperator(between.TestExpression, between.EndExpression, BinaryOperatorType.LessOrEqual)));
            return Expression.AndAlso(low, high);
        }

        // ---- functions ----

        Expression Function(ParameterExpression row, FunctionOperator function)
        {
            List<Expression> args = function.Operands.Select(o => Visit(row, o)).ToList();
            MethodInfo method;
            switch (function.OperatorType)
            {
                case FunctionOperatorType.Upper: return StringCall("Upper", args[0]);
                case FunctionOperatorType.Lower: return StringCall("Lower", args[0]);
                case FunctionOperatorType.Trim: return StringCall("Trim", args[0]);
                case FunctionOperatorType.Reverse: return StringCall("Reverse", args[0]);
                case FunctionOperatorType.Len: return Expression.Call(typeof(CriteriaRuntime).GetMethod("Len"), AsString(args[0]));
                case FunctionOperatorType.Contains:
                case FunctionOperatorType.StartsWith:
                case FunctionOperatorType.EndsWith:
                    return Expression.Call(typeof(CriteriaRuntime).GetMethod(function.OperatorType.ToString()), AsString(args[0]), AsString(args[1]));
                case FunctionOperatorType.Concat:
                    method = typeof(CriteriaRuntime).GetMethod("Concat");
                    return Expression.Call(method, Expression.NewArrayInit(typeof(string), args.Select(AsString)));
                case FunctionOperatorType.ToStr: return AsString(args[0]);
                case FunctionOperatorType.Substring:
                    return Expression.Call(typeof(CriteriaRuntime).GetMethod("Substring"), AsString(args[0]), ToInt(args[1]),
                        args.Count > 2 ? ToInt(args[2]) : Expression.Constant(-1));
                case FunctionOperatorType.Replace:
                    return Expression.Call(typeof(CriteriaRuntime).GetMethod("Replace"), AsString(args[0]), AsString(args[1]), AsString(args[2]));
                case FunctionOperatorType.CharIndex:
                    return Expression.Call(typeof(CriteriaRuntime).GetMethod("CharIndex"), AsString(args[0]), AsString(args[1]));
                case FunctionOperatorType.IsNullOrEmpty:
                    return Expression.Call(typeof(string).GetMethod("IsNullOrEmpty"), AsString(args[0]));
                case FunctionOperatorType.IsNull:
                    if (args.Count == 1) return IsNull(args[0]);
                    return Coalesce(args[0], args[1]);
                case FunctionOperatorType.Iif:
                    return Iif(args, 0);
                case FunctionOperatorType.Abs:
                case FunctionOperatorType.Sqrt:
                case FunctionOperatorType.Round:
                case FunctionOperatorType.Floor:
                case FunctionOperatorType.Ceiling:
                case FunctionOperatorType.Sign:
                case FunctionOperatorType.Exp:
                case FunctionOperatorType.Log:
                case FunctionOperatorType.Sin:
                case FunctionOperatorType.Cos:
                case FunctionOperatorType.Tan:
                    return Expression.Call(typeof(CriteriaRuntime).GetMethod("Math"), Expression.Constant(function.OperatorType.ToString()),
                        Expression.Convert(args[0], typeof(object)));
                case FunctionOperatorType.Now:
                case FunctionOperatorType.GetDate:
                    return Expression.Property(null, typeof(DateTime), "Now");
                case FunctionOperatorType.UtcNow:
                    return Expression.Property(null, typeof(DateTime), "UtcNow");
                case FunctionOperatorType.Today:
                    return Expression.Property(null, typeof(DateTime), "Today");
                case FunctionOperatorType.GetYear:
                case FunctionOperatorType.GetMonth:
                case FunctionOperatorType.GetDay:
                case FunctionOperatorType.GetHour:
                case FunctionOperatorType.GetMinute:
                case FunctionOperatorType.GetSecond:
                case FunctionOperatorType.GetDayOfWeek:
                case FunctionOperatorType.GetDayOfYear:
                    return Expression.Call(typeof(CriteriaRuntime).GetMethod("DatePart"), Expression.Constant(function.OperatorType.ToString().Substring(3)),
                        Expression.Convert(args[0], typeof(object)));
                case FunctionOperatorType.AddDays:
                case FunctionOperatorType.AddHours:
                case FunctionOperatorType.AddMinutes:
                case FunctionOperatorType.AddSeconds:
                case FunctionOperatorType.AddMonths:
                case FunctionOperatorType.AddYears:
                    return Expression.Call(typeof(CriteriaRuntime).GetMethod("DateAdd"), Expression.Constant(function.OperatorType.ToString().Substring(3)),
                        Expression.Convert(args[0], typeof(object)), Expression.Convert(args[1], typeof(object)));
                case FunctionOperatorType.ToInt:
                    return Expression.Convert(Expression.Call(typeof(CriteriaRuntime).GetMethod("ChangeType"), Expression.Convert(args[0], typeof(object)), Expression.Constant(typeof(int))), typeof(int));
                case FunctionOperatorType.ToLong:
                    return Expression.Convert(Expression.Call(typeof(CriteriaRuntime).GetMethod("ChangeType"), Expression.Convert(args[0], typeof(object)), Expression.Constant(typeof(long))), typeof(long));
                case FunctionOperatorType.ToDouble:
                    return Expression.Convert(Expression.Call(typeof(CriteriaRuntime).GetMethod("ChangeType"), Expression.Convert(args[0], typeof(object)), Expression.Constant(typeof(double))), typeof(double));
                case FunctionOperatorType.ToDecimal:
                    return Expression.Convert(Expression.Call(typeof(CriteriaRuntime).GetMethod("ChangeType"), Expression.Convert(args[0], typeof(object)), Expression.Constant(typeof(decimal))), typeof(decimal));
                default:
                    // Only the functions listed above are converted here, and every other criteria
                    // function throws NotSupportedException. The DevExpress converter handles more
                    // of the criteria function set.
                    throw new NotSupportedException("Criteria function " + function.OperatorType + " is not supported.");
            }
        }

        static Expression StringCall(string name, Expression argument)
        {
            return Expression.Call(typeof(CriteriaRuntime).GetMethod(name), AsString(argument));
        }

        static Expression ToInt(Expression expression)
        {
            if (expression.Type == typeof(int)) return expression;
            return Expression.Convert(Expression.Call(typeof(CriteriaRuntime).GetMethod("ChangeType"), Expression.Convert(expression, typeof(object)), Expression.Constant(typeof(int))), typeof(int));
        }

        static Expression Coalesce(Expression value, Expression fallback)
        {
            Unify(ref value, ref fallback);
            if (value.Type.IsValueType && Nullable.GetUnderlyingType(value.Type) == null) return value;
            return Expression.Coalesce(value, fallback);
        }

        /// <summary>Iif(condition1, value1, condition2, value2, …, otherwise).</summary>
        static Expression Iif(List<Expression> args, int start)
        {
            if (args.Count - start == 1) return args[start];
            Expression whenTrue = args[start + 1];
            Expression whenFalse = Iif(args, start + 2);
            Unify(ref whenTrue, ref whenFalse);
            return Expression.Condition(ToBoolean(args[start]), whenTrue, whenFalse);
        }
    }

    /// <summary>Run-time helpers the converted expressions call (null-safe string functions, loose comparisons).</summary>
    public static partial class CriteriaRuntime
    {
        public static string ToText(object value)
        {
            if (value == null || value is DBNull) return null;
            IFormattable formattable = value as IFormattable;
            return formattable != null && !(value is Enum) ? formattable.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
        }

        public static string Upper(string value) { return value == null ? null : value.ToUpper(CultureInfo.CurrentCulture); }

        public static string Lower(string value) { return value == null ? null : value.ToLower(CultureInfo.CurrentCulture); }

        public static string Trim(string value) { return value == null ? null : value.Trim(); }

        public static string Reverse(string value)
        {
            if (value == null) return null;
            char[] chars = value.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        public static int? Len(string value) { return value == null ? (int?)null : value.Length; }

        public static bool Contains(string value, string part) { return value != null && part != null && value.IndexOf(part, StringComparison.Ordinal) >= 0; }

        public static bool StartsWith(string value, string part) { return value != null && part != null && value.StartsWith(part, StringComparison.Ordinal); }

        public static bool EndsWith(string value, string part) { return value != null && part != null && value.EndsWith(part, StringComparison.Ordinal); }

        public static string Concat(string[] values) { return string.Concat(values); }

        public static string Substring(string value, int start, int length)
        {
            if (value == null) return null;
            if (start < 0) start = 0;
            if (start >= value.Length) return string.Empty;
            return length < 0 || start + length > value.Length ? value.Substring(start) : value.Substring(start, length);
        }

        public static string Replace(string value, string oldValue, string newValue)
        {
            if (value == null || string.IsNullOrEmpty(oldValue)) return value;
            return value.Replace(oldValue, newValue ?? string.Empty);
        }

        public static int CharIndex(string part, string value)
        {
            if (value == null || part == null) return -1;
            return value.IndexOf(part, StringComparison.Ordinal);
        }

        /// <summary>SQL LIKE: % any text, _ one character (case-insensitive).</summary>
        public static bool Like(string value, string pattern)
        {
            if (value == null || pattern == null) return false;
            StringBuilder regex = new StringBuilder("^");
            foreach (char c in pattern)
            {
                if (c == '%') regex.Append(".*");
                else if (c == '_') regex.Append('.');
                else regex.Append(Regex.Escape(c.ToString()));
            }
            regex.Append('$');
            return Regex.IsMatch(value, regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        public static bool IsNull(object value) { return value == null || value is DBNull; }

        public static bool ToBoolean(object value)
        {
            if (value == null || value is DBNull) return false;
            if (value is bool) return (bool)value;
            try { return System.Convert.ToBoolean(value, CultureInfo.InvariantCulture); }
            catch (Exception) { return false; }
        }

        /// <summary>The value of a column of a DataRow/DataRowView, a dictionary entry or a described property.</summary>
        public static object GetColumn(object row, string name)
        {
            if (row == null) return null;
            DataRowView view = row as DataRowView;
            if (view != null) row = view.Row;
            DataRow dataRow = row as DataRow;
            if (dataRow != null)
            {
                if (!dataRow.Table.Columns.Contains(name)) return null;
                object value = dataRow.RowState == DataRowState.Deleted ? dataRow[name, DataRowVersion.Original] : dataRow[name];
                return value is DBNull ? null : value;
            }
            IDictionary dictionary = row as IDictionary;
            if (dictionary != null) return dictionary.Contains(name) ? dictionary[name] : null;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(name, true);
            return property == null ? null : property.GetValue(row);
        }

        public static object ChangeType(object value, Type type)
        {
            object result;
            if (TryChangeType(value, type, out result)) return result;
            throw new InvalidCastException("Cannot convert '" + value + "' to " + type.Name + ".");
        }

        /// <summary>Converts a value to <paramref name="target"/>: enums by name or number, text parsed, nullables lifted.</summary>
        public static bool TryChangeType(object value, Type target, out object result)
        {
            result = null;
            if (value == null || value is DBNull)
                return !target.IsValueType || Nullable.GetUnderlyingType(target) != null;
            Type underlying = Nullable.GetUnderlyingType(target) ?? target;
            if (underlying.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }
            try
            {
                if (underlying == typeof(string))
                {
                    result = ToText(value);
                    return true;
                }
                if (underlying.IsEnum)
                {
                    string text = value as string;
                    if (text != null)
                    {
                        if (!Enum.GetNames(underlying).Any(n => string.Equals(n, text.Trim(), StringComparison.OrdinalIgnoreCase)))
                        {
                            long number;
                            if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) return false;
                            result = Enum.ToObject(underlying, number);
                            return true;
                        }
                        result = Enum.Parse(underlying, text.Trim(), true);
                        return true;
                    }
                    result = Enum.ToObject(underlying, System.Convert.ChangeType(value, Enum.GetUnderlyingType(underlying), CultureInfo.InvariantCulture));
                    return true;
                }
                if (underlying == typeof(Guid))
                {
                    result = new Guid(value.ToString());
                    return true;
                }
                if (underlying == typeof(TimeSpan))
                {
                    result = value is string ? TimeSpan.Parse((string)value, CultureInfo.InvariantCulture) : TimeSpan.FromTicks(System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
                    return true;
                }
                if (underlying == typeof(bool) && value is string)
                {
                    bool flag;
                    if (!bool.TryParse((string)value, out flag)) return false;
                    result = flag;
                    return true;
                }
                if (value is Enum)
                {
                    result = System.Convert.ChangeType(System.Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture), underlying, CultureInfo.InvariantCulture);
                    return true;
                }
                if (value is string && underlying == typeof(DateTime))
                {
                    DateTime date;
                    if (!DateTime.TryParse((string)value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
                        && !DateTime.TryParse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return false;
                    result = date;
                    return true;
                }
                if (!(value is IConvertible)) return false;
                CultureInfo culture = value is string ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
                result = System.Convert.ChangeType(value, underlying, culture);
                return true;
            }
            catch (FormatException) { return false; }
            catch (InvalidCastException) { return false; }
            catch (OverflowException) { return false; }
            catch (ArgumentException) { return false; }
        }

        /// <summary>Orders two values of possibly different types (numbers numerically, else as their types allow, else as text).</summary>
        public static int CompareValues(object left, object right)
        {
            if (left is DBNull) left = null;
            if (right is DBNull) right = null;
            if (left == null) return right == null ? 0 : -1;
            if (right == null) return 1;
            if (left.GetType() != right.GetType())
            {
                object converted;
                if (IsNumeric(left) && IsNumeric(right))
                    return System.Convert.ToDecimal(left, CultureInfo.InvariantCulture).CompareTo(System.Convert.ToDecimal(right, CultureInfo.InvariantCulture));
                if (TryChangeType(right, left.GetType(), out converted)) right = converted;
                else if (TryChangeType(left, right.GetType(), out converted)) left = converted;
            }
            if (left.GetType() == right.GetType())
            {
                string leftText = left as string;
                if (leftText != null) return string.Compare(leftText, (string)right, StringComparison.CurrentCulture);
                IComparable comparable = left as IComparable;
                if (comparable != null) return comparable.CompareTo(right);
            }
            return string.Compare(ToText(left), ToText(right), StringComparison.CurrentCulture);
        }

        static bool IsNumeric(object value)
        {
            return value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal;
        }

        public static bool ValuesEqual(object left, object right)
        {
            if (left is DBNull) left = null;
            if (right is DBNull) right = null;
            if (left == null || right == null) return left == null && right == null;
            if (left.Equals(right)) return true;
            return CompareValues(left, right) == 0;
        }

        /// <summary>A binary operator over loosely typed values (DataRow columns and the like).</summary>
        public static object Binary(BinaryOperatorType type, object left, object right)
        {
            switch (type)
            {
                case BinaryOperatorType.Equal: return ValuesEqual(left, right);
                case BinaryOperatorType.NotEqual: return !ValuesEqual(left, right);
                case BinaryOperatorType.Greater: return left != null && right != null && CompareValues(left, right) > 0;
                case BinaryOperatorType.Less: return left != null && right != null && CompareValues(left, right) < 0;
                case BinaryOperatorType.GreaterOrEqual: return left != null && right != null && CompareValues(left, right) >= 0;
                case BinaryOperatorType.LessOrEqual: return left != null && right != null && CompareValues(left, right) <= 0;
                case BinaryOperatorType.Like: return Like(ToText(left), ToText(right));
            }
            if (left == null || right == null) return null;
            if (type == BinaryOperatorType.Plus && (left is string || right is string)) return ToText(left) + ToText(right);
            decimal a = System.Convert.ToDecimal(left, CultureInfo.InvariantCulture);
            decimal b = System.Convert.ToDecimal(right, CultureInfo.InvariantCulture);
            switch (type)
            {
                case BinaryOperatorType.Plus: return a + b;
                case BinaryOperatorType.Minus: return a - b;
                case BinaryOperatorType.Multiply: return a * b;
                case BinaryOperatorType.Divide: return a / b;
                case BinaryOperatorType.Modulo: return a % b;
                case BinaryOperatorType.BitwiseAnd: return (long)a & (long)b;
                case BinaryOperatorType.BitwiseOr: return (long)a | (long)b;
                default: return (long)a ^ (long)b;
            }
        }

        public static object Math(string function, object value)
        {
            if (value == null || value is DBNull) return null;
            double number = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            switch (function)
            {
                case "Abs": return System.Math.Abs(number);
                case "Sqrt": return System.Math.Sqrt(number);
                case "Round": return System.Math.Round(number);
                case "Floor": return System.Math.Floor(number);
                case "Ceiling": return System.Math.Ceiling(number);
                case "Sign": return System.Math.Sign(number);
                case "Exp": return System.Math.Exp(number);
                case "Log": return System.Math.Log(number);
                case "Sin": return System.Math.Sin(number);
                case "Cos": return System.Math.Cos(number);
                default: return System.Math.Tan(number);
            }
        }

        public static object DatePart(string part, object value)
        {
            if (!(value is DateTime)) return null;
            DateTime date = (DateTime)value;
            switch (part)
            {
                case "Year": return date.Year;
                case "Month": return date.Month;
                case "Day": return date.Day;
                case "Hour": return date.Hour;
                case "Minute": return date.Minute;
                case "Second": return date.Second;
                case "DayOfWeek": return (int)date.DayOfWeek;
                default: return date.DayOfYear;
            }
        }

        public static object DateAdd(string part, object value, object amount)
        {
            if (!(value is DateTime) || amount == null) return null;
            DateTime date = (DateTime)value;
            double count = System.Convert.ToDouble(amount, CultureInfo.InvariantCulture);
            switch (part)
            {
                case "Days": return date.AddDays(count);
                case "Hours": return date.AddHours(count);
                case "Minutes": return date.AddMinutes(count);
                case "Seconds": return date.AddSeconds(count);
                case "Months": return date.AddMonths((int)count);
                default: return date.AddYears((int)count);
            }
        }
    }
}
