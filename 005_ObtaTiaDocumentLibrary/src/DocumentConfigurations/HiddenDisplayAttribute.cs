/*
 * HiddenDisplayAttribute passes its four values to DisplayAttribute unchanged.
 * SrHiddenDisplayAttribute instead treats the stored DisplayName and Description as resource keys
 * and returns the matching strings from ObtaTia.DocumentLibrary.Properties.Resources, through one
 * ResourceManager that the static constructor creates once and all instances share.
 */
using System.Resources;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    public partial class HiddenDisplayAttribute : DisplayAttribute
    {
        #region Fields

        #endregion //Fields

        #region Properties

        #endregion //Properties

        #region Constructors

        public HiddenDisplayAttribute(string displayName, string path, int sortIndex, string description)
            : base(displayName, path, sortIndex, description)
        { }


        #endregion //Constructors
    } //end of class

    class SrHiddenDisplayAttribute : HiddenDisplayAttribute
    {
        #region Fields

        private static System.Resources.ResourceManager resources;

        #endregion //Fields

        #region Properties

        public override string DisplayName
        {
            // The setter stores a key, not text; the getter looks it up on each read, and
            // ResourceManager.GetString returns null when the key has no entry.
            get { return resources.GetString(base.DisplayName); }
            set { base.DisplayName = value; }
        }

        public override string Description
        {
            // A null Description returns null without a lookup, since GetString does not accept a
            // null name.
            get { return base.Description == null ? null : resources.GetString(base.Description); }
            set { base.Description = value; }
        }


        #endregion //Properties

        #region Constructors

        public SrHiddenDisplayAttribute(string displayName, string path, int sortIndex, string description)
            : base(displayName, path, sortIndex, description)
        { }

        public SrHiddenDisplayAttribute(string displayName)
            : base(displayName)
        { }

        static SrHiddenDisplayAttribute()
        {
            resources = new ResourceManager(typeof(ObtaTia.DocumentLibrary.Properties.Resources));
        }

        #endregion //Constructors

        #region Methods

        #endregion //Methods
    } //end of class
}
