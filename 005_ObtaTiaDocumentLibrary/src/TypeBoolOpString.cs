/*
 * String variant of the operator value: its condition text encodes the value for SQL and doubles
 * single quotes in the parameter before formatting.
 */
using System;

namespace ObtaTia.DocumentLibrary
{
    // typeBoolOp=TypeBoolOp<string>
    public class TypeBoolOpString : TypeBoolOp<string>
    {
        /// <summary>
        /// The implicit base constructor sets Operator and Unit to 0; Unit is not copied and stays
        /// 0.
        /// </summary>
        public TypeBoolOpString(TypeBoolOp<string> typeBoolOpString)
        {
            Value = typeBoolOpString.Value;
            Operator = typeBoolOpString.Operator;
            Enabled = typeBoolOpString.Enabled;
        }

        public new string AddCondition(string template)
        {
            return AddCondition(template, "");
        }

        /// <summary>
        /// The new modifier hides the base methods, so calls made through a
        /// TypeBoolOp&lt;string&gt; reference run the base version.
        /// </summary>
        public new string AddCondition(string template, string param)
        {
            if (Enabled)
            {
                EncodeStringTemplate(ref template, "{1}");
                // O'Brien becomes O''Brien; an empty or null param passes null, which
                // string.Format renders as empty text.
                return string.Format(_Convert.NeutralProvider, template, TextOperator,
                                     DatabaseHelper.SqlGenerator.EncodeString(InternalValue, DatabaseHelper.SqlGenerator.DbImplementation.Other), 
                                     !String.IsNullOrEmpty(param) ? 
                                     // Jeżeli tekst przekazywany jako parametr zawiera znaki specjalne to trzeba je zakodować
                                     param.Replace("'", "''") : 
                                     null);
            }
            else
                return string.Empty;            
        }
    }
}
