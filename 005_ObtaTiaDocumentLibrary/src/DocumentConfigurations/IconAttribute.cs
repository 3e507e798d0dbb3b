/*
 * Attribute naming an icon either by path or by index. Each constructor sets only one of the two,
 * so the other keeps its default: IconPath null or IconIndex -1.
 */
using System;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    public class IconAttribute : Attribute
    {
        #region Fields

        public string IconPath;
        public int IconIndex = -1;

        #endregion //Fields

        #region Properties

        #endregion //Properties

        #region Constructors

        public IconAttribute(string iconPath)
        {
            IconPath = iconPath;
        }

        public IconAttribute(int iconIndex)
        {
            IconIndex = iconIndex;
        }

        #endregion //Constructors

    } //end of class
}
