/*
 * Holds a single string that grows in place as SQL fragments are appended with AND, OR, a comma or
 * a custom separator. Each merge delegates to the matching SqlGenerator helper, which updates the
 * private field through a reference. A separator is added only when both the held text and the new
 * item are non-empty, so a fresh or cleared instance takes its first item bare. Callers read the
 * result through the implicit string conversion, ToString or the String property.
 */
namespace ObtaTia.DocumentLibrary.DatabaseHelper
{    
    public partial class MergeableString
    {
        private string _value = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MergeableString(string m_String)
        {
            // A null start is allowed; the merge helpers treat it the same as an empty string.
            _value = m_String;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MergeWithAnd(string itemToMerge)
        {
            SqlGenerator.MergeWithAnd(ref _value, itemToMerge);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MergeWithOr(string itemToMerge)
        {
            SqlGenerator.MergeWithOr(ref _value, itemToMerge);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MergeWithComa(string itemToMerge)
        {
            SqlGenerator.MergeWithComa(ref _value, itemToMerge);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MergeWithSeparator(string itemToMerge, string separator)
        {
            SqlGenerator.MergeWithSeparator(ref _value, itemToMerge, separator);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator string(MergeableString mString)
        {
            // Unlike ToString, this conversion passes null through, both for a null instance and
            // for a null held value.
            if (mString == null) return null;

            return mString._value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            if (_value == null)
                return string.Empty;
            return _value;
        }

        public string String
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _value = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Clear()
        {
            // Resets to empty rather than null; later merges behave the same either way, but the
            // implicit conversion then gives "" instead of null.
            _value = string.Empty;
        }
    }
}
