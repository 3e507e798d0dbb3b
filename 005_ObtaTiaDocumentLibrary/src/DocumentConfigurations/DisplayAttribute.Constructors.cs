namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    public partial class DisplayAttribute
    {
        /// <summary>
        /// No description.
        /// </summary>
        public DisplayAttribute(string displayName, string path, int sortIndex)
            : this(displayName, path, sortIndex, null)
        { }
    }

    public partial class HiddenDisplayAttribute
    {
        /// <summary>
        /// A hidden type needs no place in the tree.
        /// </summary>
        public HiddenDisplayAttribute(string displayName)
            : base(displayName, null)
        { }
    }
}
