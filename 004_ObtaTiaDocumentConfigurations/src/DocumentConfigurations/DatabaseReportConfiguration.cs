using System;
using System.Data;
using System.Data.Common;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentConfigurations.ConfigurationSections;
using ObtaTia.DocumentConfigurations.Properties;
using System.Windows.Forms;

namespace ObtaTia.DocumentConfigurations.DocumentConfigurations
{
    public abstract class DatabaseReportConfiguration : ReportConfiguration, IDatabaseConfiguration
    {
        protected string m_DatabaseProvider;
        protected string m_ConnectionString;
        protected SqlGenerator.DbImplementation _DatabaseImplementation;

        protected DatabaseReportConfiguration()
        {
            _DatabaseImplementation = SqlGenerator.DbImplementation.NotDetected;
        }

        #region Member variables and properties

        #region DatabaseSection
        /// <summary>
        /// Assembly qualified name for the provider factory class.
        /// Example: System.Data.SqlClient.SqlClientFactory, System.Data, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089
        /// </summary>
        [SerializeProperty(typeof(DatabaseSection))]
        public string DatabaseProvider
        {
            get
            {
                return m_DatabaseProvider;
            }
            set
            {
                //only calculate it again if needed
                if (m_DatabaseProvider == value)
                    return;
                _DatabaseImplementation = SqlGenerator.DbImplementation.NotDetected;
                m_DatabaseProvider = value;
            }
        }
        /// <summary>
        /// The connection string needed to connect to the database.
        /// Example: Data source=MyServer;Initial Catalog=Some_Database_Name;Integrated Security=SSPI;
        /// </summary>
        [SerializeProperty(typeof(DatabaseSection))]
        public string ConnectionString
        {
            get
            {
                return m_ConnectionString;
            }
            set
            {
                //only calculate it again if needed
                if (m_ConnectionString == value)
                    return;
                _DatabaseImplementation = SqlGenerator.DbImplementation.NotDetected;
                m_ConnectionString = value;
            }
        }
        [SerializeProperty(typeof(DatabaseSection))]
        public string Password { get; set; }
        #endregion DatabaseSection

        #region DocumentGenerationSection
        [SerializeProperty(typeof(DocumentGenerationSection))]
        public override TypeBool<string> FileToGenerate1 { get; set; }
        [SerializeProperty(typeof(DocumentGenerationSection))]
        public override TypeBool<string> FileToGenerate2 { get; set; }
        [SerializeProperty(typeof(DocumentGenerationSection))]
        public override TypeBool<string> FileToGenerate3 { get; set; }
        #endregion DocumentGenerationSection

        #region ReportLayoutSection
        [SerializeProperty(typeof(ReportLayoutSection))]
        public override bool RawData
        {
            get { return base.RawData; }
            set { base.RawData = value; }
        }
        #endregion ReportLayoutSection

        #endregion Member variables and properties

        #region Variables
        public DatabaseConnectionSettings DatabaseSettings
        {
            // A new settings object is built on each read, holding the password as it is kept in
            // memory.
            get { return new DatabaseConnectionSettings(m_ConnectionString, m_DatabaseProvider, Password); }
        }
        public SqlGenerator.DbImplementation DatabaseImplementation
        {
            get
            {
                // The implementation is worked out lazily and cached. Setting the provider or
                // connection string resets it to Unknown. With an empty connection string it stays
                // Unknown, and detection is tried again on the next read.
                if (_DatabaseImplementation == SqlGenerator.DbImplementation.NotDetected && m_ConnectionString != null && m_ConnectionString.Length != 0)
                { 
                    // Detection uses the connection string with the password included, because
                    // connecting can require it.
                    _DatabaseImplementation = SqlGenerator.GetDatabaseImplementation(m_DatabaseProvider, GetConnectionStringWithPassword());
                }
                return _DatabaseImplementation;
            }
        }
        #endregion Variables

        public abstract string Query { get; }

        #region Functions

        #region Loading and saving document configurations
        protected override void AddPages()
        {
            // The database page is added first, then the layout page, which is skipped when only
            // raw mode is allowed, then the generation page. The boolean argument is false for the
            // first two pages and true for the last.
            AddPage("Database", Resources.Database, typeof(DatabaseSection), false, Profile);
            if (!RawModeOnly)
                AddPage("Reportlayout", Resources.ReportLayout, typeof(ReportLayoutSection), false);
            AddPage("DocumentGeneration", Resources.DocumentGeneration, typeof(DocumentGenerationSection), true, Title);
        }


