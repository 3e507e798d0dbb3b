/*
 * Pairs a value with an on/off flag so that it can be turned into an optional SQL filter fragment
 * or an RTF description line, and so that the flag can be stored in XML. When Enabled is false,
 * the condition and description methods return an empty string, so callers can append every result
 * without checking the flag. InternalValue feeds the SQL text and DisplayValue feeds the
 * descriptions. TypeBoolInternalValue overrides both to split a "key:text" value. TypeBoolString
 * hides the condition methods so that string values pass through SqlGenerator.EncodeString.
 */
using System;
using System.Xml;
using ObtaTia.DocumentLibrary.DatabaseHelper;

namespace ObtaTia.DocumentLibrary
{
	#region TypeBool	
	public class TypeBool<T> : ITypeBool
	{
		private bool _Enabled;
		/// <summary>
		/// The explicit interface members forward to the public properties, so both access paths
		/// share _Enabled and _Value.
		/// </summary>
		bool ITypeBool.Enabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		public bool Enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}

		private T _Value;
		object ITypeBool.Value
		{
			get { return Value; }
			// An object that is not a T throws InvalidCastException here; a boxed int is not
			// unboxed into a double, for example.
			set { Value = (T)value; }
		}

		public T Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		/// <summary>
		/// Virtual so that a subclass can give SQL conditions a different value from the one shown
		/// in descriptions; see TypeBoolInternalValue.
		/// </summary>
		public virtual T InternalValue
		{
			get { return Value; }
		}

		public virtual T DisplayValue
		{
			get { return Value; }
		}

        /// <summary>
        /// For example, a disabled instance holding 5 returns 0 from GetValue(0); once enabled, it
        /// returns 5.
        /// </summary>
        public T GetValue(T disabledtValue)
        {
            if (!Enabled)
            {
                return disabledtValue;
            }
            return Value;
        }

		/// <summary>
		/// New instances start disabled, with Value left at default(T).
		/// </summary>
		public TypeBool()
		{
			Enabled = false;
		}

		public TypeBool(ITypeBool otherTypeBool)
		{
			Enabled = otherTypeBool.Enabled;
			// Copies the flag and casts the other value to T, so the source must hold a T.
			Value = (T)otherTypeBool.Value;
		}

		public void ReadEnabled(XmlSection section, string valueName, bool defaultValue)
		{
			// Reads the child path "valueName/Enabled", which is the element that both
			// WriteEnabled overloads write to.
			Enabled = section.ReadBool(valueName + "/Enabled", defaultValue);
		}

		public void WriteEnabled(XmlSection section, string valueName)
		{
			XmlNode xmlValueNode = section.GetCreateNode(valueName);
			XmlDataHelper.WriteBool(xmlValueNode, "Enabled", Enabled);
		}

		/// <summary>
		/// Writes "Enabled" under a node the caller already has, so a value and its flag can share
		/// one fetched node.
		/// </summary>
		public void WriteEnabled(XmlNode xmlValueNode)
		{
			XmlDataHelper.WriteBool(xmlValueNode, "Enabled", Enabled);
		}

		public override string ToString()
		{
			return string.Format("{0} {1}", Enabled, Value);
		}

		#region AddCondition methods
		public string AddFieldCondition(string fieldName)
		{
			if (!Enabled) { return string.Empty; }
			else if (typeof(T) == typeof(string)) return String.Format("{0} = {1}", fieldName, SqlGenerator.EncodeString(InternalValue.ToString(), SqlGenerator.DbImplementation.Other));

			// For non-string values, the value is formatted with NeutralProvider: field Age
			// holding 42 gives "Age = 42".
			return String.Format(_Convert.NeutralProvider, "{0} = {1}", fieldName, InternalValue);
		}

		public string AddCondition(string template)
		{
			return AddCondition(template, "");
		}

		public string AddCondition(string template, string param)
		{
			// In the template, {0} receives InternalValue and {1} receives param: "Qty > {0}"
			// holding 5 gives "Qty > 5".
			if (Enabled) return String.Format(_Convert.NeutralProvider, template, InternalValue, param);

			return string.Empty;
		}
		#endregion

		#region AddConditonDescription methods
		public string AddConditionDescription(string valueName)
		{
			return AddConditionDescription(valueName, string.Empty);
		}

		public string AddConditionDescription(string valueName, string value)
		{
			// The default template is RTF: valueName in bold, then the italic DisplayValue or the
			// supplied value.
			return AddConditionDescription("\\pard\\li57\\sl276\\slmult1\\cf2\\b\\f0\\fs18 {2}  \\b0{0}\\i {1} {3} \\i0\\par\\pard", valueName, value);
		}

		public string AddConditionDescription(string template, string valueName, string value)
		{
			// Backslashes are doubled so they print literally in RTF. Slot {0} is always empty,
			// and DisplayValue fills {1} only when no value text is given.
			if (Enabled) return string.Format(template,
												string.Empty,
												(value == string.Empty) ? DisplayValue.ToString().Replace("\\", "\\\\") : string.Empty,
												valueName.Replace("\\", "\\\\"),
												value.Replace("\\", "\\\\"));

			return string.Empty;
		}

