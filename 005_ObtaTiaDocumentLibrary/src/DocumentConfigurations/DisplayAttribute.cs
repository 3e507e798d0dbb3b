/*
 * Attribute that carries a display name, a parent path, a sort index and a description for the
 * member it marks. DisplayName and Description are virtual so subclasses can treat the stored
 * strings as resource keys and return translated text, while Parent and SortIndex always return
 * the stored values. The parameterless constructor leaves every string null and SortIndex at -1.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    public partial class DisplayAttribute : Attribute
    {
        #region Fields

        protected string m_displayName;
        protected string m_path;
        /// <summary>
        /// Stays -1 when no sort index is given, as with the parameterless constructor.
        /// </summary>
        protected int m_iSortIndex = -1;
        protected string m_description;

        #endregion //Fields

        #region Properties

        public virtual string DisplayName
        {
            get { return m_displayName; }
            set { m_displayName = value; }
        }

        public string Parent
        {
            get { return m_path; }
            set { m_path = value; }
        }

        public int SortIndex
        {
            get { return m_iSortIndex; }
            set { m_iSortIndex = value; }
        }

        public virtual string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        #endregion //Properties

        #region Constructors

        public DisplayAttribute()
        {
        }

        public DisplayAttribute(string displayName, string path)
            : this(displayName, path, -1)
        { }

        public DisplayAttribute(string displayName, string path, int sortIndex, string description)
        {
            m_displayName = displayName;
            m_path = path;
            m_iSortIndex = sortIndex;
            m_description = description;
        }

        #endregion //Constructors


    } //end of class
}
