/*
 * Deletes rows from the configured table according to the configuration's Operation and reports
 * the run to an IProgress listener. StartOperation passes its listener to ProcessDeleteRows, which
 * stores it in a field that InvokeProgressUpdate reads. The order of notifications is Start, End
 * with any error text, then Done.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using static ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator;
using ObtaTia.DocumentLibrary.DocumentForms;

namespace ObtaTia.DocumentConfigurations.DatabaseManager
{
    /// <summary>
    /// Class EventCleanerEngineBase
    /// </summary>
    class EventCleanerEngineBase
    {
        private IEventCleanerConfig eventCleanerConfig;
        private IProgress progress;

        /// <summary>
        /// Constructor
        /// </summary>
        public EventCleanerEngineBase(IEventCleanerConfig eventCleanerConfigBase)
        {
            this.eventCleanerConfig = eventCleanerConfigBase;
        }

        public void StartOperation(IProgress eventCleanerFormBase)
        {
            ProcessDeleteRows(eventCleanerFormBase);
        }

        /// <summary>
        /// Process DeleteRows
        /// </summary>
        public void ProcessDeleteRows(IProgress eventCleanerFormBase)
        {
            // Must be stored before any InvokeProgressUpdate call, because that method reads this
            // field.
            progress = eventCleanerFormBase;

            string errorMessage = string.Empty;

            // The database implementation is used only to format the cutoff time in the provider's
            // SQL syntax.
            DbImplementation dbImp = SqlGenerator.GetDatabaseImplementation(eventCleanerConfig.DatabaseProvider, DbConnectionEx.GetConnectionStringWithPassword(eventCleanerConfig.ConnectionString, eventCleanerConfig.Password));

            DatabaseConnectionSettings dbConnectionSettings = new DatabaseConnectionSettings(eventCleanerConfig.ConnectionString, 
                eventCleanerConfig.DatabaseProvider, eventCleanerConfig.Password);


            /*
             * Deleting all records
             */
            string sql = @"DELETE FROM {0} {1}";

            // WHERE clause
            string whereClause = string.Empty;
            if (eventCleanerConfig.Operation == EventCleanOperation.RemoveOlderThan)
            {
                // The cutoff uses local time; with DaysToKeep 30, rows older than the current time
                // minus 30 days match.
                whereClause = string.Format(" WHERE EventTime < {0} ",
                  SqlGenerator.GetSqlTime(DateTime.Now.AddDays(-Convert.ToDouble(eventCleanerConfig.DaysToKeep)), dbImp));
            }

            // Clean log
            sql = string.Format(sql, eventCleanerConfig.TableName, whereClause);

            // For DoNothing no connection is opened and only Done is reported.
            if (eventCleanerConfig.Operation != EventCleanOperation.DoNothing)
            {                

                using (DbConnection cnx = dbConnectionSettings.GetConnection())
                {
                    cnx.Open();

                    // Start is sent only once the connection has opened.
                    this.InvokeProgressUpdate((int)EventCleanerProgress.Start, null);

                    try
                    {                        
                        // Execute SQL log clean
                        QueryHelper.ExecuteNonQuery(cnx, sql);
                    }
                    catch (Exception ex)
                    {
                        // Delete errors are caught and sent as End's data; an empty string means
                        // the delete succeeded.
                        errorMessage = ex.Message;
                    }

                    this.InvokeProgressUpdate((int)EventCleanerProgress.End, errorMessage);
                }

            }

            // Done is reached in every case except when opening the connection throws, because
            // that exception leaves the method.
            this.InvokeProgressUpdate((int)EventCleanerProgress.Done, null);
        }

        /// <summary>
        /// Data update clean
        /// </summary>
        private void InvokeProgressUpdate(int message, object data)
        {
            // A null listener makes all notifications silent.
            if (this.progress != null)
            {
                this.progress.NotifyProgress(message, this, data);
            }
        }
    }
}
