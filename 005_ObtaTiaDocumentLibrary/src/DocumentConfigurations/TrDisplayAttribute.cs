using System.Resources;
using System.Reflection;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Resolves display name and description from the resources of the assembly that declared the
    /// attribute.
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
            // The resource set is "ObtaTia.<assembly name>.Properties.Resources"; an assembly
            // named Docs gives "ObtaTia.Docs.Properties.Resources".
            Assembly assembly = Assembly.GetCallingAssembly();
            string resourceName = string.Format("ObtaTia.{0}.Properties.Resources", assembly.GetName().Name);
            this.resources = new ResourceManager(resourceName, assembly);
        }

        #endregion //Constructors
    } //end of class
}
