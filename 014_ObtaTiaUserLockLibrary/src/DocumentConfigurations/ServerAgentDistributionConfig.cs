using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceProcess;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentConfigurations;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.DocumentConfigurations.ConfigurationSections;
using ObtaTia.UserLockLibrary.DatabaseHelper;
using Resources = ObtaTia.UserLockLibrary.Properties.Resources;
using ObtaTia.UserLockLibrary.ConfigurationSections;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    /// <summary>
    /// Base class for all UserLockConfigurations.
    /// </summary>
    public abstract class UserLockConfigBaseEx : EventReportConfiguration
    {
        /// <summary>
        /// UserLock is the profile title.
        /// </summary>
        public override string Profile
        {
            get
            {
                return "UserLock";
            }
        }

        #region Group Filter
        /// <summary>
        /// Retrieves and serializes the Selected Server Name.
        /// </summary>
        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string ServerNameSelected { get; set; }

        /// <summary>
        /// Retrieves and serializes the Protected Group Selected.
        /// </summary>
        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string GroupProtectedSelected { get; set; }

        /// <summary>
        /// Retrieves and serializes the Group Selected.
        /// </summary>
        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string SelectedGroup { get; set; }

        /// <summary>
        /// Retrieves and serializes the Organizational Unit Selected.
        /// </summary>
        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string SelectedOU { get; set; }

        /// <summary>
        /// Determine which filter should be used; None by default.
        /// </summary>
        [System.ComponentModel.DefaultValue(GroupFilterMode.NoGroupFilter)]
        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public GroupFilterMode GroupFilterMode { get; set; }

        /// <summary>
        /// It gets the time in which it became a requirement to have that a maintenance policy
        /// in the filter group selection.
        /// </summary>
        public static DateTime RequiredMaintenanceForGroupFilter
        {
            get
            {
                return new DateTime(2012, 7, 1);
            }
        }
        #endregion
        
        /// <summary>
        /// This method is used to filter the report dataset based on members(users or computers).
        /// </summary>
        /// <param name="dataSet">The reference to the dataset to be filtered.</param>
        /// <param name="domainColumnName">The name of the domain column in the dataset.</param>
        /// <param name="accountColumnName">The name of the account column in the dataset.</param>
        /// <param name="memberList">The list of the account members to filter the dataset with.</param>
        private static void MembersFilter(DataSet dataSet, string domainColumnName, string accountColumnName, ISet<string> memberList)
        {
            // Null means no filter applies and the dataset is left untouched. Only a non-null set
            // narrows the rows.
            if (memberList == null)
            {
                return;
            }
            else
            {
                // An empty member set means nobody matches, so the table is cleared. This differs
                // from a null set, which returns earlier and leaves every row in place.
                if (memberList.Count == 0)
                {
                    dataSet.Tables[0].Rows.Clear();
                    return;
                }

                List<int> rowToRemove = new List<int>();

                // Walk the rows from the last index down, so the collected indices are in
                // descending order. Removing them in that order keeps every index still waiting in
                // the list pointing at the same row.
                for (int index = dataSet.Tables[0].Rows.Count - 1; index >= 0; index--)
                {
                    // The key is built as "DOMAIN\ACCOUNT" in upper case. The member set must be
                    // filled in the same form, or no row will match. For domain "corp" and account
                    // "jdoe", the key is "CORP\JDOE".
                    string fullAccountName = string.Format("{0}\\{1}", dataSet.Tables[0].Rows[index][domainColumnName],
                        dataSet.Tables[0].Rows[index][accountColumnName]).ToUpper();

                    if (!memberList.Contains(fullAccountName))
                    {
                        rowToRemove.Add(index);
                    }
                }

                // The indices are descending, so each RemoveAt only shifts rows that were already
                // handled. For rows 1, 3 and 4, the order is 4, 3, 1, and each removal hits the
                // intended row.
                foreach (int rowIndex in rowToRemove)
                {
                    dataSet.Tables[0].Rows.RemoveAt(rowIndex);
                }
            }
        }

        /// <summary>
        /// This method is used to filter the report dataset based on computer names.
        /// </summary>
        /// <param name="dataSet">The reference to the dataset to be filtered.</param>
        /// <param name="computerColumnName">The name of the computer column in the dataset.</param>
        /// <param name="computerList">The list of the computer members to filter the dataset with.</param>
        private static void ComputerFilter(DataSet dataSet, string computerColumnName, ISet<string> computerList)
        {
            if (computerList == null)
            {
                return;
            }
            else
            {
                // An empty computer set clears every row. A null set returns earlier and keeps
                // them all.
                if (computerList.Count == 0)
                {
                    dataSet.Tables[0].Rows.Clear();
                    return;
                }

                List<int> rowToRemove = new List<int>();

                // The same descending walk as in MembersFilter, so the later RemoveAt calls stay
                // aligned with the rows they target.
                for (int index = dataSet.Tables[0].Rows.Count - 1; index >= 0; index--)
                {
                    // The cast expects a string in the computer column. The name is upper-cased
                    // because the set built by OuComputerFilter holds upper-case names.
                    string fullComputerName = ((string)dataSet.Tables[0].Rows[index][computerColumnName]).ToUpper();

                    if (!computerList.Contains(fullComputerName))
                    {
                        rowToRemove.Add(index);
                    }
                }

                foreach (int rowIndex in rowToRemove)
                {
                    dataSet.Tables[0].Rows.RemoveAt(rowIndex);
                }
            }
        }

        /// <summary>
        /// Applies the group filters protected groups.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="serverNameSelected">The server name.</param>
        /// <param name="groupProtectedSelected">The identification of protected group.</param>
        /// <param name="domainColumnName">The name of the domain column in the dataset.</param>
        /// <param name="accountColumnName">The name of the account column in the dataset.</param>
        public static void ProtectedGroupFilter(ref DataSet dataSet, string serverNameSelected, string groupProtectedSelected, string domainColumnName, string accountColumnName)
        {
            // An empty protected-group selection skips filtering entirely, so the report keeps all
            // rows.
            if (!string.IsNullOrEmpty(groupProtectedSelected))
            {
                UserLockServer userLockServer = new UserLockServer(serverNameSelected);

                // The protected-group filter requires the server's maintenance to cover the fixed
                // date in RequiredMaintenanceForGroupFilter. Otherwise the report stops with a
                // user-facing error before any rows are removed.
                if (!userLockServer.IsMaintenanceSufficient(RequiredMaintenanceForGroupFilter))
                {
                    throw new UserException(Resources.MaintenanceExpired);
                }

                string[] _members = userLockServer.GetProtectedAccount(groupProtectedSelected,
                    ProtectedAccountBase.AccountPropertyList.None).GetMembers();
                var memberSet = new HashSet<string>();

                // Members are upper-cased so they compare equal to the "DOMAIN\ACCOUNT" keys built
                // in MembersFilter.
                foreach (string member in _members)
                {
                    memberSet.Add(member.ToUpper());
                }

                MembersFilter(dataSet, domainColumnName, accountColumnName, memberSet);
            }
        }

        /// <summary>
        /// Applies the group filters group.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="groupName">The name of the group to filter.</param>
        /// <param name="domainColumnName">The name of the domain column in the dataset.</param>
        /// <param name="accountColumnName">The name of the account column in the dataset.</param>
        private static void GroupFilter(ref DataSet dataSet, string groupName, string domainColumnName, string accountColumnName)
        {
            if (!string.IsNullOrEmpty(groupName))
            {
                var finalMemberSet = new HashSet<string>();

                System.DirectoryServices.AccountManagement.PrincipalContext ouContext =
                        new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain);
                // The identity is looked up in the current domain. A null result means the group
                // does not exist, and that is reported to the user rather than treated as an empty
                // group.
                var groupPrincipal = System.DirectoryServices.AccountManagement.GroupPrincipal.FindByIdentity(ouContext, groupName);

                if (groupPrincipal != null)
                {
                    // GetMembers(true) expands nested groups recursively, so members of subgroups
                    // are included too.
                    using (var principalSearchResult = groupPrincipal.GetMembers(true))
                    {
                        foreach (System.DirectoryServices.AccountManagement.Principal user in principalSearchResult)
                        {
                            // Translating the SID to an NTAccount yields the "DOMAIN\name" form
                            // that the dataset key is compared against.
                            string fullName =
                                user.Sid.Translate(typeof(System.Security.Principal.NTAccount)).ToString().ToUpper();
                            finalMemberSet.Add(fullName);
                        }
                    }
                }
                else
                {
                    // An unknown group raises an error instead of clearing the report, which an
                    // empty member set would otherwise do.
                    throw new UserException(string.Format(Resources.GroupNotFound, groupName));
                }

                MembersFilter(dataSet, domainColumnName, accountColumnName, finalMemberSet);
            }
        }

        /// <summary>
        /// Applies the group filters organizational unit.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="OUName">The name of the Organizational Unit to be filtered.</param>
        /// <param name="domainColumnName">The name of the domain column in the dataset.</param>
        /// <param name="accountColumnName">The name of the account column in the dataset.</param>
        private static void OuFilter(ref DataSet dataSet, string OUName, string domainColumnName, string accountColumnName)
        {
            if (!string.IsNullOrEmpty(OUName))
            {
                var finalMemberSet = new HashSet<string>();
                // The OU name is passed as the container, so the search below is limited to that
                // OU and its subtree. The domain is the current one, since no server name is
                // given.
                System.DirectoryServices.AccountManagement.PrincipalContext ouContext =
                        new System.DirectoryServices.AccountManagement.PrincipalContext(
                            System.DirectoryServices.AccountManagement.ContextType.Domain, null, OUName);

                if (ouContext != null)
                {
                    System.DirectoryServices.AccountManagement.UserPrincipal userPrincipal =
                            new System.DirectoryServices.AccountManagement.UserPrincipal(ouContext);
                    var principalSearcher = new System.DirectoryServices.AccountManagement.PrincipalSearcher(userPrincipal);

                    // Each user found in the OU is added in "DOMAIN\NAME" upper-case form. If the
                    // OU has no users, the set stays empty and MembersFilter clears the whole
                    // table.
                    foreach (var user in principalSearcher.FindAll())
                    {
                        string fullName =
                                user.Sid.Translate(typeof(System.Security.Principal.NTAccount)).ToString().ToUpper();
                        finalMemberSet.Add(fullName);
                    }
                }

                MembersFilter(dataSet, domainColumnName, accountColumnName, finalMemberSet);
            }
        }

        /// <summary>
        /// Applies the group filters computers within a specif OU.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="OUName">The name of the Organizational Unit to be filtered.</param>
        /// <param name="computerColumnName">The name of the computer column in the dataset.</param>
        private static void OuComputerFilter(ref DataSet dataSet, string OUName, string computerColumnName = "ComputerName")
        {
            if (!string.IsNullOrEmpty(OUName))
            {
                var finalMemberSet = new HashSet<string>();
                System.DirectoryServices.AccountManagement.PrincipalContext ouContext =
                        new System.DirectoryServices.AccountManagement.PrincipalContext(
                            System.DirectoryServices.AccountManagement.ContextType.Domain, null, OUName);

                if (ouContext != null)
                {
                    System.DirectoryServices.AccountManagement.ComputerPrincipal computerPrincipal =
                            new System.DirectoryServices.AccountManagement.ComputerPrincipal(ouContext);
                    var principalSearcher = new System.DirectoryServices.AccountManagement.PrincipalSearcher(computerPrincipal);

                    foreach (var user in principalSearcher.FindAll())
                    {
                        // Computer principals are keyed by ToString() in upper case, and rows are
                        // compared against the computer column. An OU with no computers gives an
                        // empty set, which clears the table.
                        finalMemberSet.Add(user.ToString().ToUpper());
                    }
                }

                ComputerFilter(dataSet, computerColumnName, finalMemberSet);
            }
        }

        /// <summary>
        /// Applies the group filter.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="groupFilterSettings">The group filter selected in the configuration.</param>
        /// <param name="domainColumnName">The name of the domain column in the dataset.</param>
        /// <param name="accountColumnName">The name of the account column in the dataset.</param>
        /// <param name="computerColumnName">The name of the computer column in the dataset.</param>
        public static void ApplyGroupFilter(ref DataSet dataSet, GroupFilterSettings groupFilterSettings, string domainColumnName, string accountColumnName, string computerColumnName = "ComputerName")
        {
            // Each mode reads only its own setting, and ComputerOU reuses SelectedOU. Any mode not
            // listed, including the default of no filter, leaves the dataset as it is.
            switch (groupFilterSettings.GroupFilterMode)
            {
                case GroupFilterMode.ProtectedGroup:
                    ProtectedGroupFilter(ref dataSet, groupFilterSettings.ServerNameSelected, groupFilterSettings.GroupProtectedSelected, domainColumnName, accountColumnName);
                    break;
                case GroupFilterMode.Group:
                    GroupFilter(ref dataSet, groupFilterSettings.SelectedGroup, domainColumnName, accountColumnName);
                    break;
                case GroupFilterMode.OU:
                    OuFilter(ref dataSet, groupFilterSettings.SelectedOU, domainColumnName, accountColumnName);
                    break;
                case GroupFilterMode.ComputerOU:
                    OuComputerFilter(ref dataSet, groupFilterSettings.SelectedOU, computerColumnName);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Retrieves the group filter settings.
        /// </summary>
        /// <returns>A GroupFilterSettings object.</returns>
        private GroupFilterSettings GetGroupFilterSettings()
        {
            GroupFilterSettings groupFilterSettings = new GroupFilterSettings
                (
                    this.GroupFilterMode,
                    this.ServerNameSelected,
                    this.GroupProtectedSelected,
                    this.SelectedGroup,
                    this.SelectedOU
                );

            return groupFilterSettings;
        }

        /// <summary>
        /// Applies the group filter.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="domainColumnName">The name of the domain column in the dataset.</param>
        /// <param name="accountColumnName">The name of the account column in the dataset.</param>
        /// <param name="computerColumnName">The name of the computer column in the dataset.</param>
        protected void ApplyGroupFilter(ref DataSet dataSet, string domainColumnName, string accountColumnName, string computerColumnName = "ComputerName")
        {
            ApplyGroupFilter(ref dataSet, GetGroupFilterSettings(), domainColumnName, accountColumnName, computerColumnName);
        }
        
        /// <summary>
        /// Gets the group filter description.
        /// </summary>
        /// <param name="groupFilterSettings">The group filter settings.</param>
        /// <returns>A string containing the description of the group filter.</returns>
        public static string GetGroupFilterDescription(GroupFilterSettings groupFilterSettings)
        {
            string description = string.Empty;

            switch (groupFilterSettings.GroupFilterMode)
            {
                case GroupFilterMode.ProtectedGroup:
                    description += RtfHelper.GetBoolSectionDescription(Resources.Server + ":", groupFilterSettings.ServerNameSelected);
                    description += RtfHelper.GetBoolSectionDescription(Resources.FilterProtectedGroupOU, groupFilterSettings.GroupProtectedSelected);
                    description = RtfHelper.GetSectionDescription(Resources.ProtectedGroupFilter, description);
                    // Each filter section starts with an RTF paragraph break, so it sits on its
                    // own line after any earlier description text. The default mode returns an
                    // empty string.
                    description = @"\par" + description;
                    break;
                case GroupFilterMode.Group:
                    description += RtfHelper.GetBoolSectionDescription(Resources.Group, groupFilterSettings.SelectedGroup);
                    description = RtfHelper.GetSectionDescription(Resources.ProtectedGroupFilter, description);
                    description = @"\par" + description;
                    break;
                case GroupFilterMode.OU:
                    description += RtfHelper.GetBoolSectionDescription(Resources.OrganizationalUnit, groupFilterSettings.SelectedOU);
                    description = RtfHelper.GetSectionDescription(Resources.ProtectedGroupFilter, description);
                    description = @"\par" + description;
                    break;
                case GroupFilterMode.ComputerOU:
                    description += RtfHelper.GetBoolSectionDescription("Computer OU", groupFilterSettings.SelectedOU);
                    description = RtfHelper.GetSectionDescription(Resources.ProtectedGroupFilter, description);
                    description = @"\par" + description;
                    break;
                default:
                    break;
            }

            return description;
        }

        /// <summary>
        /// Returns a description from this configuration.
        /// </summary>
        /// <returns>A string containing the description of the group filter.</returns>
        public string GetGroupFilterDescription()
        {
            return GetGroupFilterDescription(GetGroupFilterSettings());
        }

        /// <summary>
        /// Add a specific string to the selected criteria (WHERE).
        /// </summary>
        /// <param name="valueText">The reference to the property to be analysed. If it has a list of values (comma separated), loads them in a IN criteria, otherwise it just adds a condition.</param>
        /// <param name="valueField">The name of the field in the table to construct the condition with.</param>
        /// <param name="predicate">The name of the field in String format to be comparared by the property passed.</param>
        /// <param name="specialOperator">The operator to be used when gets something with Joker characters to be LIKEn't a simple condition.</param>
        /// <returns>A string containing the condition.</returns>
        public string AddConditionWith(TypeBoolString valueText, string valueField, string predicate, string specialOperator)
        {
            // The doubled braces leave a literal {0} placeholder in the template, to be filled
            // later with the value. With predicate "AND", field "Name" and operator "=", the
            // template is "AND Name = {0}".
            string cndefault = string.Format("{0} {1} {2} {{0}}", predicate, valueField, specialOperator);
            // A comma in the value takes priority: the value is treated as a list even if it also
            // contains wildcards. Wildcards are checked only when there is no comma.
            if (valueText.Value != null && valueText.Value.Contains(","))
            {
                return AddConditionWithList(valueText, valueField, predicate);
            }
            else if (valueText.Value != null && (valueText.Value.Contains("*") || valueText.Value.Contains("?")))
            {
                return AddConditionWithJoker(valueText, cndefault, specialOperator);
            }
            else
            {
                return AddCondition(valueText, cndefault);
            }
        }

        /// <summary>
        /// Adds a With List condition to the final query to be sent to the server.
        /// </summary>
        /// <param name="valueText">The reference to the instance of the TypeBool component.</param>
        /// <param name="valueField">The column name to be used in the query.</param>
        /// <param name="predicate">The predicate in which case it will be used.</param>
        /// <returns>A new string containing the condition ready to be used in the final query.</returns>
        public string AddConditionWithList(TypeBoolString valueText, string valueField, string predicate)
        {
            string condition = string.Format(" {0} {1} IN ({{0}}) ", predicate, valueField);
            if ((valueText.Value != null) && (valueText.Value.Contains(",")))
            {
                // Single quotes are doubled so they stay inside the SQL literal, and all spaces
                // are removed before splitting on commas. For "a, b" this gives the IN list
                // 'a','b'.
                condition = string.Format(condition, "'" + valueText.Value.Replace("'", "''").Replace(" ", "").Replace(",", "','") + "'");
                return AddCondition(valueText, condition);
            }

            return AddCondition(valueText, condition);
        }

        /// <summary>
        /// Adds a With Joker condition to the final query to be sent to the server.
        /// </summary>
        /// <param name="valueText">The reference to the instance of the TypeBool component.</param>
        /// <param name="condition">The condition (with parameter marker) to be parsed to ANSI (LIKE).</param>
        /// <returns>A new string containing the condition ready to be used in the final query.</returns>
        public string AddConditionWithJoker(TypeBoolString valueText, string condition)
        {
            return AddConditionWithJoker(valueText, condition, "=");
        }

        /// <summary>
        /// Adds a With Joker condition to the final query to be sent to the server, passing the special operator.
        /// </summary>
        /// <param name="valueText">The reference to the instance of the TypeBool component.</param>
        /// <param name="condition">The condition (with parameter marker) to be parsed to ANSI (LIKE).</param>
        /// <param name="specialOperator">The special operator (like =).</param>
        /// <returns>A new string containing the condition ready to be used in the final query.</returns>
        public string AddConditionWithJoker(TypeBoolString valueText, string condition, string specialOperator)
        {
            // Wildcards are rewritten on a copy, so the caller's value keeps its '*' and '?'. '*'
            // becomes '%' and '?' becomes '_', following SQL LIKE syntax.
            if ((valueText.Value != null) && (valueText.Value.Contains("*") || valueText.Value.Contains("?")))
            {
                TypeBoolString tempValueText = new TypeBoolString { Enabled = valueText.Enabled, Value = valueText.Value };
                tempValueText.Value = tempValueText.Value.Replace("*", "%");
                tempValueText.Value = tempValueText.Value.Replace("?", "_");
                // Every occurrence of the operator text in the condition is replaced by LIKE. The
                // operator string therefore has to appear in the condition only where the
                // comparison is.
                condition = condition.Replace(specialOperator, "LIKE");
                return base.AddCondition(tempValueText, condition);
            }
            else
            {
                return base.AddCondition(valueText, condition);
            }
        }

        /// <summary>
        /// Overridden from base class
        /// </summary>
        public override object DataSource
        {
            get
            {
                QueryUserLock queryUserLock = new QueryUserLock(GetConnectionStringWithPassword(), m_DatabaseProvider, Query);

                return queryUserLock;
            }
        }

        /// <summary>
        /// This method returns the correct string containing the database provider.
        /// </summary>
        /// <returns>A string containing the database provider.</returns>
        protected string GetDatabaseProvider(string connectionString)
        {
            // A connection string naming OLEDB or MSDASQL selects the OleDb provider. Any other
            // string falls back to ODBC. The check is case-insensitive.
            if (connectionString.ToUpper().Contains("OLEDB") || connectionString.ToUpper().Contains("MSDASQL"))
            {
                return "System.Data.OleDb";
            }
            else
            {
                return "System.Data.Odbc";
            }
        }

        /// <summary>
        /// This method gets the intervalle of dates in DAYS (may be used to group the event days).
        /// </summary>
        /// <param name="conditions">The filtering conditions passed.</param>
        /// <returns>A string containing the intervalle in Decimal format (Days).</returns>
        public string GetIntervalle(string conditions)
        {
            return GetIntervalle(conditions, null);
        }

        /// <summary>
        /// This method gets the intervalle of dates in DAYS (may be used to group the event days).
        /// </summary>
        /// <param name="conditions">The filtering conditions passed.</param>
        /// <returns>A string containing the intervalle in Decimal format (Days).</returns>
        public string GetIntervalle(string conditions, System.Xml.XmlDocument xmlDocument)
        {
            DateTime[] minMaxDate;

            GetIntervalle(conditions, xmlDocument, out minMaxDate);

            // Any comma in the culture's output is replaced by a dot, so the day count can be
            // placed into a query or expression. A span of 1 day and 12 hours gives "1.5".
            return (minMaxDate[1] - minMaxDate[0]).TotalDays.ToString().Replace(",", ".");
        }

        /// <summary>
        /// This method returns the Array with Min/Max dates (conditions used to filter the search only).
        /// </summary>
        /// <param name="conditions">The filtering conditions passed.</param>
        /// <param name="MinMaxDate">The datetime array (overwrite).</param>
        public void GetIntervalle(string conditions, System.Xml.XmlDocument xmlDocument, out DateTime[] MinMaxDate)
        {
            // Both ends start at DateTime.MinValue. If neither the settings nor the query supply a
            // date, that value is kept.
            MinMaxDate = new DateTime[2];
            MinMaxDate[0] = DateTime.MinValue;
            MinMaxDate[1] = DateTime.MinValue;

            int beginMode = 0;
            int endMode = 0;

            if (xmlDocument == null)
            {
                // Getting summary section from configuration.
                XmlSection summarySection = GetSection(@"Configuration/DateTimeFrameSection");
                MinMaxDate[0] = summarySection.ReadDateTime(@"dateTimeBegin/DateTime", DateTime.MinValue);
                MinMaxDate[1] = summarySection.ReadDateTime(@"dateTimeEnd/DateTime", DateTime.MinValue);
                beginMode = summarySection.ReadInt("BeginMode", 0);
                endMode = summarySection.ReadInt("EndMode", 0);
            }
            else
            {
                System.Xml.XmlNode statisticReport1XmlNode = xmlDocument.SelectSingleNode("StatisticReport1/timeSection");
                MinMaxDate[0] = XmlDataHelper.ReadDateTime(statisticReport1XmlNode, "FromDateEdit", DateTime.MinValue);
                MinMaxDate[1] = XmlDataHelper.ReadDateTime(statisticReport1XmlNode, "ToDateEdit", DateTime.MinValue);
                // In the XML path, the mode depends on whether the base DateTimeBegin and
                // DateTimeEnd are set. The dates themselves come from the document nodes.
                beginMode = base.DateTimeBegin.Equals(DateTime.MinValue) ? 0 : 1;
                endMode = base.DateTimeEnd.Equals(DateTime.MinValue) ? 0 : 1;
            }

            // The database is queried only when at least one end is not fixed by the settings.
            // Mode 0 means that end is taken from the event data.
            if ((beginMode == 0) || (endMode == 0))
            {
                // The conditions string is appended as given, so it must be empty or a complete
                // WHERE clause.
                string query = string.Format(@"SELECT MIN(EventTime) as MinDate, MAX(EventTime) as MaxDate FROM UserLogonEvents {0} ", conditions);

                using (QueryDataSet queryResults = new QueryDataSet(GetConnectionStringWithPassword(), m_DatabaseProvider, query))
                {
                    if ((queryResults.Tables.Count > 0) && (queryResults.Tables["QueryResult"].Rows.Count > 0))
                    {
                        // A NULL MIN or MAX, as happens when no event matches, leaves that end at
                        // its earlier value.
                        if ((beginMode == 0) && (queryResults.Tables["QueryResult"].Rows[0]["MinDate"] != DBNull.Value))
                        {
                            MinMaxDate[0] = (DateTime)queryResults.Tables["QueryResult"].Rows[0]["MinDate"];
                        }
                        if ((endMode == 0) && (queryResults.Tables["QueryResult"].Rows[0]["MaxDate"] != DBNull.Value))
                        {
                            MinMaxDate[1] = (DateTime)queryResults.Tables["QueryResult"].Rows[0]["MaxDate"];
                        }
                    }
                }
            }
        }

        protected readonly string _SectionFilterName = Resources.ProtectedGroupFilter;
    }
    /// <summary>
    /// Base class for all UserLockConfigurations.
    /// </summary>
    public abstract class UserLockConfigBase : UserLockConfigBaseEx
    {
        /// <summary>
        /// Creates a new UserLockConfigBase.
        /// </summary>
        protected UserLockConfigBase()
            : base()
        { }

        /// <summary>
        /// Overrides base method to add additional pages.
        /// </summary>
        protected override void AddPages()
        {
            AddPage("ProtectedGroupFilterConfig", _SectionFilterName, typeof(ProtectedGroupFilterSection));
            base.AddPages();
        }
    }

    /// <summary>
    /// This configuration is of type Server Agent Distribution.
    /// </summary>
    [SrDisplay("AgentDistribution", "UserLockReportsServer", 1)]
    public class ServerAgentDistributionConfig : UserLockConfigBase
    {
        /// <summary>
        /// -1 means no filter was loaded. Description then omits the filter line, and DataSource
        /// falls to the default case and uses the supplied data source.
        /// </summary>
        private int Filter = -1;
        private TypeBool<string> Building = new TypeBool<string>();
        private TypeBool<string> Room = new TypeBool<string>();
        private TypeBool<string> OrganizationalUnit = new TypeBool<string>();

        readonly string _SectionName = Resources.Configuration;
        string ServerNameSelected = String.Empty;
        string[] ViewTypeId = new string[] { Resources.AllMachines };
        string[] FilterId = new string[] { Resources.DisplayAllMachines, Resources.DisplayOnlyDC, Resources.DisplayOnlyMachinesWithoutAgentInstalled, Resources.DisplayOnlyUnavailableMachines };

        private ViewAgentType ViewType;
        private UserLockServer _UserLockServer;
        private object _DataSource;

        #region Constructors
        /// <summary>
        /// Constructor to Config.
        /// </summary>
        public ServerAgentDistributionConfig()
        {
        }

        /// <summary>
        /// Creates a new reference to the ServerAgentDistributionConfig.
        /// </summary>
        /// <param name="dataSource">A data source.</param>
        /// <param name="serverName">The name of the selected server.</param>
        public ServerAgentDistributionConfig(object dataSource, string serverName)
            : this(dataSource, ViewAgentType.Machine, serverName)
        {
        }

        /// <summary>
        /// Creates a new reference to the ServerAgentDistributionConfig.
        /// </summary>
        /// <param name="dataSource">A data source.</param>
        /// <param name="viewAgentType">The type of the agent to be viewed.</param>
        /// <param name="serverName">The name of the selected server.</param>
        public ServerAgentDistributionConfig(object dataSource, ViewAgentType viewAgentType, string serverName)
        {
            _DataSource = dataSource;
            ViewType = viewAgentType;
            ServerNameSelected = serverName;
        }
        #endregion

        /// <summary>
        /// Adds the pages.
        /// </summary>
        protected override void AddPages()
        {
            // Add new custom pages and page options e.g configuration page.
            AddPage("ReportConfig", _SectionName, typeof(ServerAgentDistributionSection));
            AddPage("Reportlayout", Resources.ReportLayout, typeof(ReportLayoutSection), false);
            AddPage("DocumentGeneration", Resources.DocumentGeneration, typeof(DocumentGenerationSection), true, this.Title);
        }

        /// <summary>
        /// Loads the specified configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public override void Load(System.Xml.XmlDocument configuration)
        {
            // A configuration built with a data source keeps its constructor values and skips
            // reading the saved settings. This also leaves _UserLockServer unset.
            if (this._DataSource == null)
            {
                base.Load(configuration);

                // Getting auditing configuration.
                XmlSection filterSection = GetSection(@"Configuration/ServerAgentDistributionSection");

                ServerNameSelected = filterSection.ReadString("ServerNameSelected", String.Empty);
                _UserLockServer = new UserLockServer(ServerNameSelected);
                ViewType = (ViewAgentType)filterSection.ReadInt("ViewType", 0);
                // Filter indexes FilterId in Description: 0 for all machines, 1 for DCs only, 2
                // for machines without an agent, 3 for unavailable machines.
                Filter = filterSection.ReadInt("Filter", 0);
                Building = filterSection.ReadStringBool("Building", string.Empty);
                Room = filterSection.ReadStringBool("Room", string.Empty);
                OrganizationalUnit = filterSection.ReadStringBool("OrganizationalUnit", string.Empty);
            }
        }

        #region IDataSource Members
        /// <summary>
        /// Overridden from base class.
        /// </summary>
        public override string Query
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Overridden from base class to return the document.
        /// </summary>
        /// <returns>A ServerAgentDistributionReport.</returns>
        public override object GetDocument()
        {
            var serverAgentDistributionReport = new ServerAgentDistributionReport();

            // Both time bounds use LastCheckTime, so the report's time range spans the machines'
            // last check times.
            serverAgentDistributionReport.MinTimeField = "LastCheckTime";
            serverAgentDistributionReport.MaxTimeField = "LastCheckTime";

            PrepareEventReport(serverAgentDistributionReport);

            return serverAgentDistributionReport;
        }

        /// <summary>
        /// Overridden from base class.
        /// </summary>
        public override object DataSource
        {
            get
            {
                // Create a dataset and configure its result data table.
                DataSet dataSet = new DataSet();
                DataTable resultDataTable = new DataTable("QueryResult");
                resultDataTable.Columns.Add("AgentStatus", typeof(AgentStatus));
                resultDataTable.Columns.Add("AgentStatusText");
                resultDataTable.Columns.Add("AgentVersion");
                resultDataTable.Columns.Add("RolesText");
                resultDataTable.Columns.Add("LastCheckStatus", Type.GetType("System.Int32"));
                resultDataTable.Columns.Add("LastCheckStatusText");
                resultDataTable.Columns.Add("LastCheckTime", Type.GetType("System.DateTime"));
                resultDataTable.Columns.Add("MachineName");
                resultDataTable.Columns.Add("Building", typeof(String));
                resultDataTable.Columns.Add("Room", typeof(String));
                resultDataTable.Columns.Add("OrganisationalUnit", typeof(String));

                MachineStates machineStates;

                // Values 0 to 3 fetch from the server. Any other value, including the -1 initial
                // value, casts the constructor's data source to MachineStates.
                switch (Filter)
                {
                    case 1:
                        // Only DC.
                        machineStates = _UserLockServer.AgentDistributionDCOnly;
                        break;
                    case 2:
                        machineStates = _UserLockServer.AgentDistributionWithoutAgent;
                        break;
                    case 3:
                        machineStates = _UserLockServer.AgentDistributionUnavailable;
                        break;
                    case 0:
                        machineStates = _UserLockServer.AgentDistribution;
                        break;
                    default:
                        machineStates = (MachineStates)_DataSource;
                        break;
                }
                foreach (MachineState machineState in machineStates)
                {
                    // A disabled criterion always passes. An enabled one requires an exact match
                    // with the machine's value.
                    bool BuildingCondition =
                        Building.Enabled && !Building.Value.Equals(machineState.Building) ? false : true;
                    bool RoomCondition =
                        Room.Enabled && !Room.Value.Equals(machineState.Room) ? false : true;
                    bool OrganizationalUnitCondition =
                        OrganizationalUnit.Enabled && !OrganizationalUnit.Value.Equals(machineState.OrganisationalUnit) ? false : true;

                    if (BuildingCondition)
                    {
                        if (RoomCondition)
                        {
                            if (OrganizationalUnitCondition)
                            {
                                resultDataTable.Rows.Add(GetNewRow(machineState, resultDataTable.NewRow()));
                            }
                        }
                    }
                }

                dataSet.Tables.Add(resultDataTable);
                return dataSet;
            }
        }

        /// <summary>
        /// Gets a new row.
        /// </summary>
        /// <param name="machineState">State of the machine.</param>
        /// <param name="dataRow">The data row.</param>
        /// <returns>A new DataRow.</returns>
        private DataRow GetNewRow(MachineState machineState, DataRow dataRow)
        {
            dataRow["AgentStatus"] = machineState.AgentStatus;
            dataRow["AgentStatusText"] = EnumTranlater.Translate(machineState.AgentStatus);
            dataRow["AgentVersion"] = machineState.AgentVersion;
            dataRow["RolesText"] = EnumTranlater.Translate(machineState.Roles);
            dataRow["LastCheckStatus"] = machineState.LastCheckStatus;

            // LastCheckStatus holds a Win32 or RPC status code. Codes not listed here get an empty
            // text, while the numeric column keeps the raw value.
            switch (machineState.LastCheckStatus)
            {
                case 0: // ERROR_SUCCESS
                    dataRow["LastCheckStatusText"] = Resources.Success;
                    break;
                case 5: // ERROR_ACCESS_DENIED
                    dataRow["LastCheckStatusText"] = Resources.AccessDenied;
                    break;
                case 52: // ERROR_DUP_NAME
                case 1707: // RPC_S_INVALID_NET_ADDR
                    dataRow["LastCheckStatusText"] = Resources.InvalidAddress;
                    break;
                case 53: // ERROR_BAD_NETPATH
                    dataRow["LastCheckStatusText"] = Resources.Unreachable;
                    break;
                default:
                    dataRow["LastCheckStatusText"] = string.Empty;
                    break;
            }

            dataRow["LastCheckTime"] = machineState.LastCheckTime;
            dataRow["MachineName"] = machineState.MachineName;
            dataRow["Building"] = machineState.Building;
            dataRow["Room"] = machineState.Room;
            dataRow["OrganisationalUnit"] = machineState.OrganisationalUnit;

            return dataRow;
        }

        /// <summary>
        /// Overridden Description Property.
        /// </summary>
        public override string Description
        {
            get
            {
                // Get common event description.
                string description = string.Empty;

                // Summary section description.
                description += RtfHelper.GetBoolSectionDescription(
                    String.Format("{0}:", Resources.ServerName), ServerNameSelected);

                if (Filter != -1)
                {
                    description += RtfHelper.GetBoolSectionDescription(
                        String.Format("{0}:", Resources.Filter), FilterId[Filter]);
                }

                description += Building.AddConditionDescription(string.Format("{0}:", Resources.Building));
                description += Room.AddConditionDescription(string.Format("{0}:", Resources.Room));
                description += OrganizationalUnit.AddConditionDescription(string.Format("{0}:", Resources.OrganizationalUnit));

                // The section wrapper is added only when some text was produced. An empty
                // description goes on to the global descriptions unchanged.
                if (description != string.Empty)
                {
                    description = RtfHelper.GetSectionDescription(_SectionName, description);
                }

                return AddEventGlobalDescriptions(description);
            }
        }
        #endregion

        /// <summary>
        /// Defines the type of agent.
        /// </summary>
        public enum ViewAgentType
        {
            /// <summary>
            /// Defines the agent as machine.
            /// </summary>
            Machine = 0,

            /// <summary>
            /// Defines the agent as DC.
            /// </summary>
            DC,
        }
    }
}
