/*
 * Adds a comparison operator index and a unit index to an enableable typed value and turns them
 * into text. Operator picks a symbol from TextOperators. ReadOperator and WriteOperator store both
 * numbers under a named XML node. AddCondition fills a caller's template, and
 * AddConditionDescription fills an RTF template. Whenever Enabled is false, every formatter
 * returns an empty string.
 */
using System.Xml;

namespace ObtaTia.DocumentLibrary
{
    public class TypeBoolOp<T> : TypeBool<T>, ITypeBoolOp
    {
        private int _TypeBoolOp_Operator;
        #region public properties
        public int Operator
        {
            get { return _TypeBoolOp_Operator; }
            set { _TypeBoolOp_Operator = value; }
        }

        public int Unit;

        public string TextUnit;
        #endregion

        #region TextOperator
        public string TextOperator
        {
            // Operator must be 0 to 5, so 0 gives "=" and 4 gives "<="; any other value throws
            // IndexOutOfRangeException.
            get { return TextOperators[Operator]; }
        }

        public static string[] TextOperators = { "=", "<>", "<", ">", "<=", ">=" };
        #endregion


        #region public methods
        public TypeBoolOp()
            : base()
        {
            Operator = 0;
            Unit = 0;
        }
        public TypeBoolOp(TypeBool<T> valueBool)
            : base((ITypeBool)valueBool)
        {
            Operator = 0;
            Unit = 0;
        }

        public TypeBoolOp(ITypeBoolOp otherTypeBool)
            : base((ITypeBool)otherTypeBool)
        {
            Operator = otherTypeBool.Operator;
            Unit = otherTypeBool.Unit;
        }

        public void ReadOperator(XmlSection section, string valueName, int defaultValue)
        {
            Operator = section.ReadInt(valueName + "/Operator", defaultValue);
            // When no value is stored, Unit falls back to -1 rather than to defaultValue; indexing
            // a units array with -1 throws.
            Unit = section.ReadInt(valueName + "/Unit", -1);
        }

        public void WriteOperator(XmlSection section, string valueName)
        {
            // Uses the paths valueName/Operator and valueName/Unit, the same ones ReadOperator
            // reads, so the values round-trip.
            XmlNode subSection = section.GetCreateNode(valueName);
            XmlDataHelper.WriteInt(subSection, "Operator", Operator);
            XmlDataHelper.WriteInt(subSection, "Unit", Unit);
        }

        public string AddCondition(string template)
        {
            return AddCondition(template, "");
        }

        public string AddCondition(string template, string param)
        {
            // Slots: {0} is the operator symbol, {1} is Value and {2} is param; "Size {0} {1}"
            // with Operator 3 and Value 10 gives "Size > 10".
            if (Enabled)
                return string.Format(_Convert.NeutralProvider, template, TextOperator, Value, param);
            else
                return "";
        }

        public string AddCondition(string template, string param, string value)
        {
            // Uses the same slots, but the caller's value string replaces Value in {1}.
            if (Enabled)
                return string.Format(_Convert.NeutralProvider, template, TextOperator, value, param);
            else
                return "";
        }

        public string AddConditionDescription(string valueName)
        {
            return AddConditionDescription(valueName, string.Empty);
        }

        public string AddConditionDescription(string valueName, string unit)
        {
            // The default RTF paragraph shows the name {2} in bold, then the operator {0}, then
            // the value {1} and unit {3} in italics.
            return AddConditionDescription(@"\pard\li57\sl276\slmult1\cf2\b\f0\fs18 {2}  \b0{0}\i {1} {3} \i0\par\pard", valueName, unit);
        }

        public string AddConditionDescription(string template, string valueName, string unit)
        {
            return AddConditionDescription(template, valueName, string.Empty, unit);
        }

        public string AddConditionDescription(string template, string valueName, string valueText, string unit)
        {
            // No format provider is passed, so the current culture applies; an empty valueText
            // falls back to Value.ToString(), which throws if Value is null.
            if (Enabled)
                return string.Format(template, TextOperator, string.IsNullOrEmpty(valueText) ? Value.ToString() : valueText, valueName, unit);
            else
                return string.Empty;
        }

        public string AddConditionDescription(string valueName, string[] units)
        {
            return AddConditionDescription(@"\pard\li57\sl276\slmult1\cf2\b\f0\fs18 {2}  \b0{0}\i {1} {3} \i0\par\pard", valueName, units);
        }

        public string AddConditionDescription(string template, string valueName, string[] units)
        {
            // With units {"KB","MB"} and Unit 1, slot {3} gets "MB".
            if (Enabled)
                return string.Format(template, TextOperator, Value, valueName, units[Unit]);
            else
                return string.Empty;
        }
        #endregion

        #region ITypeBoolOp members
        /// <summary>
        /// Routes the interface to the public Operator and the Unit field, since a field cannot
        /// itself implement an interface property.
        /// </summary>
        int ITypeBoolOp.Operator
        {
            get { return Operator; }
            set { Operator = value; }
        }
        int ITypeBoolOp.Unit
        {
            get { return Unit; }
            set { Unit = value; }
        }
        #endregion
    }
}
