/*
 * Abstract base that holds no state; each concrete subclass must supply the read-only Folders
 * array of FolderDefinition entries.
 */
namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    public abstract class FolderEnumeration
    {
        #region Fields

        #endregion //Fields

        #region Properties

        public abstract FolderDefinition[] Folders { get; }

        #endregion //Properties

        #region Constructors

        #endregion //Constructors

        #region Methods

        #endregion //Methods

    } //end of class
}
