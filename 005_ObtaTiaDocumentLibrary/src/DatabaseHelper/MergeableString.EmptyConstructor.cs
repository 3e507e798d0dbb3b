namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public partial class MergeableString
    {
        /// <summary>
        /// Starts empty (null), so the first merged item comes without a separator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MergeableString()
            : this(null)
        {
        }
    }
}
