// Stand-in for DevExpress.Data.Filtering (not served by any registry here): the criteria object model
// (properties, values, binary/unary/group/function/in/between operators), its text form and the parser
// of that text (with '?' parameters), as grids and the MVC grid's custom binding use them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType
    {
        Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like,
        BitwiseAnd, BitwiseOr, BitwiseXor, Divide, Modulo, Multiply, Plus, Minus
    }

    public enum GroupOperatorType { And, Or }

    public enum UnaryOperatorType { BitwiseNot, Plus, Minus, Not, IsNull }

    /// <summary>
    /// Only part of the library's function types is here: names the library knows but this enum
    /// lacks, such as Log10, Atn2, GetMilliSecond or DateDiffDay, have no member of their own.
    /// </summary>
    public enum FunctionOperatorType
    {
        None, Custom, CustomNonDeterministic, Iif, IsNull, IsNullOrEmpty, Trim, Len, Substring, Upper, Lower, Concat,
        Ascii, Char, ToStr, Replace, Reverse, Insert, CharIndex, Remove, Abs, Sqrt, Random, Cos, Sin, Atn, Exp, Log, Tan,
        Power, Sign, Round, Ceiling, Floor, Max, Min, StartsWith, EndsWith, Contains, ToInt, ToLong, ToFloat, ToDouble,
        ToDecimal, PadLeft, PadRight, Now, Today, UtcNow, GetDate, GetYear, GetMonth, GetDay, GetHour, GetMinute, GetSecond,
        GetDayOfWeek, GetDayOfYear, GetTimeOfDay, AddDays, AddHours, AddMinutes, AddSeconds, AddMonths, AddYears
    }

    /// <summary>Thrown when criteria text cannot be parsed.</summary>
    [Serializable]
    public partial class CriteriaParserException : Exception
    {
        public CriteriaParserException(string message, int position) : base(message + " (at position " + position + ")")
        {
        }
    }

    /// <summary>Base of all criteria: a tree that prints as criteria text and parses back.</summary>
    [Serializable]
    public abstract partial class CriteriaOperator
    {
        /// <summary>Parses <paramref name="criteria"/>; each '?' takes the next of <paramref name="parameters"/>.</summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(criteria)) return null;
            return new CriteriaParser(criteria, parameters).ParseAll();
        }

        public static CriteriaOperator And(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.And, operands); }

        public static CriteriaOperator And(IEnumerable<CriteriaOperator> operands) { return GroupOperator.Combine(GroupOperatorType.And, operands); }

        public static CriteriaOperator And(CriteriaOperator left, CriteriaOperator right) { return GroupOperator.Combine(GroupOperatorType.And, new[] { left, right }); }

        public static CriteriaOperator Or(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.Or, operands); }

        public static CriteriaOperator Or(IEnumerable<CriteriaOperator> operands) { return GroupOperator.Combine(GroupOperatorType.Or, operands); }

        public static CriteriaOperator Or(CriteriaOperator left, CriteriaOperator right) { return GroupOperator.Combine(GroupOperatorType.Or, new[] { left, right }); }

        /// <summary>The criteria text of <paramref name="criteria"/> (an empty string for null).</summary>
        public static string ToString(CriteriaOperator criteria)
        {
            return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString();
        }

        /// <summary>The criteria text (the same syntax Parse reads).</summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            Write(text);
            return text.ToString();
        }

        /// <summary>The criteria text in the older syntax (identical here).</summary>
        public string LegacyToString() { return ToString(); }

        /// <summary>Writes this criteria's text.</summary>
        protected internal abstract void Write(StringBuilder text);

        /// <summary>Binding strength, for deciding where parentheses are needed when printing.</summary>
        protected internal virtual int Precedence { get { return 100; } }

        internal void WriteOperand(StringBuilder text, CriteriaOperator operand, int minimumPrecedence)
        {
            if (ReferenceEquals(operand, null))
            {
                text.Append("?");
                return;
            }
            bool parentheses = operand.Precedence < minimumPrecedence;
            if (parentheses) text.Append('(');
            operand.Write(text);
            if (parentheses) text.Append(')');
        }

        public override bool Equals(object obj)
        {
            CriteriaOperator other = obj as CriteriaOperator;
            return !ReferenceEquals(other, null) && other.GetType() == GetType() && other.ToString() == ToString();
        }

        public override int GetHashCode() { return ToString().GetHashCode(); }

        public static CriteriaOperator operator &(CriteriaOperator left, CriteriaOperator right) { return And(left, right); }

        public static CriteriaOperator operator |(CriteriaOperator left, CriteriaOperator right) { return Or(left, right); }

        public static CriteriaOperator operator !(CriteriaOperator operand) { return new UnaryOperator(UnaryOperatorType.Not, operand); }

        public static bool operator true(CriteriaOperator operand) { return false; }

        public static bool operator false(CriteriaOperator operand) { return false; }
    }

    /// <summary>A property of the filtered object, written [Name] (a dotted path reaches nested objects).</summary>
    [Serializable]
    public partial class OperandProperty : CriteriaOperator
    {
        public OperandProperty() { }

        public OperandProperty(string propertyName) { PropertyName = propertyName; }

        public string PropertyName { get; set; }

        protected internal override void Write(StringBuilder text)
        {
            text.Append('[').Append((PropertyName ?? string.Empty).Replace("]", "\\]")).Append(']');
        }
    }

    /// <summary>A constant value (written as a literal; null is written '?').</summary>
    [Serializable]
    public partial class OperandValue : CriteriaOperator
    {
        public OperandValue() { }

        public OperandValue(object value) { Value = value; }

        public virtual object Value { get; set; }

        protected internal override void Write(StringBuilder text)
        {
            WriteValue(text, Value);
        }

        internal static void WriteValue(StringBuilder text, object value)
        {
            if (value == null || value is DBNull)
            {
                text.Append('?');
                return;
            }
            if (value is string || value is char)
            {
                text.Append('\'').Append(value.ToString().Replace("'", "''")).Append('\'');
                return;
            }
            if (value is bool)
            {
                text.Append((bool)value ? "True" : "False");
                return;
            }
            if (value is Enum)
            {
                text.Append('\'').Append(value.ToString().Replace("'", "''")).Append('\'');
                return;
            }
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                text.Append('#').Append(date.TimeOfDay == TimeSpan.Zero
                    ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                    : date.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture).TrimEnd('.')).Append('#');
                return;
            }
            if (value is Guid)
            {
                text.Append('{').Append(((Guid)value).ToString("D")).Append('}');
                return;
            }
            if (value is int || value is short || value is byte || value is sbyte || value is ushort)
            {
                text.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
                return;
            }
            if (value is long || value is uint || value is ulong)
            {
                text.Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append('L');
                return;
            }
            if (value is decimal)
            {
                text.Append(((decimal)value).ToString(CultureInfo.InvariantCulture)).Append('m');
                return;
            }
            if (value is float)
            {
                text.Append(((float)value).ToString("R", CultureInfo.InvariantCulture)).Append('f');
                return;
            }
            if (value is double)
            {
                string number = ((double)value).ToString("R", CultureInfo.InvariantCulture);
                if (number.IndexOfAny(new[] { '.', 'E', 'e', 'N', 'I' }) < 0) number += ".0";
                text.Append(number);
                return;
            }
            IFormattable formattable = value as IFormattable;
            string other = formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
            text.Append('\'').Append(other.Replace("'", "''")).Append('\'');
        }
    }

    /// <summary>Two operands joined by a comparison, Like, or an arithmetic/bitwise operator.</summary>
    [Serializable]
    public partial class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator() { }

        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : this(new OperandProperty(propertyName), value as CriteriaOperator ?? new OperandValue(value), type) { }

        public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }

        public CriteriaOperator LeftOperand { get; set; }

        public CriteriaOperator RightOperand { get; set; }

        public BinaryOperatorType OperatorType { get; set; }

        internal static string Symbol(BinaryOperatorType type)
        {
            switch (type)
            {
                case BinaryOperatorType.Equal: return "=";
                case BinaryOperatorType.NotEqual: return "<>";
                case BinaryOperatorType.Greater: return ">";
                case BinaryOperatorType.Less: return "<";
                case BinaryOperatorType.LessOrEqual: return "<=";
                case BinaryOperatorType.GreaterOrEqual: return ">=";
                case BinaryOperatorType.Like: return "Like";
                case BinaryOperatorType.BitwiseAnd: return "&";
                case BinaryOperatorType.BitwiseOr: return "|";
                case BinaryOperatorType.BitwiseXor: return "^";
                case BinaryOperatorType.Divide: return "/";
                case BinaryOperatorType.Modulo: return "%";
                case BinaryOperatorType.Multiply: return "*";
                case BinaryOperatorType.Plus: return "+";
                default: return "-";
            }
        }

        protected internal override int Precedence
        {
            get
            {
                switch (OperatorType)
                {
                    case BinaryOperatorType.Multiply:
                    case BinaryOperatorType.Divide:
                    case BinaryOperatorType.Modulo: return 60;
                    case BinaryOperatorType.Plus:
                    case BinaryOperatorType.Minus: return 50;
                    case BinaryOperatorType.BitwiseAnd:
                    case BinaryOperatorType.BitwiseOr:
                    case BinaryOperatorType.BitwiseXor: return 40;
                    default: return 30;
                }
            }
        }

        protected internal override void Write(StringBuilder text)
        {
            WriteOperand(text, LeftOperand, Precedence);
            text.Append(' ').Append(Symbol(OperatorType)).Append(' ');
            WriteOperand(text, RightOperand, Precedence + 1);
        }
    }

    /// <summary>Operands joined by And or Or.</summary>
    [Serializable]
    public partial class GroupOperator : CriteriaOperator
    {
        public GroupOperator() : this(GroupOperatorType.And) { }

        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }

        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            Operands = new List<CriteriaOperator>();
            if (operands != null) Operands.AddRange(operands.Where(o => !ReferenceEquals(o, null)));
        }

        public GroupOperatorType OperatorType { get; set; }

        public List<CriteriaOperator> Operands { get; private set; }

        /// <summary>Joins the non-null operands: null when none, the operand itself when only one.</summary>
        public static CriteriaOperator Combine(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            if (operands == null) return null;
            List<CriteriaOperator> list = new List<CriteriaOperator>();
            foreach (CriteriaOperator operand in operands)
            {
                if (ReferenceEquals(operand, null)) continue;
                GroupOperator group = operand as GroupOperator;
                if (group != null && group.OperatorType == type) list.AddRange(group.Operands);
                else list.Add(operand);
            }
            if (list.Count == 0) return null;
            if (list.Count == 1) return list[0];
            return new GroupOperator(type, list);
        }

        public static CriteriaOperator Combine(GroupOperatorType type, CriteriaOperator left, CriteriaOperator right)
        {
            return Combine(type, new[] { left, right });
        }

        protected internal override int Precedence { get { return OperatorType == GroupOperatorType.And ? 10 : 5; } }

        protected internal override void Write(StringBuilder text)
        {
            string separator = OperatorType == GroupOperatorType.And ? " And " : " Or ";
            for (int i = 0; i < Operands.Count; i++)
            {
                if (i > 0) text.Append(separator);
                WriteOperand(text, Operands[i], Precedence + 1);
            }
        }
    }

    /// <summary>Not, Is Null, unary minus/plus or bitwise not of an operand.</summary>
    [Serializable]
    public partial class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator() { }

        public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand)
        {
            OperatorType = operatorType;
            Operand = operand;
        }

        public UnaryOperatorType OperatorType { get; set; }

        public CriteriaOperator Operand { get; set; }

        protected internal override int Precedence
        {
            get { return OperatorType == UnaryOperatorType.Not ? 20 : OperatorType == UnaryOperatorType.IsNull ? 30 : 70; }
        }

        protected internal override void Write(StringBuilder text)
        {
            switch (OperatorType)
            {
                case UnaryOperatorType.Not:
                    text.Append("Not ");
                    WriteOperand(text, Operand, Precedence);
                    break;
                case UnaryOperatorType.IsNull:
                    WriteOperand(text, Operand, Precedence + 1);
                    text.Append(" Is Null");
                    break;
                case UnaryOperatorType.Minus:
                    text.Append('-');
                    WriteOperand(text, Operand, Precedence);
                    break;
                case UnaryOperatorType.Plus:
                    text.Append('+');
                    WriteOperand(text, Operand, Precedence);
                    break;
                default:
                    text.Append('~');
                    WriteOperand(text, Operand, Precedence);
                    break;
            }
        }
    }

    /// <summary>A function call such as Contains(Upper([Name]), 'X').</summary>
    [Serializable]
    public partial class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator() { Operands = new List<CriteriaOperator>(); }

        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }

        public FunctionOperator(FunctionOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            Operands = new List<CriteriaOperator>(operands ?? Enumerable.Empty<CriteriaOperator>());
        }

        /// <summary>A custom function: the first operand is the function name.</summary>
        public FunctionOperator(string customFunctionName, params CriteriaOperator[] operands)
        {
            OperatorType = FunctionOperatorType.Custom;
            Operands = new List<CriteriaOperator> { new OperandValue(customFunctionName) };
            Operands.AddRange(operands);
        }

        public FunctionOperatorType OperatorType { get; set; }

        public List<CriteriaOperator> Operands { get; private set; }

        protected internal override void Write(StringBuilder text)
        {
            int first = 0;
            if (OperatorType == FunctionOperatorType.Custom || OperatorType == FunctionOperatorType.CustomNonDeterministic)
            {
                OperandValue name = Operands.Count > 0 ? Operands[0] as OperandValue : null;
                text.Append(name == null ? "Custom" : Convert.ToString(name.Value, CultureInfo.InvariantCulture));
                first = 1;
            }
            else text.Append(OperatorType);
            text.Append('(');
            for (int i = first; i < Operands.Count; i++)
            {
                if (i > first) text.Append(", ");
                WriteOperand(text, Operands[i], 0);
            }
            text.Append(')');
        }
    }

    /// <summary>[Property] In (v1, v2, …).</summary>
    [Serializable]
    public partial class InOperator : CriteriaOperator
    {
        public InOperator() { Operands = new List<CriteriaOperator>(); }

        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands)
        {
            LeftOperand = leftOperand;
            Operands = new List<CriteriaOperator>(operands ?? Enumerable.Empty<CriteriaOperator>());
        }

        public CriteriaOperator LeftOperand { get; set; }

        public List<CriteriaOperator> Operands { get; private set; }

        protected internal override int Precedence { get { return 30; } }

        protected internal override void Write(StringBuilder text)
        {
            WriteOperand(text, LeftOperand, Precedence + 1);
            text.Append(" In (");
            for (int i = 0; i < Operands.Count; i++)
            {
                if (i > 0) text.Append(", ");
                WriteOperand(text, Operands[i], 0);
            }
            text.Append(')');
        }
    }

    /// <summary>[Property] Between(low, high).</summary>
    [Serializable]
    public partial class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator() { }

        public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression)
        {
            TestExpression = testExpression;
            BeginExpression = beginExpression;
            EndExpression = endExpression;
        }

        public CriteriaOperator TestExpression { get; set; }

        public CriteriaOperator BeginExpression { get; set; }

        public CriteriaOperator EndExpression { get; set; }

        protected internal override int Precedence { get { return 30; } }

        protected internal override void Write(StringBuilder text)
        {
            WriteOperand(text, TestExpression, Precedence + 1);
            text.Append(" Between(");
            WriteOperand(text, BeginExpression, 0);
            text.Append(", ");
            WriteOperand(text, EndExpression, 0);
            text.Append(')');
        }
    }

    /// <summary>Reads criteria text into the object model.</summary>
    internal sealed class CriteriaParser
    {
        enum TokenKind { End, Property, Identifier, String, Number, Date, Guid, Parameter, Symbol }

        struct Token
        {
            public TokenKind Kind;
            public string Text;
            public object Value;
            public int Position;
        }

        readonly string text;
        readonly object[] parameters;
        readonly List<OperandValue> collected;
        readonly List<Token> tokens = new List<Token>();
        int index;
        int parameterIndex;

        public CriteriaParser(string text, object[] parameters) : this(text, parameters, null) { }

        public CriteriaParser(string text, object[] parameters, List<OperandValue> collected)
        {
            this.text = text;
            this.parameters = parameters ?? new object[0];
            this.collected = collected;
            Tokenize();
        }

        public CriteriaOperator ParseAll()
        {
            CriteriaOperator result = ParseOr();
            if (Current.Kind != TokenKind.End) throw new CriteriaParserException("Unexpected '" + Current.Text + "'", Current.Position);
            return result;
        }

        Token Current { get { return tokens[index]; } }

        bool IsSymbol(string symbol) { return Current.Kind == TokenKind.Symbol && Current.Text == symbol; }

        bool IsKeyword(string keyword)
        {
            return Current.Kind == TokenKind.Identifier && string.Equals(Current.Text, keyword, StringComparison.OrdinalIgnoreCase);
        }

        bool IsKeywordAt(int offset, string keyword)
        {
            int i = index + offset;
            return i < tokens.Count && tokens[i].Kind == TokenKind.Identifier && string.Equals(tokens[i].Text, keyword, StringComparison.OrdinalIgnoreCase);
        }

        void Expect(string symbol)
        {
            if (!IsSymbol(symbol)) throw new CriteriaParserException("'" + symbol + "' expected", Current.Position);
            index++;
        }

        CriteriaOperator ParseOr()
        {
            CriteriaOperator left = ParseAnd();
            while (IsKeyword("Or") || IsSymbol("||"))
            {
                index++;
                left = GroupOperator.Combine(GroupOperatorType.Or, left, ParseAnd());
            }
            return left;
        }

        CriteriaOperator ParseAnd()
        {
            CriteriaOperator left = ParseNot();
            while (IsKeyword("And") || IsSymbol("&&"))
            {
                index++;
                left = GroupOperator.Combine(GroupOperatorType.And, left, ParseNot());
            }
            return left;
        }

        CriteriaOperator ParseNot()
        {
            if (IsKeyword("Not") || IsSymbol("!"))
            {
                index++;
                return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            }
            return ParseComparison();
        }

        CriteriaOperator ParseComparison()
        {
            CriteriaOperator left = ParseBitwise();
            while (true)
            {
                if (Current.Kind == TokenKind.Symbol)
                {
                    BinaryOperatorType? type = null;
                    switch (Current.Text)
                    {
                        case "=":
                        case "==": type = BinaryOperatorType.Equal; break;
                        case "<>":
                        case "!=": type = BinaryOperatorType.NotEqual; break;
                        case ">": type = BinaryOperatorType.Greater; break;
                        case "<": type = BinaryOperatorType.Less; break;
                        case ">=": type = BinaryOperatorType.GreaterOrEqual; break;
                        case "<=": type = BinaryOperatorType.LessOrEqual; break;
                    }
                    if (type == null) return left;
                    index++;
                    left = new BinaryOperator(left, ParseBitwise(), type.Value);
                    continue;
                }
                if (IsKeyword("Like"))
                {
                    index++;
                    left = new BinaryOperator(left, ParseBitwise(), BinaryOperatorType.Like);
                    continue;
                }
                if (IsKeyword("Not") && IsKeywordAt(1, "Like"))
                {
                    index += 2;
                    left = new UnaryOperator(UnaryOperatorType.Not, new BinaryOperator(left, ParseBitwise(), BinaryOperatorType.Like));
                    continue;
                }
                if (IsKeyword("In") || (IsKeyword("Not") && IsKeywordAt(1, "In")))
                {
                    bool negate = IsKeyword("Not");
                    index += negate ? 2 : 1;
                    Expect("(");
                    List<CriteriaOperator> operands = new List<CriteriaOperator>();
                    if (!IsSymbol(")"))
                    {
                        operands.Add(ParseOr());
                        while (IsSymbol(","))
                        {
                            index++;
                            operands.Add(ParseOr());
                        }
                    }
                    Expect(")");
                    CriteriaOperator inOperator = new InOperator(left, operands);
                    left = negate ? new UnaryOperator(UnaryOperatorType.Not, inOperator) : inOperator;
                    continue;
                }
                if (IsKeyword("Between"))
                {
                    index++;
                    Expect("(");
                    CriteriaOperator begin = ParseOr();
                    Expect(",");
                    CriteriaOperator end = ParseOr();
                    Expect(")");
                    left = new BetweenOperator(left, begin, end);
                    continue;
                }
                if (IsKeyword("Is"))
                {
                    index++;
                    bool negate = false;
                    if (IsKeyword("Not"))
                    {
                        negate = true;
                        index++;
                    }
                    if (!IsKeyword("Null")) throw new CriteriaParserException("'Null' expected", Current.Position);
                    index++;
                    CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                    left = negate ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
                    continue;
                }
                return left;
            }
        }

        CriteriaOperator ParseBitwise()
        {
            CriteriaOperator left = ParseAdditive();
            while (IsSymbol("&") || IsSymbol("|") || IsSymbol("^"))
            {
                string symbol = Current.Text;
                index++;
                BinaryOperatorType type = symbol == "&" ? BinaryOperatorType.BitwiseAnd : symbol == "|" ? BinaryOperatorType.BitwiseOr : BinaryOperatorType.BitwiseXor;
                left = new BinaryOperator(left, ParseAdditive(), type);
            }
            return left;
        }

        CriteriaOperator ParseAdditive()
        {
            CriteriaOperator left = ParseMultiplicative();
            while (IsSymbol("+") || IsSymbol("-"))
            {
                BinaryOperatorType type = Current.Text == "+" ? BinaryOperatorType.Plus : BinaryOperatorType.Minus;
                index++;
                left = new BinaryOperator(left, ParseMultiplicative(), type);
            }
            return left;
        }

        CriteriaOperator ParseMultiplicative()
        {
            CriteriaOperator left = ParseUnary();
            while (IsSymbol("*") || IsSymbol("/") || IsSymbol("%"))
            {
                BinaryOperatorType type = Current.Text == "*" ? BinaryOperatorType.Multiply : Current.Text == "/" ? BinaryOperatorType.Divide : BinaryOperatorType.Modulo;
                index++;
                left = new BinaryOperator(left, ParseUnary(), type);
            }
            return left;
        }

        CriteriaOperator ParseUnary()
        {
            if (IsSymbol("-"))
            {
                index++;
                CriteriaOperator operand = ParseUnary();
                OperandValue value = operand as OperandValue;
                if (value != null && value.Value != null && IsNumber(value.Value)) return new OperandValue(Negate(value.Value));
                return new UnaryOperator(UnaryOperatorType.Minus, operand);
            }
            if (IsSymbol("+"))
            {
                index++;
                return new UnaryOperator(UnaryOperatorType.Plus, ParseUnary());
            }
            if (IsSymbol("~"))
            {
                index++;
                return new UnaryOperator(UnaryOperatorType.BitwiseNot, ParseUnary());
            }
            return ParsePrimary();
        }

        static bool IsNumber(object value)
        {
            return value is int || value is long || value is decimal || value is double || value is float || value is short;
        }

        static object Negate(object value)
        {
            if (value is int) return -(int)value;
            if (value is long) return -(long)value;
            if (value is decimal) return -(decimal)value;
            if (value is double) return -(double)value;
            if (value is float) return -(float)value;
            return -(short)value;
        }

        CriteriaOperator ParsePrimary()
        {
            Token token = Current;
            switch (token.Kind)
            {
                // There are no aggregate or join operands in this stub, so collection syntax such
                // as [Orders][[Total] > 5].Count() raises a CriteriaParserException here, whereas
                // the library parses it into an aggregate operand.
                case TokenKind.Property:
                    index++;
                    return new OperandProperty(token.Text);
                case TokenKind.String:
                case TokenKind.Number:
                case TokenKind.Date:
                case TokenKind.Guid:
                    index++;
                    return new OperandValue(token.Value);
                case TokenKind.Parameter:
                    index++;
                    OperandValue parameter = new OperandValue(parameterIndex < parameters.Length ? parameters[parameterIndex] : null);
                    parameterIndex++;
                    if (collected != null) collected.Add(parameter);
                    return parameter;
                case TokenKind.Symbol:
                    if (token.Text == "(")
                    {
                        index++;
                        CriteriaOperator inner = ParseOr();
                        Expect(")");
                        return inner;
                    }
                    break;
                case TokenKind.Identifier:
                    index++;
                    if (string.Equals(token.Text, "True", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
                    if (string.Equals(token.Text, "False", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
                    if (string.Equals(token.Text, "Null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
                    if (IsSymbol("(")) return ParseFunction(token);
                    return new OperandProperty(token.Text);
            }
            throw new CriteriaParserException(token.Kind == TokenKind.End ? "Unexpected end of criteria" : "Unexpected '" + token.Text + "'", token.Position);
        }

        CriteriaOperator ParseFunction(Token name)
        {
            Expect("(");
            List<CriteriaOperator> operands = new List<CriteriaOperator>();
            if (!IsSymbol(")"))
            {
                operands.Add(ParseOr());
                while (IsSymbol(","))
                {
                    index++;
                    operands.Add(ParseOr());
                }
            }
            Expect(")");
            FunctionOperatorType type;
            // A known library function missing from this stub's enum, for example Log10([x]),
            // falls through to a Custom FunctionOperator named "Log10" here, unlike the library,
            // which gives it its own function type.
            if (Enum.TryParse(name.Text, true, out type) && type != FunctionOperatorType.Custom && type != FunctionOperatorType.CustomNonDeterministic && type != FunctionOperatorType.None)
                return new FunctionOperator(type, operands);
            return new FunctionOperator(name.Text, operands.ToArray());
        }

        void Tokenize()
        {
            int i = 0;
            while (true)
            {
                while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                if (i >= text.Length)
                {
                    tokens.Add(new Token { Kind = TokenKind.End, Text = string.Empty, Position = i });
                    return;
                }
                int start = i;
                char c = text[i];
                if (c == '[')
                {
                    StringBuilder name = new StringBuilder();
                    i++;
                    while (i < text.Length && text[i] != ']')
                    {
                        if (text[i] == '\\' && i + 1 < text.Length) i++;
                        name.Append(text[i]);
                        i++;
                    }
                    if (i >= text.Length) throw new CriteriaParserException("']' expected", start);
                    i++;
                    tokens.Add(new Token { Kind = TokenKind.Property, Text = name.ToString(), Position = start });
                    continue;
                }
                if (c == '\'')
                {
                    StringBuilder value = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= text.Length) throw new CriteriaParserException("Unterminated string", start);
                        if (text[i] == '\'')
                        {
                            if (i + 1 < text.Length && text[i + 1] == '\'')
                            {
                                value.Append('\'');
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        value.Append(text[i]);
                        i++;
                    }
                    object stringValue = value.ToString();
                    if (i < text.Length && text[i] == 'c' && value.Length == 1 && (i + 1 >= text.Length || !char.IsLetterOrDigit(text[i + 1])))
                    {
                        stringValue = value[0];
                        i++;
                    }
                    tokens.Add(new Token { Kind = TokenKind.String, Text = value.ToString(), Value = stringValue, Position = start });
                    continue;
                }
                if (c == '#')
                {
                    int end = text.IndexOf('#', i + 1);
                    if (end < 0) throw new CriteriaParserException("Unterminated date", start);
                    string dateText = text.Substring(i + 1, end - i - 1);
                    i = end + 1;
                    tokens.Add(new Token { Kind = TokenKind.Date, Text = dateText, Value = ParseDate(dateText, start), Position = start });
                    continue;
                }
                if (c == '{')
                {
                    int end = text.IndexOf('}', i + 1);
                    if (end < 0) throw new CriteriaParserException("Unterminated guid", start);
                    string guidText = text.Substring(i + 1, end - i - 1);
                    i = end + 1;
                    Guid guid;
                    if (!Guid.TryParse(guidText, out guid)) throw new CriteriaParserException("Invalid guid", start);
                    tokens.Add(new Token { Kind = TokenKind.Guid, Text = guidText, Value = guid, Position = start });
                    continue;
                }
                // Only the bare positional '?' is read: in "?Name" the name becomes a separate
                // identifier token, so ParseAll throws "Unexpected 'Name'", while the library
                // reads ?Name as a named parameter operand.
                if (c == '?')
                {
                    i++;
                    tokens.Add(new Token { Kind = TokenKind.Parameter, Text = "?", Position = start });
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < text.Length && char.IsDigit(text[i + 1])))
                {
                    while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.')) i++;
                    if (i < text.Length && (text[i] == 'e' || text[i] == 'E') && i + 1 < text.Length
                        && (char.IsDigit(text[i + 1]) || ((text[i + 1] == '-' || text[i + 1] == '+') && i + 2 < text.Length && char.IsDigit(text[i + 2]))))
                    {
                        i += 2;
                        while (i < text.Length && char.IsDigit(text[i])) i++;
                    }
                    string number = text.Substring(start, i - start);
                    char suffix = i < text.Length ? char.ToLowerInvariant(text[i]) : '\0';
                    object value;
                    bool hasSuffix = suffix == 'm' || suffix == 'f' || suffix == 'l' || suffix == 'd' || suffix == 'i' || suffix == 's' || suffix == 'b';
                    if (hasSuffix && i + 1 < text.Length && char.IsLetterOrDigit(text[i + 1])) hasSuffix = false;
                    if (hasSuffix) i++;
                    value = ParseNumber(number, hasSuffix ? suffix : '\0', start);
                    tokens.Add(new Token { Kind = TokenKind.Number, Text = number, Value = value, Position = start });
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '^')
                {
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.' || text[i] == '^')) i++;
                    tokens.Add(new Token { Kind = TokenKind.Identifier, Text = text.Substring(start, i - start), Position = start });
                    continue;
                }
                string two = i + 1 < text.Length ? text.Substring(i, 2) : null;
                if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "==" || two == "&&" || two == "||")
                {
                    i += 2;
                    tokens.Add(new Token { Kind = TokenKind.Symbol, Text = two, Position = start });
                    continue;
                }
                if ("()=<>!,+-*/%&|^~".IndexOf(c) >= 0)
                {
                    i++;
                    tokens.Add(new Token { Kind = TokenKind.Symbol, Text = c.ToString(), Position = start });
                    continue;
                }
                throw new CriteriaParserException("Unexpected character '" + c + "'", start);
            }
        }

        static object ParseNumber(string number, char suffix, int position)
        {
            CultureInfo invariant = CultureInfo.InvariantCulture;
            try
            {
                switch (suffix)
                {
                    case 'm': return decimal.Parse(number, NumberStyles.Float, invariant);
                    case 'f': return float.Parse(number, NumberStyles.Float, invariant);
                    case 'd': return double.Parse(number, NumberStyles.Float, invariant);
                    case 'l': return long.Parse(number, NumberStyles.Integer, invariant);
                    case 's': return short.Parse(number, NumberStyles.Integer, invariant);
                    case 'b': return byte.Parse(number, NumberStyles.Integer, invariant);
                    case 'i': return int.Parse(number, NumberStyles.Integer, invariant);
                }
                if (number.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0) return double.Parse(number, NumberStyles.Float, invariant);
                int intValue;
                if (int.TryParse(number, NumberStyles.Integer, invariant, out intValue)) return intValue;
                long longValue;
                if (long.TryParse(number, NumberStyles.Integer, invariant, out longValue)) return longValue;
                return decimal.Parse(number, NumberStyles.Float, invariant);
            }
            catch (FormatException)
            {
                throw new CriteriaParserException("Invalid number '" + number + "'", position);
            }
            catch (OverflowException)
            {
                throw new CriteriaParserException("Number out of range '" + number + "'", position);
            }
        }

        static readonly string[] DateFormats =
        {
            "yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss",
            "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "MM/dd/yyyy", "MM/dd/yyyy HH:mm:ss"
        };

        static DateTime ParseDate(string value, int position)
        {
            DateTime date;
            if (DateTime.TryParseExact(value.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
            if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
            throw new CriteriaParserException("Invalid date '" + value + "'", position);
        }
    }
}
