/*
 * Adds two shorter FolderDefinition constructors, one taking an icon path and one an icon index;
 * both pass null as the last argument of the matching six-parameter constructor.
 */
namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    public partial class FolderDefinition
    {
        public FolderDefinition(string internalName, string displayName, string parent, string iconPath, int sortIndex)
            : this(internalName, displayName, parent, iconPath, sortIndex, null)
        { }

        public FolderDefinition(string internalName, string displayName, string parent, int iconIndex, int sortIndex)
            : this(internalName, displayName, parent, iconIndex, sortIndex, null)
        { }
    }
}
