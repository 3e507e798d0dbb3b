/*
 * Describes one configuration page: its internal and display names, the Type of page to create,
 * two untyped parameters kept with it, and display flags including the nested ExpandMode choice.
 * The constructor sets the names, type, parameters and SilentSection; Description stays null, and
 * Expanded and ExpandedMode keep true and Default until assigned.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    public class ConfigurationPageDefinition
    {
        public string InternalName;
        public string DisplayName;
        public string Description;
        public Type ConfigurationPageType;
        public object Param1;
        public object Param2;
        public bool SilentSection;
        public bool Expanded = true;
        public ExpandMode ExpandedMode = ExpandMode.Default;
        public enum ExpandMode { Default, Custom, Remember, Minimal, ExpandMedium };


        public ConfigurationPageDefinition(string internalName, string displayName, Type configurationPageType, bool silentSection, object param1, object param2)
        {
            InternalName = internalName;
            DisplayName = displayName;
            ConfigurationPageType = configurationPageType;
            Param1 = param1;
            Param2 = param2;
            SilentSection = silentSection;
        }

    } //end of class

}