        public override void Load(XmlDocument configuration)
        {
            base.Load(configuration);

            // Loading leaves the password as it is stored, encrypted under the section name. It is
            // decrypted here so that it is held in plain text in memory.
            Password = EncryptDecryptString(false, Password, typeof(DatabaseSection).Name);
            // The raw backing fields are written directly, so the cached implementation is not
            // reset here. If it was already resolved before Load, it keeps its old value.
            m_ConnectionString = ReadString("Configuration/DatabaseSection/ConnectionString", "");
            // With no provider saved, the default is the ODBC provider name.
            m_DatabaseProvider = ReadString("Configuration/DatabaseSection/DatabaseProvider", "System.Data.Odbc");

            // DisableRawMode overrides the saved setting, so raw data cannot be switched on from
            // the file.
            RawData = !DisableRawMode && ReadBool("Configuration/ReportLayoutSection/RawData", false);
            SimplifiedDesign = ReadBool("Configuration/ReportLayoutSection/SimplifiedDesign", false);
            // The generated file targets are only read back in silent mode, so otherwise they stay
            // as they were.
            if (SilentMode)
            {
                XmlSection section = GetSection("Configuration/DocumentGenerationSection");
                FileToGenerate1 = section.ReadStringBool("FileToGenerate1", null);
                FileToGenerate2 = section.ReadStringBool("FileToGenerate2", null);
                FileToGenerate3 = section.ReadStringBool("FileToGenerate3", null);
            }            
        }

        public override void Save(XmlNode xmlConfigurationNode)
        {
            base.Save(xmlConfigurationNode);
            // The base Save writes the properties. The password is then written again in encrypted
            // form, which replaces any plain text that may have been written before it.
            WriteString("Configuration/DatabaseSection/Password", EncryptDecryptString(true, Password, typeof(DatabaseSection).Name));
        }
        #endregion

        public override string DebugInformation
        {
            get
            {
                // Building the query can throw when the settings are incomplete. Debug output then
                // shows a message and does not throw.
                try 
                {
                    return Query;
                }
                catch 
                {
                    return "Exception while generating the query";
                }
            }
        }

        #region The DataSource

        protected virtual void PrepareDatabaseReport(ReportBase report)
        {
            // Each read of DataSource builds a new QueryDataTable, so it is read once and kept.
            object oDataSource = DataSource;
            // The report is assumed to derive from XtraReportBase, so this cast throws if it does
            // not.
            if (oDataSource != null)
                ((XtraReportBase)report).DataSource = oDataSource;            
            report.Description = Description;
            report.Title = Title;
            report.DescriptionReportFooter = DescriptionReportFooter;
            report.WorkerThread = WorkerThread;
            report.ReportForm = DocumentForm;
            report.SimplifiedDesign = SimplifiedDesign;
        }

