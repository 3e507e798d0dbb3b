// Stand-in for the DevExpress XtraGrid filter evaluation (not served by any registry here): decides whether a row
// fits a criteria (the DevExpress.Data.Filtering object model): comparisons, Like, And/Or/Not, Is Null, In,
// Between and the common string and date functions, reading fields through a callback.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    internal static class CriteriaEvaluator
    {
        /// <summary>True when the row whose fields <paramref name="getValue"/> reads fits <paramref name="criteria"/>.</summary>
        public static bool Fit(CriteriaOperator criteria, Func<string, object> getValue)
        {
            if (ReferenceEquals(criteria, null)) return true;
            object result = Evaluate(criteria, getValue);
            return result is bool && (bool)result;
        }

        static object Evaluate(CriteriaOperator criteria, Func<string, object> getValue)
        {
            if (ReferenceEquals(criteria, null)) return null;
            OperandProperty property = criteria as OperandProperty;
            if (property != null) return Normalize(getValue(property.PropertyName));
            OperandValue value = criteria as OperandValue;
            if (value != null) return Normalize(value.Value);
            GroupOperator group = criteria as GroupOperator;
            if (group != null)
            {
                bool and = group.OperatorType == GroupOperatorType.And;
                foreach (CriteriaOperator operand in group.Operands)
                {
                    bool fit = Fit(operand, getValue);
                    if (and && !fit) return false;
                    if (!and && fit) return true;
                }
                return and;
            }
            UnaryOperator unary = criteria as UnaryOperator;
            if (unary != null) return EvaluateUnary(unary, getValue);
            BinaryOperator binary = criteria as BinaryOperator;
            if (binary != null) return EvaluateBinary(binary, getValue);
            InOperator inOperator = criteria as InOperator;
            if (inOperator != null)
            {
                object left = Evaluate(inOperator.LeftOperand, getValue);
                foreach (CriteriaOperator operand in inOperator.Operands)
                    if (AreEqual(left, Evaluate(operand, getValue))) return true;
                return false;
            }
            BetweenOperator between = criteria as BetweenOperator;
            if (between != null)
            {
                object test = Evaluate(between.TestExpression, getValue);
                if (test == null) return false;
                return GridColumn.CompareValues(test, Coerce(Evaluate(between.BeginExpression, getValue), test)) >= 0
                    && GridColumn.CompareValues(test, Coerce(Evaluate(between.EndExpression, getValue), test)) <= 0;
            }
            FunctionOperator function = criteria as FunctionOperator;
            if (function != null) return EvaluateFunction(function, getValue);
            // Operand kinds not handled above, such as aggregates over collections, give null in
            // this stub, so a criteria that holds them never fits; DevExpress evaluates them.
            return null;
        }

        static object Normalize(object value)
        {
            return value is DBNull ? null : value;
        }

        static object EvaluateUnary(UnaryOperator unary, Func<string, object> getValue)
        {
            object operand = Evaluate(unary.Operand, getValue);
            switch (unary.OperatorType)
            {
                case UnaryOperatorType.Not: return !(operand is bool && (bool)operand);
                case UnaryOperatorType.IsNull: return operand == null;
                case UnaryOperatorType.Minus:
                    try { return -Convert.ToDecimal(operand, CultureInfo.InvariantCulture); }
                    catch (Exception) { return null; }
                // UnaryOperatorType.BitwiseNot and Plus land here and give the operand unchanged
                // in this stub, while the DevExpress criteria language gives the bitwise
                // complement for BitwiseNot.
                default: return operand;
            }
        }

        static object EvaluateBinary(BinaryOperator binary, Func<string, object> getValue)
        {
            object left = Evaluate(binary.LeftOperand, getValue);
            object right = Evaluate(binary.RightOperand, getValue);
            switch (binary.OperatorType)
            {
                case BinaryOperatorType.Equal: return AreEqual(left, right);
                case BinaryOperatorType.NotEqual: return !AreEqual(left, right);
                case BinaryOperatorType.Greater: return left != null && right != null && GridColumn.CompareValues(left, Coerce(right, left)) > 0;
                case BinaryOperatorType.GreaterOrEqual: return left != null && right != null && GridColumn.CompareValues(left, Coerce(right, left)) >= 0;
                case BinaryOperatorType.Less: return left != null && right != null && GridColumn.CompareValues(left, Coerce(right, left)) < 0;
                case BinaryOperatorType.LessOrEqual: return left != null && right != null && GridColumn.CompareValues(left, Coerce(right, left)) <= 0;
                case BinaryOperatorType.Like: return IsLike(ToText(left), ToText(right));
                case BinaryOperatorType.Plus:
                    if (left is string || right is string) return ToText(left) + ToText(right);
                    return Arithmetic(left, right, (a, b) => a + b);
                case BinaryOperatorType.Minus: return Arithmetic(left, right, (a, b) => a - b);
                case BinaryOperatorType.Multiply: return Arithmetic(left, right, (a, b) => a * b);
                case BinaryOperatorType.Divide: return Arithmetic(left, right, (a, b) => b == 0 ? 0 : a / b);
                case BinaryOperatorType.Modulo: return Arithmetic(left, right, (a, b) => b == 0 ? 0 : a % b);
                // Bitwise operators land here and give null in this stub, while the DevExpress
                // criteria language computes them.
                default: return null;
            }
        }

        /// <summary>
        /// Results are always decimal in this stub: 2 * 3 on two int fields gives 6m, and 5 / 2
        /// gives 2.5m. DevExpress keeps a numeric type derived from the operands.
        /// </summary>
        static object Arithmetic(object left, object right, Func<decimal, decimal, decimal> op)
        {
            try { return op(Convert.ToDecimal(left, CultureInfo.InvariantCulture), Convert.ToDecimal(right, CultureInfo.InvariantCulture)); }
            catch (Exception) { return null; }
        }

        static bool AreEqual(object left, object right)
        {
            if (left == null || right == null) return left == null && right == null;
            if (left is string || right is string)
                return string.Equals(ToText(left), ToText(right), StringComparison.CurrentCultureIgnoreCase);
            return GridColumn.CompareValues(left, Coerce(right, left)) == 0;
        }

        /// <summary>Converts a criteria constant to the type of the field value it is compared with.</summary>
        static object Coerce(object value, object like)
        {
            if (value == null || like == null || value.GetType() == like.GetType()) return value;
            try
            {
                if (like is DateTime) return Convert.ToDateTime(value, CultureInfo.CurrentCulture);
                if (like.GetType().IsEnum && value is string) return Enum.Parse(like.GetType(), (string)value, true);
                if (like is bool && value is string) return bool.Parse((string)value);
            }
            catch (Exception) { }
            return value;
        }

        static string ToText(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>SQL-like match: % any text, _ one character, case-insensitive.</summary>
        static bool IsLike(string text, string pattern)
        {
            StringBuilder regex = new StringBuilder("^");
            foreach (char c in pattern)
            {
                if (c == '%') regex.Append(".*");
                else if (c == '_') regex.Append('.');
                else regex.Append(Regex.Escape(c.ToString()));
            }
            regex.Append('$');
            return Regex.IsMatch(text, regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        static object EvaluateFunction(FunctionOperator function, Func<string, object> getValue)
        {
            List<object> args = new List<object>();
            foreach (CriteriaOperator operand in function.Operands) args.Add(Evaluate(operand, getValue));
            object first = args.Count > 0 ? args[0] : null;
            object second = args.Count > 1 ? args[1] : null;
            switch (function.OperatorType)
            {
                case FunctionOperatorType.Contains: return ToText(first).IndexOf(ToText(second), StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FunctionOperatorType.StartsWith: return ToText(first).StartsWith(ToText(second), StringComparison.CurrentCultureIgnoreCase);
                case FunctionOperatorType.EndsWith: return ToText(first).EndsWith(ToText(second), StringComparison.CurrentCultureIgnoreCase);
                case FunctionOperatorType.Upper: return first == null ? null : ToText(first).ToUpper(CultureInfo.CurrentCulture);
                case FunctionOperatorType.Lower: return first == null ? null : ToText(first).ToLower(CultureInfo.CurrentCulture);
                case FunctionOperatorType.Trim: return first == null ? null : ToText(first).Trim();
                case FunctionOperatorType.Len: return first == null ? (object)null : ToText(first).Length;
                case FunctionOperatorType.ToStr: return ToText(first);
                case FunctionOperatorType.IsNull: return args.Count > 1 ? first ?? second : first == null;
                case FunctionOperatorType.IsNullOrEmpty: return first == null || ToText(first).Length == 0;
                case FunctionOperatorType.Concat:
                    StringBuilder text = new StringBuilder();
                    foreach (object arg in args) text.Append(ToText(arg));
                    return text.ToString();
                case FunctionOperatorType.Iif:
                    for (int i = 0; i + 1 < args.Count; i += 2)
                        if (args[i] is bool && (bool)args[i]) return args[i + 1];
                    return args.Count % 2 == 1 ? args[args.Count - 1] : null;
                case FunctionOperatorType.Now: return DateTime.Now;
                case FunctionOperatorType.Today: return DateTime.Today;
                case FunctionOperatorType.UtcNow: return DateTime.UtcNow;
                case FunctionOperatorType.GetDate: return first is DateTime ? (object)((DateTime)first).Date : null;
                case FunctionOperatorType.GetYear: return first is DateTime ? (object)((DateTime)first).Year : null;
                case FunctionOperatorType.GetMonth: return first is DateTime ? (object)((DateTime)first).Month : null;
                case FunctionOperatorType.GetDay: return first is DateTime ? (object)((DateTime)first).Day : null;
                case FunctionOperatorType.AddDays:
                    return first is DateTime && second != null ? (object)((DateTime)first).AddDays(Convert.ToDouble(second, CultureInfo.InvariantCulture)) : null;
                // Functions not listed above, for example Substring, Round or Abs, give null in
                // this stub, while the DevExpress criteria language evaluates them.
                default: return null;
            }
        }
    }
}
