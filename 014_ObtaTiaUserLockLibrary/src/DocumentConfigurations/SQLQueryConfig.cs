/*
 * Runs a free-form SQL text from the saved configuration against the report database and returns
 * the rows as a table shown in a data grid. Load fills the query text and a translator flag from
 * the SQLQuerySection node. GetDocument uses that flag to choose between a plain query table and
 * one that translates codes in the result rows. Load must run before GetDocument, because until
 * then the query text is null and the flag is false.
 */
using System;
using System.ComponentModel;
using System.Xml;

using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;

using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.XtraEditors;
using System.Data.SqlClient;
using System.Data.Common;
using System.Linq;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    // only used with UserLock
    [Icon(8)]
    [SrDisplay("SQLQueryConfig_Title", "UserLockAdvanced", 3)]
    public class SQLQueryConfig : DatabaseReportConfiguration
    {
        /// <summary>
        /// Query text read by Load; it is empty after Load when the saved section has no
        /// MemoEditQuery value.
        /// </summary>
        string MemoEditQuery;

        /// <summary>
        /// When true, GetDocument builds a QueryEventTable instead of a plain QueryDataTable; Load
        /// sets it to false when the setting is absent.
        /// </summary>
        bool EnableFieldTranslator;

        protected override void AddPages()
        {
            // The query page is registered before the base class pages.
            AddPage("ReportConfig", _SectionName, typeof(SQLQuerySection));
            base.AddPages();
        }

        public override void Load(XmlDocument configuration)
        {
            // The base load runs first; this class only adds the two values of its own section on
            // top of it.
            base.Load(configuration);
            XmlSection section = GetSection("Configuration/SQLQuerySection");
            this.MemoEditQuery = section.ReadString("MemoEditQuery", string.Empty);
            this.EnableFieldTranslator = section.ReadBool("EnableFieldTranslator", false);
        }

        public override string Query
        {
            get
            {
                return this.MemoEditQuery;
            }
        }

        public override object GetDocument()
        {
            QueryDataTable table = null;

            // Both branches pass the same connection string, provider and query; only the table
            // type differs. QueryEventTable is stored in a QueryDataTable variable, so it is one
            // of its subtypes.
            if (!this.EnableFieldTranslator)
            {
                // with database result - the sql engine transfer the data
                table = new ObtaTia.DocumentLibrary.DatabaseHelper.QueryDataTable(GetConnectionStringWithPassword(), m_DatabaseProvider, this.Query);
            }
            else
            {
                // result from database querying & codes translated in result rows
                table = new ObtaTia.UserLockLibrary.DatabaseHelper.QueryEventTable(GetConnectionStringWithPassword(), m_DatabaseProvider, this.Query);
            }

            // The result table is named after the configuration title.
            table.TableName = this.Title;

            return table;
        }

        protected override bool RawModeOnly
        {
            get
            {
                return true;
            }
        }

        public override DocumentForm GetDocumentForm()
        {
            DataGridForm form = new DataGridForm();
            return form;
        }

        public override Type GetDocumentFormType()
        {
            return typeof(DataGridForm);
        }

        public override string Profile
        {
            get
            {
                return "UserLock";
            }
        }

        public override string Description
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// For serialize
        /// </summary>
        readonly string _SectionName = Resources.Configuration;

    }
}
