using System;
using System.Linq;
using System.Text;

namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// This is a RegEx style way to merge strings together.  This allows a StringBuilder effect while still being 
    /// able to treat this class like a string object for Writeln functions and string equality
    /// </summary>
    public class StringMerger
    {
        /// <summary>
        /// Internal string builder object
        /// </summary>
        private StringBuilder _StringBuilder;

        /// <summary>
        /// Create a new StringMerger object
        /// </summary>
        public StringMerger()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Create a StringMerger object that already has a string
        /// </summary>
        /// <param name="m_String">string to initialize with</param>
        public StringMerger(string m_String)
        {
            // A null string gives an empty builder, so the parameterless constructor and null
            // input behave the same.
            _StringBuilder = new StringBuilder(m_String);
        }

        /// <summary>
        /// The merge routine that adds a string to the internal buffer with a comma delimeter
        /// </summary>
        /// <param name="itemToMerge">The string to add</param>
        public void MergeWithComa(string itemToMerge)
        {
            MergeWithSeparator(itemToMerge, ",");
        }

        /// <summary>
        /// The merge routine that adds a string to the internal buffer with a specified delimeter
        /// </summary>
        /// <param name="itemToMerge">The string to add</param>
        
        /// <param name="separator">A delimeter value.  Be sure that it is a string value</param>
        public void MergeWithSeparator(string itemToMerge, string separator)
        {
            // No separator goes before the first item. An item added to an empty buffer, including
            // an empty string, leaves nothing to separate on, so "a" after "" gives "a", not ",a".
            if (_StringBuilder.Length != 0 && separator != string.Empty)
                _StringBuilder.Append(separator);
            _StringBuilder.Append(itemToMerge);
        }

        /// <summary>
        /// Force the object as a string
        /// </summary>
        /// <param name="mString">Object to convert to a string</param>
        /// <returns></returns>
        public static implicit operator string(StringMerger mString)
        {
            // The null check lets a null merger convert to a null string instead of throwing.
            if (mString == null)
                return null;
            return mString._StringBuilder.ToString();
        }

        /// <summary>
        /// Override the ToString to force proper string representation
        /// </summary>
        /// <returns>String representation of the object</returns>
        public override string ToString()
        {
            if (_StringBuilder == null)
                return string.Empty;
            return _StringBuilder.ToString();
        }

        /// <summary>
        /// Gets or sets the string value of the internal buffer
        /// </summary>
        public string String
        {
            get { return _StringBuilder.ToString(); }
            // A null value yields an empty buffer, so the getter returns "" afterwards, never
            // null.
            set { _StringBuilder = new StringBuilder(value); }
        }

        /// <summary>
        /// Clear the internal buffer
        /// </summary>
        public void Clear()
        {
            // Replaces the builder rather than emptying it, so any capacity from a previous long
            // buffer is released.
            _StringBuilder = new StringBuilder();
        }
    }
}
