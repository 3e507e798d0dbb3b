using System;
using System.Globalization;
using System.Xml;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    /// <summary>
    /// Reads the report settings the web console posts (018 UserControlPage.XmlConfig): a root element
    /// named after the report control with ConnectionString, CnxServerName and one element per section
    /// (sessionsSection, optionsSection, protectedGroupFilterSection, timeSection, groupSection ...),
    /// each holding the values of its editors by editor ID.
    /// </summary>
    internal static class WebReportXml
    {
        internal static XmlNode Section(XmlDocument xmlDocument, string name)
        {
            return xmlDocument.DocumentElement.SelectSingleNode(name);
        }

        internal static string ConnectionString(XmlDocument xmlDocument)
        {
            return XmlDataHelper.ReadString(xmlDocument.DocumentElement, "ConnectionString", "");
        }

        internal static string ServerName(XmlDocument xmlDocument)
        {
            return XmlDataHelper.ReadString(xmlDocument.DocumentElement, "CnxServerName", "");
        }

        /// <summary>A text filter: its check box (name + "CheckBox") enables its text (name + "TextBox").</summary>
        internal static TypeBoolString Filter(XmlNode section, string name)
        {
            TypeBoolString filter = new TypeBoolString();
            filter.Enabled = XmlDataHelper.ReadBool(section, name + "CheckBox", false);
            filter.Value = XmlDataHelper.ReadString(section, name + "TextBox", "");
            return filter;
        }

        /// <summary>The protected group chosen in the protected group filter, or empty.</summary>
        internal static string ProtectedGroup(XmlDocument xmlDocument)
        {
            XmlNode section = Section(xmlDocument, "protectedGroupFilterSection");
            return XmlDataHelper.ReadBool(section, "GroupProtectedCheckBox", false)
                ? XmlDataHelper.ReadString(section, "GroupProtectedComboBox", "") : "";
        }

        /// <summary>The session types of a session types editor ("Workstation, Terminal"), or the default.</summary>
        internal static SessionType SessionTypes(XmlNode section, string name, SessionType defaultValue)
        {
            string text = XmlDataHelper.ReadString(section, name, "");
            SessionType types;
            return text.Length > 0 && Enum.TryParse(text, out types) && types != SessionType.None ? types : defaultValue;
        }

        /// <summary>The begin and end dates of the time section; an empty date leaves that end open.</summary>
        internal static void ReadTime(EventReportConfiguration config, XmlDocument xmlDocument)
        {
            XmlNode section = Section(xmlDocument, "timeSection");
            DateTime date;
            if (DateTime.TryParse(XmlDataHelper.ReadString(section, "FromDateEdit", ""), CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                config.BeginMode = BeginTimeMode.EventFrom;
                config.DateTimeBegin = date;
            }
            else
            {
                config.BeginMode = BeginTimeMode.FirstEvent;
            }
            if (DateTime.TryParse(XmlDataHelper.ReadString(section, "ToDateEdit", ""), CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                config.EndMode = EndTimeMode.EventTo;
                config.DateTimeEnd = date;
            }
            else
            {
                config.EndMode = EndTimeMode.LastEvent;
            }
        }

        /// <summary>The group field (-1: none), the sort field and the sort order of the sort/group section.</summary>
        internal static void ReadGroup(EventReportConfiguration config, XmlDocument xmlDocument)
        {
            XmlNode section = Section(xmlDocument, "groupSection");
            int group = XmlDataHelper.ReadInt(section, "GroupByComboBox", -1);
            TypeBool<int> groupBy = new TypeBool<int>();
            groupBy.Enabled = group >= 0;
            groupBy.Value = Math.Max(group, 0);
            config.GroupBy = groupBy;
            config.EventSortField = XmlDataHelper.ReadInt(section, "SortComboBox", 0);
            config.SortOrder = XmlDataHelper.ReadInt(section, "OrderComboBox", 0);
        }
    }
}