		/// <summary>
		/// Encodes each single-quoted part of the template that holds {0}
		/// </summary>
		/// <param name="template">Original template to be formatted</param>
		protected void EncodeStringTemplate(ref string template)
		{
			EncodeStringTemplate(ref template, "{0}");
		}

		/// <summary>
		/// Walks the single-quoted spans of the template. A copy with quotes turned into "|" keeps
		/// the span positions in step with the template. A span holding arg is formatted with
		/// InternalValue, its quotes are removed, and it is replaced by the EncodeString result.
		/// For example, 'x{0}%' with value ab becomes the encoding of "xab%". A span that does not
		/// hold arg is blanked in the copy and skipped.
		/// </summary>
		protected void EncodeStringTemplate(ref string template, string arg)
		{
			int pos = -1;
			string tstr = template.Replace("'", "|");
			string str = string.Empty;
			bool recog = false;

			//search through quotation marks, encode each desired string and reformat
			while (tstr.IndexOf("|") >= 0)
			{
				pos = tstr.IndexOf("|");
				// pos2 is the index just past the closing quote, so the substrings include both
				// quotes.
				int pos2 = tstr.IndexOf("|", pos + 1) + 1;
				string tmTemplate = template.Substring(pos, pos2 - pos);
				string tmString = tstr.Substring(pos, pos2 - pos);
				
				if (tmTemplate.Contains("{0}") && arg.Equals("{0}"))
				{
					str = string.Format(tmTemplate.Replace("'", ""), InternalValue);
					recog = true;
				}
				
				if (tmTemplate.Contains("{1}") && arg.Equals("{1}"))
				{
					str = string.Format(tmTemplate.Replace("'", "").Replace("{1}", "{0}"), InternalValue);
					recog = true;
				}
				
				// A span without arg is overwritten with spaces of equal length in the copy only;
				// the next IndexOf then finds the following quote pair, and the template keeps
				// that span.
				if (!recog) { tstr = tstr.Remove(pos, pos2 - pos).Insert(pos, new string(' ', pos2 - pos)); continue; }

				// Both strings receive the same encoded text, with "|" turned into spaces in the
				// copy, so positions stay aligned and quotes in the encoded text are never read as
				// delimiters.
				tstr = tstr.Replace(tmString, string.Format("{0}", SqlGenerator.EncodeString(str, SqlGenerator.DbImplementation.Other).Replace("|", " ")));
				template = template.Replace(tmTemplate, String.Format(_Convert.NeutralProvider, "{0}", SqlGenerator.EncodeString(str, SqlGenerator.DbImplementation.Other)));
				recog = false;
			}
		}
		#endregion
	}
	#endregion

	#region TypeBoolString
	/// <summary>
	/// The methods are hidden with "new", not overridden, so a call through a
	/// TypeBool&lt;string&gt; reference reaches the unencoded base versions.
	/// </summary>
	public class TypeBoolString: TypeBool<string>
	{
		#region Constructor
		public TypeBoolString() : base() { }

		public TypeBoolString(TypeBool<string> typeBoolString)
		{
			Value = typeBoolString.Value;
			Enabled = typeBoolString.Enabled;
		}
		#endregion

		#region AddCondition methods
		public new string AddCondition(string template)
		{
			return AddCondition(template, "");
		}

		public new string AddCondition(string template, string param)
		{
			if (Enabled)
			{
				// Quoted spans holding {0} are encoded first. "Name LIKE '{0}%'" holding ab
				// becomes the encoding of "ab%", which leaves no placeholder, so the template is
				// returned as it is.
				EncodeStringTemplate(ref template);

				// Any placeholder still outside quotes receives the encoded InternalValue. In
				// param, single quotes are doubled, and an empty param becomes null.
				if (template.Contains("{0}") || template.Contains("{1}"))
					return String.Format(_Convert.NeutralProvider, template, SqlGenerator.EncodeString(InternalValue, SqlGenerator.DbImplementation.Other), !string.IsNullOrEmpty(param) ? param.Replace("'", "''") : null);

				return template;
			}

			return string.Empty;
		}
		#endregion

		#region AddFieldCondition methods
		public new string AddFieldCondition(string fieldName)
		{
			if (Enabled)
			{
				return String.Format("{0} = {1}", fieldName, SqlGenerator.EncodeString(InternalValue, SqlGenerator.DbImplementation.Other));
			}
			return string.Empty;
		}
		#endregion
	}
	#endregion

	#region TypeBoolInternalValue
	public class TypeBoolInternalValue: TypeBoolString
	{
		public TypeBoolInternalValue(TypeBool<string> value): base(value)
		{
			Value = value.Value;
			Enabled = value.Enabled;
		}


        /// <summary>
        /// A value with exactly one colon is split, so "7:Red" gives InternalValue "7" and
        /// DisplayValue "Red". "a:b:c" gives three parts, so the whole value is used for both.
        /// </summary>
        public override string InternalValue
		{
			get
			{
				string[] items = Value.Split(':');
				if (items.Length == 2)
				{
					return items[0];
				}

				return Value;
			}
		}

        public override string DisplayValue
		{
			get
			{
				string[] items = Value.Split(':');
				if (items.Length == 2)
				{
					return items[1];
				}

				return Value;
			}
		}
	}
	#endregion
}