        #region Numeric conditions
        public string AddFieldCondition(TypeBool<double> valueBool, string fieldName)
        {
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, "{0} = {1}", fieldName, valueBool.InternalValue);
            return String.Empty;
        }
        public string AddCondition(TypeBool<double> valueBool, string template)
        {
            return AddCondition(valueBool, template, string.Empty);
        }
        public string AddCondition(TypeBool<double> valueBool, string template, string param)
        {
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, template, valueBool.InternalValue, param);
            return String.Empty;
        }
        public string AddCondition(TypeBoolOp<double> valueBool, string template)
        {
            return AddCondition(valueBool, template, "");
        }
        public string AddCondition(TypeBoolOp<double> valueBool, string template, string param)
        {
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, template, valueBool.TextOperator, valueBool.Value, param);
            return String.Empty;
        }
        public string AddCondition(TypeBoolOp<double> valueBool, string template, string param, string value)
        {
            // Same slots as above, but the caller's preformatted value text takes the place of the
            // stored value and is inserted without escaping.
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, template, valueBool.TextOperator, value, param);
            return String.Empty;
        }

        public string AddFieldCondition(TypeBool<int> valueBool, string fieldName)
        {
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, "{0} = {1}", fieldName, valueBool.InternalValue);
            return String.Empty;
        }
        public string AddCondition(TypeBool<int> valueBool, string template)
        {
            return AddCondition(valueBool, template, string.Empty);
        }
        public string AddCondition(TypeBool<int> valueBool, string template, string param)
        {
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, template, valueBool.InternalValue, param);
            return String.Empty;
        }
        public string AddCondition(TypeBoolOp<int> valueBool, string template)
        {
            return AddCondition(valueBool, template, "");
        }
        public string AddCondition(TypeBoolOp<int> valueBool, string template, string param)
        {
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, template, valueBool.TextOperator, valueBool.Value, param);
            return String.Empty;
        }
        public string AddCondition(TypeBoolOp<int> valueBool, string template, string param, string value)
        {
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, template, valueBool.TextOperator, value, param);
            return String.Empty;
        }

        public string AddFieldCondition(TypeBool<long> valueBool, string fieldName)
        {
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, "{0} = {1}", fieldName, valueBool.InternalValue);
            return String.Empty;
        }
        public string AddCondition(TypeBool<long> valueBool, string template)
        {
            return AddCondition(valueBool, template, string.Empty);
        }
        public string AddCondition(TypeBool<long> valueBool, string template, string param)
        {
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, template, valueBool.InternalValue, param);
            return String.Empty;
        }
        public string AddCondition(TypeBoolOp<long> valueBool, string template)
        {
            return AddCondition(valueBool, template, "");
        }
        public string AddCondition(TypeBoolOp<long> valueBool, string template, string param)
        {
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, template, valueBool.TextOperator, valueBool.Value, param);
            return String.Empty;
        }
        public string AddCondition(TypeBoolOp<long> valueBool, string template, string param, string value)
        {
            if (valueBool.Enabled)
                return string.Format(_Convert.NeutralProvider, template, valueBool.TextOperator, value, param);
            return String.Empty;
        }
        #endregion

        #region EncodeStrings - makes it a valid sql statement
        /// <summary>
        /// Function to make a string an valid string for a Sql-Query
        /// </summary>
        /// <param name="valueBool">The TypeBool with a string value</param>
        /// <param name="fieldName">The field that should be compared to the value</param>
        /// <returns>A valid String for the Sql Query</returns>
        public string AddFieldCondition(TypeBoolString valueBool, string fieldName)
        {
            if (valueBool.Enabled)
            {
                // This Format has no culture provider, but only strings are formatted, so the
                // culture has no effect.
                return string.Format("{0} = {1}", fieldName,
                    EncodeString(valueBool.InternalValue));
            }
            return String.Empty;
        }
        /// <summary>
        /// Function to make a string an valid string for a Sql-Query
        /// </summary>
        /// <param name="valueBool">The TypeBool with a string value</param>
        /// <param name="template">The string template to use</param>
        /// <returns>A valid String for the Sql Query</returns>
        public string AddCondition(TypeBoolString valueBool, string template)
        {
            return AddCondition(valueBool, template, string.Empty);
        }
        /// <summary>
        /// Function to make a string an valid string for a Sql-Query
        /// </summary>
        /// <param name="valueBool">The TypeBool with a string value</param>
        /// <param name="template">The string template to use. Make sure you insert a '{0}' in your string</param>
        /// <param name="param">An optional parameter to make patterns out of the resulting string. Make sure you insert a '{1}' in your string</param>
        /// <returns>A valid String for the Sql Query</returns>
        public string AddCondition(TypeBoolString valueBool, string template, string param)
        {
            if (valueBool.Enabled)
            {
                // Placeholders inside quotes are replaced first, so "'%{0}%'" turns into one
                // encoded literal and is not left as a quote around an encoded value.
                EncodeStringTemplate(ref template, valueBool.InternalValue);

                // When the template still holds {0} or {1} outside quotes, the value is encoded
                // again and put in place. Single quotes in param are doubled. If no placeholder is
                // left, the template is returned as it stands, because Format would change
                // nothing.
                if (template.Contains("{0}") || template.Contains("{1}"))
                    return string.Format(_Convert.NeutralProvider, template, EncodeString(valueBool.InternalValue), param != null ? param.Replace("'", "''") : null);
                return template;
            }
            return String.Empty;
        }
        /// <summary>
        /// Function to make a string an valid string for a Sql-Query
        /// </summary>
        /// <param name="valueBool">The TypeBool with a string value</param>
        /// <param name="fieldName">The field that should be compared to the value</param>
        /// <returns>A valid String for the Sql Query</returns>
        public string AddFieldCondition(TypeBool<string> valueBool, string fieldName)
        {
            return AddFieldCondition((TypeBoolString)valueBool, fieldName);
        }
        /// <summary>
        /// Function to make a string an valid string for a Sql-Query
        /// </summary>
        /// <param name="valueBool">The TypeBool with a string value</param>
        /// <param name="template">The string template to use</param>
        /// <returns>A valid String for the Sql Query</returns>
        public string AddCondition(TypeBool<string> valueBool, string template)
        {
            return AddCondition((TypeBoolString)valueBool, template, string.Empty);
        }
        /// <summary>
        /// Function to make a string an valid string for a Sql-Query
        /// </summary>
        /// <param name="valueBool">The TypeBool with a string value</param>
        /// <param name="template">The string template to use. Make sure you insert a '{0}' in your string</param>
        /// <param name="param">An optional parameter to make patterns out of the resulting string. Make sure you insert a '{1}' in your string</param>
        /// <returns>A valid String for the Sql Query</returns>
        public string AddCondition(TypeBool<string> valueBool, string template, string param)
        {
            return AddCondition((TypeBoolString)valueBool, template, param);
        }

        /// <summary>
        /// Function to make a string an valid string for a Sql-Query
        /// </summary>
        /// <param name="valueBool">The TypeBoolOp with a string and operator value</param>
        /// <param name="template">The string template to use</param>
        /// <returns>A valid String for the Sql Query</returns>
        public string AddCondition(TypeBoolOpString valueBool, string template)
        {
            return AddCondition(valueBool, template, string.Empty);
        }
        /// <summary>
        /// Function to make a string an valid string for a Sql-Query
        /// </summary>
        /// <param name="valueBool">The TypeBoolOp with a string and operator value</param>
        /// <param name="template">The string template to use. Make sure you insert a '{0}' in your string</param>
        /// <param name="param">An optional parameter to make patterns out of the resulting string. Make sure you insert a '{2}' in your string</param>
        /// <returns>A valid String for the Sql Query</returns>
        public string AddCondition(TypeBoolOpString valueBool, string template, string param)
        {
            if (valueBool.Enabled)
            {
                // Here {1} is the value slot and {0} is the operator, so only literals holding {1}
                // are rewritten.
                EncodeStringTemplate(ref template, valueBool.InternalValue, "{1}");
                // The format arguments are {0} operator, {1} encoded value and {2} param, with
                // single quotes in param doubled. A null param formats as an empty string.
                return string.Format(_Convert.NeutralProvider, template, valueBool.TextOperator,
                    EncodeString(valueBool.InternalValue), param != null ? param.Replace("'", "''") : null);
            }
            return String.Empty;
        }
        /// <summary>
        /// Function to make a string an valid string for a Sql-Query
        /// </summary>
        /// <param name="valueBool">The TypeBoolOp with a string and operator value</param>
        /// <param name="template">The string template to use</param>
        /// <returns>A valid String for the Sql Query</returns>
        public string AddCondition(TypeBoolOp<string> valueBool, string template)
        {
            return AddCondition((TypeBoolOpString)valueBool, template);
        }
        /// <summary>
        /// Function to make a string an valid string for a Sql-Query
        /// </summary>
        /// <param name="valueBool">The TypeBoolOp with a string and operator value</param>
        /// <param name="template">The string template to use. Make sure you insert a '{0}' in your string</param>
        /// <param name="param">An optional parameter to make patterns out of the resulting string. Make sure you insert a '{2}' in your string</param>
        /// <returns>A valid String for the Sql Query</returns>
        public string AddCondition(TypeBoolOp<string> valueBool, string template, string param)
        {
            return AddCondition((TypeBoolOpString)valueBool, template, param);
        }

        protected void EncodeStringTemplate(ref string template, string internalValue)
        {
            EncodeStringTemplate(ref template, internalValue, "{0}");
        }
        protected void EncodeStringTemplate(ref string template, string internalValue, string arg)
        {
            int findStart = -1;
            //When arg.Equals("{1}") the outputtemplate is different compared to when arg.Equals("{0}")
            string searchTemplate = template.Replace("'", "|"), outputTemplate = string.Empty;
            bool changed = false;
            // Each pass rewrites one quoted literal that holds the placeholder given by arg. A
            // literal that lacks the placeholder is blanked in the search copy and skipped, so a
            // later literal that does hold it is still rewritten.
            while (searchTemplate.IndexOf("|") >= 0)
            {
                findStart = searchTemplate.IndexOf("|");
                // With an odd number of quotes, the second IndexOf returns -1, so findIndex
                // becomes 0. Substring then gets a negative length and throws.
                int findIndex = searchTemplate.IndexOf("|", findStart + 1) + 1;
                // Both copies of the template have the same length, so positions found in the
                // search copy also apply to the real template.
                string tplToReplace = template.Substring(findStart, findIndex - findStart);
                string tplToSearchOn = searchTemplate.Substring(findStart, findIndex - findStart);
                if (tplToReplace.Contains("{0}") && arg.Equals("{0}"))
                {
                    // The quotes are stripped and the value is put in place of {0}. For template
                    // "name LIKE '%{0}%'" and value "ab", this gives %ab%. EncodeString then turns
                    // it back into one encoded literal.
                    outputTemplate = string.Format(tplToReplace.Replace("'", ""), internalValue);
                    changed = true;
                }
                if (tplToReplace.Contains("{1}") && arg.Equals("{1}"))
                {
                    // For operator templates the value sits at {1}, since {0} is the operator. It
                    // is renamed to {0} so a single-argument Format can fill it.
                    outputTemplate = string.Format(tplToReplace.Replace("'", "").Replace("{1}", "{0}"), internalValue);
                    changed = true;
                }
                if (!changed)
                {
                    searchTemplate = searchTemplate.Remove(findStart, findIndex - findStart).Insert(findStart, new string(' ', findIndex - findStart));
                    continue;
                }

                // The search copy gets the same replacement as the template, without the '|' swap.
                // Any quotes the encoder adds do not show as '|', and a '|' in the value is blanked,
                // so that literal is not matched again.
                searchTemplate = searchTemplate.Replace(tplToSearchOn, string.Format("{0}", EncodeString(outputTemplate)).Replace("|", " "));
                template = template.Replace(tplToReplace, string.Format(_Convert.NeutralProvider, "{0}", EncodeString(outputTemplate)));
                changed = false;
            }
        }

        protected string EncodeString(string value)
        {
            return SqlGenerator.EncodeString(value, DatabaseImplementation);
        }
        protected string EncodeString(string value, string conditionComplexe)
        {
            return SqlGenerator.EncodeString(value, conditionComplexe, DatabaseImplementation);
        }
        #endregion

        #region Fields comparision and specific field types functions
        protected string GetSqlTime(DateTime dateTime)
        {
            return SqlGenerator.GetSqlTime(dateTime, DatabaseImplementation, SqlGenerator.DateTimeImplementation.Date);
        }
        protected string GetSqlTime(string fieldName)
        {
            return SqlGenerator.GetSqlTime(fieldName, DatabaseImplementation);
        }
        protected string GetSqlTime(DateTime dateTime, SqlGenerator.DateTimeImplementation dateTimeImplementation)
        {
            return SqlGenerator.GetSqlTime(dateTime, DatabaseImplementation, dateTimeImplementation);
        }
        protected string SqlBitOr(string fieldName, int bitOrder)
        {
            return SqlGenerator.SqlBitOr(fieldName, bitOrder, DatabaseImplementation);
        }
        protected string SqlBitExtraction(string fieldName, int bitOrder)
        {
            return SqlGenerator.SqlBitExtraction(fieldName, bitOrder, DatabaseImplementation);
        }
        protected string GetSqlCast(string field, string data_type)
        {
            return SqlGenerator.GetSqlCast(field, data_type, DatabaseImplementation);
        }
        protected string SqlConvertInt(string value)
        {
            return SqlGenerator.SqlConvertInt(value, DatabaseImplementation);
        }
        #endregion

        /// <summary>
        /// Fields that can be effectively used to change the order of the data
        /// </summary>
        public virtual SortGroupField[] GroupFields
        {
            // Null means the report offers no grouping choices.
            get { return null; }
        }
        public virtual SortGroupField[] SortFields
        {
            get { return null; }
        }
        /// <summary>
        /// Field name that is used to identify the snapshots at the MSSQl
        /// </summary>
        public virtual string SnapshotIdField
        {
            // This is the default name of the id column used by GetSnapshot. Override it when the
            // table uses another column name.
            get { return "id_snapshot"; }
        }

        /// <summary>
        /// Retrieves the value of the snapshot to take
        /// </summary>
        /// <param name="section">The var for the selected XmlSection</param>
        /// <param name="controlName">The CheckEdit used to check if the snapshot was selected</param>
        /// <param name="snapshotTable">The datatable with all the information about the snapshots</param>
        /// <returns>The compare id of the selected snapshot</returns>
        public int GetSnapshot(XmlSection section, string controlName, DataTable snapshotTable)
        {
            return GetSnapshot(section, controlName, snapshotTable, SnapshotIdField);
        }
        /// <summary>
        /// Retrieves the value of the snapshot to take
        /// </summary>
        /// <param name="section">The var for the selected XmlSection</param>
        /// <param name="controlName">The CheckEdit used to check if the snapshot was selected</param>
        /// <param name="snapshotTable">The datatable with all the information about the snapshots</param>
        /// <returns>The compare id of the selected snapshot</returns>
        public static int GetSnapshot(XmlSection section, string controlName, DataTable snapshotTable, string snapshotIdField)
        {
            int nSnapshotNumber = section.ReadInt(controlName + "/Number", -1);
            int nRelativeNumber = section.ReadInt(controlName + "/RelativePosition", -1);
            // RelativePosition counts back from the last row, where 0 is the newest snapshot,
            // assuming the table is ordered oldest first. With 5 rows and position 1, row 3 is
            // taken. If the position is out of range, the stored absolute Number is used, and -1
            // when none is saved.
            if (nRelativeNumber > -1 && nRelativeNumber < snapshotTable.Rows.Count)
            {
                // The cast throws if the id column is not a boxed int.
                nSnapshotNumber = (int)snapshotTable.Rows[snapshotTable.Rows.Count - nRelativeNumber - 1][snapshotIdField];
            }
            return nSnapshotNumber;
        }

        /// <summary>
        /// Override this property to disable the raw mode. NOTE: This property takes precedence over the RawModeOnly property of the report.
        /// </summary>
        protected virtual bool DisableRawMode
        {
            get { return false; }
        }
        /// <summary>
        /// Override this property to disable all but the raw mode in the design tab of the configuration window.
        /// </summary>
        protected virtual bool RawModeOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Override this property to disable the filter, based on computer. This is false for Output Processors, as they have their own computer filter
        /// </summary>
        public virtual bool DisplaySectionComputerFilter
        {
            get { return true; }
        }

        /// <summary>
        /// A field the user can pick for sorting or grouping. NeededTable and NeededCondition carry
        /// the extra table and condition that using this field requires.
        /// </summary>
        public class SortGroupField
        {
            public string DisplayName;
            public string FieldName;
            public string NeededTable;
            public string NeededCondition;

            public bool GroupField;
            public bool NeededGroupField;

            public SortGroupField(string displayName, string fieldName)
                : this(displayName, fieldName, false)
            { }
            public SortGroupField(string displayName, string fieldName, bool groupField)
                : this(displayName, fieldName, groupField, null, null, false)
            { }
            public SortGroupField(string displayName, string fieldName, bool groupField, string neededTable, string neededCondition)
                : this(displayName, fieldName, groupField, neededTable, neededCondition, false)
            { }
            public SortGroupField(string displayName, string fieldName, bool groupField, string neededTable, string neededCondition, bool neededGroupField)
            {
                DisplayName = displayName;
                FieldName = fieldName;
                GroupField = groupField;
                NeededTable = neededTable;
                NeededCondition = neededCondition;
                NeededGroupField = neededGroupField;
            }
        }

        protected string GetConnectionStringWithPassword()
        {
            return DbConnectionEx.GetConnectionStringWithPassword(m_ConnectionString, Password);
        }

        public override object DataSource
        {
            get
            {
                // A new query table is made on every read, using the current Query and the
                // connection string with the password included.
                return new QueryDataTable(GetConnectionStringWithPassword(), m_DatabaseProvider, Query);
            }
        }

        /// <summary>
        /// Used for comparing results of a query with its view (will first compare all fields, and then grouping them, if satisfied)
        /// </summary>
        public class FieldsToCompare
        {
            public string DisplayName;
            public string SelectField;
            public string FromField;
            public string WhereField;
            public string DiffField;
            public FieldsToCompare(string displayName, string selectField, string fromField, string whereField, string diffField)
            {
                DisplayName = displayName;
                SelectField = selectField;
                FromField = fromField;
                WhereField = whereField;
                DiffField = diffField;
            }
        }
            
        #endregion
        #endregion
    }
}
