/*
 * Holds the settings for removing rows from an event table and runs that removal through
 * EventCleanerEngineBase, reporting progress to EventCleanerTrace. GenerateDocuments and Clean
 * both build a new engine from this object, which the engine then reads for provider, connection
 * string, password, Operation, DaysToKeep and TableName. GetDocumentForm builds the matching form
 * from the table name and cleaner name. The static GetDatabaseInformation reports the table's row
 * count, its earliest and latest EventTime, and the span between them in days.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using static ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;


namespace ObtaTia.DocumentConfigurations.DatabaseManager
{
    public class EventCleanerConfigBase : ObtaTia.DocumentConfigurations.DocumentConfigurations.DatabaseConfiguration, IEventCleanerConfig
    {
        private string tableName;

        /// <summary>
        /// Selects the engine's behaviour: RemoveOlderThan adds an EventTime filter, DoNothing
        /// skips the delete, and any other value deletes without a filter.
        /// </summary>
        [SerializeProperty(typeof(EventCleanerSectionBase))]
        public EventCleanOperation Operation { get; set; }

        /// <summary>
        /// Alias kept for serialization: reading or writing it goes straight to DaysToKeep, so a
        /// value stored under this name still sets DaysToKeep.
        /// </summary>
        [SerializeProperty(typeof(EventCleanerSectionBase))]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use DaysToKeep instead.")]
        public int ConfigurationDays { get { return DaysToKeep; } set { DaysToKeep = value; } }

        /// <summary>
        /// Age limit for RemoveOlderThan: rows whose EventTime is earlier than the current local
        /// time minus this many days are deleted, so a value of 30 keeps the last 30 days.
        /// </summary>
        public int DaysToKeep { get; set; }

        public DateTime LimitDate { get; set; }

        public DateTime EndDate { get; set; }

        public DateTime BeginDate { get; set; }

        public int Interval { get; set; }

        public int RecordCount { get; set; }

        /// <summary>
        /// Alias for TableName; both read and write the same backing field.
        /// </summary>
        [Obsolete("Use TableName instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string DatabaseName { get { return TableName; } set { TableName = value; } }

        /// <summary>
        /// Inserted as-is into the SQL text built by the engine and by GetDatabaseInformation.
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        public string EventCleanerName { get; set; }


        protected override void AddPages()
        {
            base.AddPages();
        }

        public override Object GetDocument()
        {
            return new EventCleanerEngineBase(this);
        }

        public override void GenerateDocuments(ref List<string> files)
        {
            // The files list is not touched; generating here means running the cleanup
            // synchronously.
            this.Clean();
        }

        /// <summary>
        /// Clean method
        /// </summary>
        public void Clean()
        {
            // A fresh engine is built on each call, and progress goes to the trace listener rather
            // than to a form.
            EventCleanerEngineBase logonCleaner = new EventCleanerEngineBase(this);
            logonCleaner.StartOperation(new EventCleanerTrace());
        }

        public override ObtaTia.DocumentLibrary.DocumentForms.DocumentForm GetDocumentForm()
        {
            return new EventCleanerFormBase(this.tableName, EventCleanerName);
        }

        public override Type GetDocumentFormType()
        {
            return typeof(EventCleanerFormBase);
        }

        public override string Description
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override string DescriptionReportFooter
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }



        /// <summary>
        /// Get database info
        /// </summary>
        /// <param name="cnx">
        /// DbConnectionEx
        /// </param>
        /// <param name="tableName">
        /// table name
        /// </param>
        public static void GetDatabaseInformation(DbConnectionEx cnx, string tableName, out string recordCount, out DateTime beginDate, out DateTime endDate, out string intervalDate)
        {
            // Defaults are set first so every out value is defined even when a query below throws.
            recordCount = string.Empty;
            beginDate = DateTime.MinValue;
            endDate = DateTime.MinValue;
            intervalDate = string.Empty;

            // The queries run in order, so if a later one fails the earlier outputs keep their
            // results; for example, the count may be filled while both dates stay MinValue.
            try
            {
                // Number of logon
                recordCount = QueryHelper.GetScalar(cnx, string.Format("SELECT COUNT(*) FROM {0}", tableName)).ToString();

                // Begin date of log
                beginDate = (DateTime)QueryHelper.GetScalar(cnx, string.Format("SELECT MIN(EventTime) FROM {0}", tableName));

                // End date of log
                endDate = (DateTime)QueryHelper.GetScalar(cnx, string.Format("SELECT MAX(EventTime) FROM {0}", tableName));

                // History datelog
                intervalDate = Convert.ToString(Math.Round((endDate - beginDate).TotalDays)) + " " + ObtaTia.DocumentConfigurations.Properties.Resources.Days;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; callers only see the default or partial values.
                string message = ex.Message;
            }
        }
    }
}
