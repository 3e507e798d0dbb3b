/*
 * Stores typed values as the inner text of named child elements under an XML node, and reads them
 * back with a caller-supplied default. Every writer except WriteString and CreateActionNode goes
 * through GetCreateNode, which reuses the first matching child or appends a new element, so
 * writing the same name again overwrites one element instead of adding a duplicate. WriteString
 * does the same after returning early on a null parent. Readers return the default when the parent
 * is null, the child is missing or parsing throws FormatException. GetCreateConfigurationNode and
 * the section helpers supply the parent nodes that callers pass into these readers and writers.
 */
using System.Xml;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Globalization;


namespace ObtaTia.DocumentLibrary
{
	public static class XmlDataHelper
	{
		/// <summary>
		/// Passed to SelectSingleNode as an XPath relative to the document, so it matches only a
		/// top-level element of this name.
		/// </summary>
		const string ConfigurationKey = "Configuration";

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static XmlNode AddNode( XmlNode parentNode , string childNodeName )
		{
			// OwnerDocument is null when parentNode is itself an XmlDocument, hence the fallback;
			// any other parent without an owner document makes the cast yield null and
			// CreateElement throw.
			var newNode = ( ( parentNode.OwnerDocument ?? parentNode ) as XmlDocument ).CreateElement( childNodeName );
			parentNode.AppendChild( newNode );

			return newNode;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static XmlNode GetCreateNode( this XmlNode parentNode , string childNodeName )
		{
			// The name is evaluated as XPath, but on a miss it becomes the literal element name,
			// so plain element names are what both paths agree on.
			var childNode = parentNode.SelectSingleNode( childNodeName );

			if ( childNode ==null )
				childNode = AddNode( parentNode , childNodeName );

			return childNode;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static XmlNode GetConfigurationNode( XmlDocument xmlConfigurationDoc )
		{
			// A null document yields null here, whereas GetCreateConfigurationNode would throw on
			// it.
			if ( xmlConfigurationDoc ==null )
				return null;

			return xmlConfigurationDoc.SelectSingleNode( ConfigurationKey );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static XmlNode GetCreateConfigurationNode( XmlDocument xmlConfigurationDoc )
		{
			var node = xmlConfigurationDoc.SelectSingleNode( ConfigurationKey );
			if ( node ==null )
			{
				node = xmlConfigurationDoc.CreateElement( ConfigurationKey );
				// A document holds only one root element, so this append throws
				// InvalidOperationException if a root with a different name already exists.
				xmlConfigurationDoc.AppendChild( node );
			}

			return node;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static XmlSection GetSection( XmlNode parentXmlNode , string sectionName )
		{
			var node = parentXmlNode.SelectSingleNode( sectionName );

			// node is null when no child matches and is handed to XmlSection as is.
			return new XmlSection( node );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static XmlSection CreateSection( XmlNode parentXmlNode , string sectionName )
		{
			// Reuses an existing child, so two calls with the same name wrap the same element.
			var node = GetCreateNode( parentXmlNode , sectionName );

			return new XmlSection( node );
		}

		#region bool
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static bool ReadBool( XmlNode parentNode , string valueName , bool defaultValue )
		{
			if ( parentNode ==null )
				return defaultValue;

			var xmlNode = parentNode.SelectSingleNode( valueName );
			if ( xmlNode !=null )
			{
				try
				{
					// Accepts "True" or "False" in any case, with surrounding whitespace; empty or
					// other text throws FormatException and falls through to the default.
					return Convert.ToBoolean( xmlNode.InnerText );
				}
				catch ( FormatException )
				{
				}
			}

			return defaultValue;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void WriteBool( XmlNode parentNode , string valueName , bool value )
		{
			var node = GetCreateNode( parentNode , valueName );

			// Writes "True" or "False", both of which ReadBool parses.
			node.InnerText = value.ToString();
		}
		#endregion

		#region int
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static int ReadInt( XmlNode parentNode , string valueName , int defaultValue )
		{
			if ( parentNode ==null )
				return defaultValue;

			var xmlNode = parentNode.SelectSingleNode( valueName );
			if ( xmlNode !=null && !string.IsNullOrEmpty( xmlNode.InnerText ) )
			{
				try
				{
					// Parses with the current culture; text such as "3000000000" throws
					// OverflowException, which is not caught and reaches the caller.
					return Convert.ToInt32( xmlNode.InnerText );
				}
				catch ( FormatException )
				{
				}
			}

			return defaultValue;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void WriteInt( XmlNode parentNode , string valueName , int value )
		{
			var node = GetCreateNode( parentNode , valueName );

			node.InnerText = value.ToString();
		}
		#endregion

		#region long
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static long ReadLong( XmlNode parentNode , string valueName , long defaultValue )
		{
			if ( parentNode ==null )
				return defaultValue;

			var xmlNode = parentNode.SelectSingleNode( valueName );
			if ( xmlNode !=null )
			{
				try
				{
					// Without an empty-text check, empty text still throws FormatException here
					// and yields the default, so the result matches ReadInt.
					return Convert.ToInt64( xmlNode.InnerText );
				}
				catch ( FormatException )
				{
				}
			}

			return defaultValue;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void WriteLong( XmlNode parentNode , string valueName , long value )
		{
			var node = GetCreateNode( parentNode , valueName );

			node.InnerText = value.ToString();
		}
		#endregion

		#region string
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static string ReadString( this XmlNode parentNode , string valueName , string defaultValue = null )
		{
			if ( parentNode ==null )
				return defaultValue;

			var xmlNode = parentNode.SelectSingleNode( valueName );
			// An existing but empty element returns "" rather than the default.
			if ( xmlNode !=null )
				return xmlNode.InnerText;

			return defaultValue;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static string[] ReadStringList( this XmlNode parentNode , string valueName , char separator )
		{
			// A missing element reads as "", which Split turns into a single empty entry; the
			// check below maps that case to an empty array.
			var _string = ReadString( parentNode , valueName , string.Empty );
			var splitted = _string.Split( new[] { separator } );
			// Only the lone empty entry is dropped: "a,b" gives ["a","b"], but ",b" gives
			// ["","b"].
			if ( splitted.Length <= 1 && string.IsNullOrEmpty( splitted[ 0 ] ) )
				return new string[ 0 ];
			else
				return splitted;

		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void WriteString( this XmlNode parentNode , string valueName , string value )
		{
			// A null parent is ignored here, while WriteBool, WriteInt and the other writers that
			// call GetCreateNode directly throw on it.
			if ( parentNode ==null )
				return;

			var node = GetCreateNode( parentNode , valueName );
			node.InnerText = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void WriteStringList( XmlNode parentNode , string valueName , IList<string> stringList )
		{
			// Comma is the default separator for both list writers.
			WriteStringList( parentNode , valueName , stringList , ',' );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void WriteStringList( XmlNode parentNode , string valueName , IList<string> stringList , char separator )
		{
			var sm = new StringMerger();
			if ( stringList !=null )
			{
				foreach ( var str in stringList )
				{
					sm.MergeWithSeparator( str , separator.ToString() );
				}
			}

			WriteString( parentNode , valueName , sm.String );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void WriteObjectList( XmlNode parentNode , string valueName , IList<object> stringList )
		{
			WriteObjectList( parentNode , valueName , stringList , ',' );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void WriteObjectList( XmlNode parentNode , string valueName , IList<object> stringList , char separator )
		{
			var sm = new StringMerger();
			if ( stringList !=null )
			{
				foreach ( var str in stringList )
				{
					// A null item throws NullReferenceException on ToString, so lists must not
					// contain nulls.
					sm.MergeWithSeparator( str.ToString() , separator.ToString() );
				}
			}

			WriteString( parentNode , valueName , sm.String );
		}
		#endregion

		#region double
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static double ReadDouble( XmlNode parentNode , string valueName , double defaultValue )
		{
			if ( parentNode ==null )
				return defaultValue;

			var xmlNode = parentNode.SelectSingleNode( valueName );
			if ( xmlNode !=null && !string.IsNullOrEmpty( xmlNode.InnerText ) )
			{
				try
				{
					// Only FormatException falls back to the default; any other exception from the
					// conversion propagates.
					return _Convert.ToDouble( xmlNode.InnerText );
				}
				catch ( FormatException )
				{
				}
			}

			return defaultValue;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void WriteDouble( XmlNode parentNode , string valueName , double value )
		{
			var node = GetCreateNode( parentNode , valueName );

			node.InnerText = value.ToString( _Convert.NeutralProvider );
		}
		#endregion double

		#region DateTime
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static DateTime ReadDateTime( XmlNode parentNode , string valueName , DateTime defaultValue )
		{
			if ( parentNode ==null )
				return defaultValue;

			var xmlNode = parentNode.SelectSingleNode( valueName );
			if ( xmlNode !=null && !string.IsNullOrEmpty( xmlNode.InnerText ) )
			{
				DateTime parsed;
				// The round-trip pattern with RoundtripKind restores the DateTimeKind: a trailing
				// Z yields Utc, an offset yields Local and neither yields Unspecified.
				if ( DateTime.TryParseExact( xmlNode.InnerText , "o" , CultureInfo.InvariantCulture , DateTimeStyles.RoundtripKind , out parsed ) )
					return parsed;

				try
				{
					// Fallback for text not in round-trip form, parsed with the current culture.
					return Convert.ToDateTime( xmlNode.InnerText );
				}
				catch ( FormatException )
				{
				}
			}

			return defaultValue;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void WriteDateTime( XmlNode parentNode , string valueName , DateTime value )
		{
			var node = GetCreateNode( parentNode , valueName );

			// Uses the invariant round-trip format, which ReadDateTime parses first, so the value
			// reads back exactly under any culture.
			node.InnerText = value.ToString( "o" , CultureInfo.InvariantCulture );
		}
		#endregion

		#region Action
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlNode CreateActionNode(XmlNode parentNode, string internalName, string displayName, string configurationType)
		{
			// Uses OwnerDocument directly, so parentNode cannot be the XmlDocument itself; it
			// always appends a new element, even when one with this name already exists.
			var newNode = parentNode.OwnerDocument.CreateElement(internalName);
			parentNode.AppendChild(newNode);
			
			// internalName is used as the element name, so it must be a valid XML name; the two
			// values are stored as child elements of the new node.
			WriteString(newNode, "SelectedDocument", configurationType);
			WriteString(newNode, "DisplayName", displayName);
			return newNode;
		}
		#endregion
	}
}
