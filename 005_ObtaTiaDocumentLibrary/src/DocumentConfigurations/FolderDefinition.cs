/*
 * Holds a folder's internal and display names, parent, icon, sort order and description as public
 * fields filled by chained constructors. Shorter overloads pass null or -1 for the arguments they
 * lack and forward to longer ones. Each constructor takes the icon either as a path or as an
 * index.
 */
namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    public partial class FolderDefinition
    {
        public string InternalName;
        public string DisplayName;
        public string Parent;
        public string IconPath;
        /// <summary>
        /// Stays -1 when the folder is built with an icon path.
        /// </summary>
        public int IconIndex;
        public int SortIndex;
        public string Description;

        /// <summary>
        /// Forwards a null parent, and the next overload adds a null icon path.
        /// </summary>
        public FolderDefinition(string internalName, string displayName)
            : this(internalName, displayName, (string)null)
        { }

        public FolderDefinition(string internalName, string displayName, string parent)
            : this(internalName, displayName, parent, (string)null)
        { }

        /// <summary>
        /// Passes -1 as the sort index.
        /// </summary>
        public FolderDefinition(string internalName, string displayName, string parent, string iconPath)
            : this(internalName, displayName, parent, iconPath, -1)
        { }

        public FolderDefinition(string internalName, string displayName, string parent, string iconPath, int sortIndex, string description)
        {
            // IconIndex keeps this -1 because this overload takes the icon as a path; SortIndex is
            // overwritten below.
            IconIndex = -1;
            SortIndex = -1;

            InternalName = internalName;
            DisplayName = displayName;
            Parent = parent;
            IconPath = iconPath;
            SortIndex = sortIndex;

            Description = description;
        }

        public FolderDefinition(string internalName, string displayName, string parent, int iconIndex)
            : this(internalName, displayName, parent, iconIndex, -1)
        { }

        /// <summary>
        /// IconPath is not assigned here, so it keeps its field default of null.
        /// </summary>
        public FolderDefinition(string internalName, string displayName, string parent, int iconIndex, int sortIndex, string description)
        {
            IconIndex = -1;
            SortIndex = -1;
            InternalName = internalName;
            DisplayName = displayName;
            Parent = parent;
            IconIndex = iconIndex;
            SortIndex = sortIndex;
            Description = description;
        }
    }
}
