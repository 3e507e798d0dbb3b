using System.Resources;
using System.Reflection;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Resolves display name and description from the resources of the assembly that declares the
    /// attribute class.
    /// </summary>
    public class TrDisplayAttribute : DisplayAttribute
    {
        #region Fields

        ResourceManager resources;

        #endregion //Fields

        #region Properties

        public override string DisplayName
        {
            get { return resources.GetString(base.DisplayName); }
            set { base.DisplayName = value; }
        }

        public override string Description
        {
            get { return resources.GetString(base.Description); }
            set { base.Description = value; }
        }


        #endregion //Properties

        #region Constructors

        public TrDisplayAttribute(string displayName, string path, int sortIndex, string description)
            : base(displayName, path, sortIndex, description)
        {
            // The resource set is "<assembly name>.Properties.Resources" of this library:
            // "ObtaTia.DocumentLibrary.Properties.Resources".
            Assembly assembly = typeof(TrDisplayAttribute).Assembly;
            string resourceName = string.Format("{0}.Properties.Resources", assembly.GetName().Name);
            this.resources = new ResourceManager(resourceName, assembly);
        }

        #endregion //Constructors
    } //end of class
}
