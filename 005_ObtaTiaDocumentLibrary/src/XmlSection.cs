/*
 * Wraps one XML node and forwards typed reads and writes to XmlDataHelper, using that node as the
 * root for every value path. The *Bool pairs store each flagged value as an element named
 * valueName. That element holds a value child, SelectedText (or SelectedItem for index values),
 * and an Enabled child. TypeBoolOp pairs reuse those methods and add an operator stored under the
 * same valueName, read with And as the default. The Ex readers copy their result into a string
 * subclass so that its conditions are SQL-encoded.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ObtaTia.DocumentLibrary
{
	public class XmlSection
	{
		/// <summary>
		/// All reads and writes resolve their paths relative to this node; it is set once by the
		/// constructor.
		/// </summary>
		private XmlNode _Node;
		public XmlNode Node
		{
			get { return _Node; }
		}

		public XmlSection(XmlNode node)
		{
			_Node = node;
		}

		public XmlNode GetCreateNode(string nodeName)
		{
			// Fetches the named child, creating it through XmlDataHelper when needed; the write
			// methods below use it to group a value with its flag.
			return XmlDataHelper.GetCreateNode(_Node, nodeName);
		}

		#region Read and Write Primitives
		public bool ReadBool(string valueName, bool defaultValue)
		{
			return XmlDataHelper.ReadBool(_Node, valueName, defaultValue);
		}

		public void WriteBool(string valueName, bool value)
		{
			XmlDataHelper.WriteBool(_Node, valueName, value);
		}

		public int ReadInt(string valueName, int defaultValue)
		{
			return XmlDataHelper.ReadInt(_Node, valueName, defaultValue);
		}

		public void WriteInt(string valueName, int value)
		{
			XmlDataHelper.WriteInt(_Node, valueName, value);
		}

		public long ReadLong(string valueName, long defaultValue)
		{
			return XmlDataHelper.ReadLong(_Node, valueName, defaultValue);
		}

		public void WriteLong(string valueName, long value)
		{
			XmlDataHelper.WriteLong(_Node, valueName, value);
		}

        public string ReadString(string valueName, string defaultValue)
		{
			return XmlDataHelper.ReadString(_Node, valueName, defaultValue);
		}

        /// <summary>
        /// Each element of the result is one piece of the stored text, split at separator.
        /// </summary>
        public string[] ReadStringList(string valueName, char separator)
        {
            return XmlDataHelper.ReadStringList(_Node, valueName, separator);
        }

		public void WriteString(string valueName, string value)
		{
			XmlDataHelper.WriteString(_Node, valueName, value);
		}

        public void WriteStringList(string valueName, IList<string> stringList)
        {
            XmlDataHelper.WriteStringList(_Node, valueName, stringList);
        }

        public void WriteStringList(string valueName, IList<string> stringList, char separator)
        {
            XmlDataHelper.WriteStringList(_Node, valueName, stringList, separator);
        }

        public void WriteObjectList(string valueName, IList<object> stringList)
        {
            XmlDataHelper.WriteObjectList(_Node, valueName, stringList);
        }

        public void WriteObjectList(string valueName, IList<object> stringList, char separator)
        {
            XmlDataHelper.WriteObjectList(_Node, valueName, stringList, separator);
        }

        public double ReadDouble(string valueName, double defaultValue)
		{
			return XmlDataHelper.ReadDouble(_Node, valueName, defaultValue);
		}

		public void WriteDouble(string valueName, double value)
		{
			XmlDataHelper.WriteDouble(_Node, valueName, value);
		}
		
		public DateTime ReadDateTime(string valueName, DateTime defaultValue)
		{
			return XmlDataHelper.ReadDateTime(_Node, valueName, defaultValue);
		}

		public void WriteDateTime(string valueName, DateTime value)
		{
			XmlDataHelper.WriteDateTime(_Node, valueName, value);
		} 
		#endregion

		/// <summary>
		/// Reads "valueName/SelectedText" and "valueName/Enabled"; for "Title", those are
		/// "Title/SelectedText" and "Title/Enabled". defaultValue applies to the text only, and the
		/// flag read defaults to false.
		/// </summary>
		public TypeBool<string> ReadStringBool(string valueName, string defaultValue)
		{
			TypeBool<string> typeBool = new TypeBool<string>();
			typeBool.Value = ReadString(valueName + "/SelectedText", defaultValue);
			typeBool.ReadEnabled(this, valueName, false);
			return typeBool;
		}

		public void WriteStringBool(string valueName, TypeBool<string> value)
		{
			// A null value writes nothing, so the section keeps whatever it already held.
			if (value == null) { return; }
			// One node receives both children, matching the paths that ReadStringBool reads.
			XmlNode node = GetCreateNode(valueName);
			XmlDataHelper.WriteString(node, "SelectedText", value.Value);
			value.WriteEnabled(node);
		}

		/// <summary>
		/// Copies the value and the flag into a TypeBoolString so that later AddCondition calls
		/// encode the string.
		/// </summary>
		public TypeBoolString ReadStringBoolEx(string valueName, string defaultValue)
		{
			return new TypeBoolString(ReadStringBool(valueName, defaultValue));
		}
		
		public TypeBool<double> ReadDoubleBool(string valueName, double defaultValue)
		{
			TypeBool<double> typeBool = new TypeBool<double>();
			typeBool.Value = ReadDouble(valueName + "/SelectedText", defaultValue);
			typeBool.ReadEnabled(this, valueName, false);
			return typeBool;
		}

		public void WriteDoubleBool(string valueName, TypeBool<double> value)
		{
			XmlNode xmlValueNode = GetCreateNode(valueName);
			XmlDataHelper.WriteDouble(xmlValueNode, "SelectedText", value.Value);
			value.WriteEnabled(xmlValueNode);
		}

		public TypeBool<int> ReadIntBool(string valueName, int defaultValue)
		{
			TypeBool<int> typeBool = new TypeBool<int>();
			typeBool.Value = ReadInt(valueName + "/SelectedText", defaultValue);
			typeBool.ReadEnabled(this, valueName, false);
			return typeBool;
		}

		public void WriteIntBool(string valueName, TypeBool<int> value)
		{
			XmlNode xmlValueNode = GetCreateNode(valueName);
			XmlDataHelper.WriteInt(xmlValueNode, "SelectedText", value.Value);
			value.WriteEnabled(xmlValueNode);
		}

		/// <summary>
		/// Uses SelectedItem rather than SelectedText, so ReadIntBool and ReadIndexBool do not read
		/// each other's stored value.
		/// </summary>
		public TypeBool<int> ReadIndexBool(string valueName, int defaultValue)
		{
			TypeBool<int> typeBool = new TypeBool<int>();
			typeBool.Value = ReadInt(valueName + "/SelectedItem", defaultValue);
			typeBool.ReadEnabled(this, valueName, false);
			return typeBool;
		}

		public void WriteIndexBool(string valueName, TypeBool<int> value)
		{
			XmlNode xmlValueNode = GetCreateNode(valueName);
			XmlDataHelper.WriteInt(xmlValueNode, "SelectedItem", value.Value);
			value.WriteEnabled(xmlValueNode);
		}

		#region TypeBoolOp
		public TypeBoolOp<string> ReadStringBoolOp(string valueName, string defaultValue)
		{
			// The value and the flag are read first. The operator is then read from the same
			// valueName, with And used as the default.
			TypeBoolOp<string> typeBoolOp = new TypeBoolOp<string>(ReadStringBool(valueName, defaultValue));
			typeBoolOp.ReadOperator(this, valueName, DatabaseHelper.SqlGenerator.LogicalOperator.And);
			return typeBoolOp;
		}

		public void WriteStringBoolOp(string valueName, TypeBoolOp<string> value)
		{
			// Writes the value and the flag before the operator, all under the same valueName
			// element.
			WriteStringBool(valueName, value);
			value.WriteOperator(this, valueName);
		}

		/// <summary>
		/// Wraps the operator result in TypeBoolOpString, the string-specific variant.
		/// </summary>
		public TypeBoolOpString ReadStringBoolOpEx(string valueName, string defaultValue)
		{
			return new TypeBoolOpString(ReadStringBoolOp(valueName, defaultValue));
		}
		
		public TypeBoolOp<int> ReadIntBoolOp(string valueName, int defaultValue)
		{
			TypeBoolOp<int> typeBoolOp = new TypeBoolOp<int>(ReadIntBool(valueName, defaultValue));
			typeBoolOp.ReadOperator(this, valueName, DatabaseHelper.SqlGenerator.LogicalOperator.And);
			return typeBoolOp;
		}

		public void WriteIntBoolOp(string valueName, TypeBoolOp<int> value)
		{
			WriteIntBool(valueName, value);
			value.WriteOperator(this, valueName);
		}

		public TypeBoolOp<int> ReadIndexBoolOp(string valueName, int defaultValue)
		{
			TypeBoolOp<int> typeBoolOp = new TypeBoolOp<int>(ReadIndexBool(valueName, defaultValue));
			typeBoolOp.ReadOperator(this, valueName, DatabaseHelper.SqlGenerator.LogicalOperator.And);
			return typeBoolOp;
		}

		public void WriteIndexBoolOp(string valueName, TypeBoolOp<int> value)
		{
			WriteIndexBool(valueName, value);
			value.WriteOperator(this, valueName);
		}
  
		public TypeBoolOp<double> ReadDoubleBoolOp(string valueName, double defaultValue)
		{
			TypeBoolOp<double> typeBoolOp = new TypeBoolOp<double>(ReadDoubleBool(valueName, defaultValue));
			typeBoolOp.ReadOperator(this, valueName, DatabaseHelper.SqlGenerator.LogicalOperator.And);
			return typeBoolOp;
		}

		public void WriteDoubleBoolOp(string valueName, TypeBoolOp<double> value)
		{
			WriteDoubleBool(valueName, value);
			value.WriteOperator(this, valueName);
		}

		public TypeBool<long> ReadLongBool(string valueName, long defaultValue)
		{
			TypeBool<long> typeBool = new TypeBool<long>();
			typeBool.Value = ReadLong(valueName + "/SelectedText", defaultValue);
			typeBool.ReadEnabled(this, valueName, false);
			return typeBool;
		}

		public void WriteLongBool(string valueName, TypeBool<long> value)
		{
			// Uses the path form "valueName/SelectedText" and WriteEnabled(this, valueName)
			// instead of a fetched node, which produces the same layout that ReadLongBool reads.
			WriteLong(valueName + "/SelectedText", value.Value);
			value.WriteEnabled(this, valueName);
		}

		public TypeBoolOp<long> ReadLongBoolOp(string valueName, long defaultValue)
		{
			TypeBoolOp<long> typeBoolOp = new TypeBoolOp<long>(ReadLongBool(valueName, defaultValue));
			typeBoolOp.ReadOperator(this, valueName, DatabaseHelper.SqlGenerator.LogicalOperator.And);
			return typeBoolOp;
		}

		public void WriteLongBoolOp(string valueName, TypeBoolOp<long> value)
		{
			// Same order as the other Op writers: the value and flag first, then the operator.
			WriteLongBool(valueName, value);
			value.WriteOperator(this, valueName);
		}
		#endregion
	}
}
