using System;
using System.Linq;
using System.Data;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.Base
{
    /// <summary>
    /// This is an abstract class to transmit data to a provider. The provider might be a file, a
    /// database, a socket, or something else.  The base class is designed to be inherited and overridden with the 
    /// actual routine for loading data.  All data processing will happen 
    /// within <seealso cref="LoadDataFromRoutine"/>, which stores the collected data in a DataSet <seealso cref="DataSet"/>.
    /// <note>This class is also very good at collecting data from different sources and consolidating 
    /// them into a single <see cref="DataSet"/>.</note>
    /// </summary>
    public abstract class DataTransmitter
    {
        /// <summary>
        /// Index into the DataSet's Tables collection used by the parameterless GetNewRow; it
        /// starts at 0, so that overload reads the first table added.
        /// </summary>
        private int _DefaultTable = 0;
        /// <summary> A time stamp to prevent too many status calls from being made</summary>
        private DateTime _LastNotification;

        /// <summary>
        /// The routine must specify a delegate function to process the data set at time intervals.
        /// The function is designed to pass this instance of the class and a reference to the dataset.  The program
        /// will reinstate the passed DataSet with the modified one as it returns.  This allows external methods
        /// to take a DataSet and replace it during the collection of data.  This is safe because the transmitter should
        /// always use the class variable and never the function parameter.
        /// </summary>
        protected System.Data.DataSet _DataSet;
        
        /// <summary>
        /// Routine to call for data processing on a DataSet. This delegate routine is specified by a client application.
        /// The routine specified by this delegate will be called occasionally or at the end of the data load process.  The client
        /// application can't be expected to re-assign a null DataSet whenever it wants to process its data.  The DataIncrements
        /// will tell the data transmitter when it is time to call it and work with what it has.
        /// </summary>
        public delegate void ProcessDataSetRoutine(ref  System.Data.DataSet dataSet);

        /// <summary>
        /// For the transmitter to report on its status, it will track how many items were sent.  The client can monitor
        /// this status on a regular basis with the notification routine.
        /// </summary>
        /// <param name="totalRecords"></param>
        /// <param name="tables"></param>
        /// <param name="tableRecords"></param>
        public delegate void RecordNotificationRoutine(int totalRecords, int tables, int tableRecords,string currentTable, string currentRecord);

        /// <summary>
        /// Total amount of records transferred to the data store.
        /// </summary>
        protected int _TotalRecords = 0;

        /// <summary>
        /// A counter to count the number of records being sent to the data store.  This is only used 
        /// against the DataIncrement value for reporting.
        /// </summary>
        private int _CurrentRecords = 0;

        /// <summary>
        /// A constructor that will initialize objects
        /// </summary>
        public DataTransmitter() { _LastNotification = DateTime.Now; }

        /// <summary>
        /// Gets or sets the routine that will process the dataset when data increments are met.  This routine can be
        /// to save data to a database, merge data with another table, compress data, or whatever else you can think of.
        /// </summary>
        public ProcessDataSetRoutine ProcessDataSet { get; set; }


        /// <summary>
        /// Gets the routine that will be used to send messages about the progress of data.
        /// </summary>
        public RecordNotificationRoutine RecordNotification { get; set; }

        /// <summary>
        /// A routine to create a data row with the right specifications
        /// </summary>
        /// <param name="tableName">Name of the table that will contain the new data row.</param>
        /// <returns></returns>
        public DataRow GetNewRow(string tableName)
        {
            // An unknown table name gives a null table here, so the call throws a
            // NullReferenceException rather than returning null.
            return _DataSet.Tables[tableName].NewRow();
        }

        /// <summary>
        /// Look up a row in its keyed index
        /// </summary>
        /// <param name="tableName">Name of the table that contains th row</param>
        /// <param name="key">Key of the row</param>
        /// <returns></returns>
        public DataRow GetRow(string tableName, string key)
        {
            // Find requires the table to have a primary key; with no key set, Rows.Find throws
            // instead of returning null.
            DataTable table = _DataSet.Tables[tableName];
            DataRow row = table.Rows.Find(key);
            // A missing key yields a detached new row, not null; callers must still add it with
            // AddRecord or it never reaches the table.
            return row ?? table.NewRow();
        }


        /// <summary>
        /// Gets or sets the default table.
        /// </summary>
        public int DefaultTable
        {
            get { return _DefaultTable; }
            set { _DefaultTable = value; }
        }

        /// <summary>
        ///  A quick method to return a new row without specifying the table.
        ///  This method will only work if a table has first been added.
        /// </summary>
        /// <returns></returns>
        public DataRow GetNewRow()
        {
            // Relies on DefaultTable being a valid index; with no tables in the DataSet this
            // throws IndexOutOfRangeException.
            return _DataSet.Tables[DefaultTable].NewRow();
        }

        /// <summary>
        /// Increment the records count of successful records processed
        /// </summary>
        private void RecordAdded()
        {
            //increment the counts
            _TotalRecords++;
            // _CurrentRecords is the batch counter and is reset after each flush, while
            // _TotalRecords keeps growing for the whole load.
            _CurrentRecords++;
            // Notification runs before the flush check, so the reported table count is the batch
            // count before any reset.
            NotifyRecordAdded();

            //call the ProcessDataSet function when we hit the data increment count.  This ensures that we never have to 
            //gather more the data increment count before it notifies of movement
            if (_CurrentRecords >= 5000 && ProcessDataSet != null)
            {
                //reset the record count
                _CurrentRecords = 0;
                // The handler may swap in a new DataSet through the ref argument, and the field is
                // updated in place, so later rows go to the replacement. If no handler is set, the
                // counter is never reset and the check fires on no later row.
                ProcessDataSet(ref _DataSet);
            }
        }

        /// <summary>
        /// To be safe, of the only route to give notification
        /// </summary>
        protected void NotifyRecordAdded()
        {
            //we only want to notify every 1/10 of a second or so.  This is the TimeSpan value for 1/10 of a second
            if (RecordNotification != null && DateTime.Now >
                _LastNotification.Add(new TimeSpan(1000000)))
            {
                // Table count is always reported as 0 and the table and record names as "?";
                // listeners cannot rely on them.
                RecordNotification(_TotalRecords, 0, _CurrentRecords, "?", "?");
                // The stamp is only refreshed when a notification is sent, so at most one call
                // goes out per tenth of a second, however fast rows arrive.
                _LastNotification = DateTime.Now;
            }

        }

        /// <summary>
        /// Add a record to the selected table
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="row"></param>
        public void AddRecord(string tableName, DataRow row)
        {
            //add the record to the table in the dataset
            _DataSet.Tables[tableName].Rows.Add(row);
            // Counting happens only after Rows.Add succeeds; a constraint violation throws first
            // and leaves the counts unchanged.
            RecordAdded();
        }

        /// <summary>
        /// Add a record to the selected table
        /// </summary>
        public void AddRecord(DataRow row)
        {
            //add the record to the table in the dataset
            row.Table.Rows.Add(row);
            // Uses the row's own table, so a row made by GetNewRow for any table lands in that
            // table without naming it. A row whose table is no longer in _DataSet is still
            // counted.
            RecordAdded();
        }

        /// <summary>
        /// Send a string message to for OnError information
        /// </summary>
        public void NotifyError(string message)
        {
            // Routed to TraceLog so transmitter messages share its timestamp and level format.
            TraceLog.TraceError(message);
        }

        /// <summary>
        /// Send a string message to for OnWarning information
        /// </summary>
        public void NotifyWarning(string message)
        {
            TraceLog.TraceWarning(message);
        }

        /// <summary>
        /// Send a string message for informational reports
        /// </summary>
        public void NotifyInformation(string message)
        {
            TraceLog.TraceInformation(message);
        }

        /// <summary>
        /// This routine will call the specified routine to gather data.  It passes a reference to the transmitter
        /// as well as a reference to the data set.  The routine is expected to handle all data and address the DataIncrement
        /// callbacks.  Setting a DataSet is possible, but not recommended since this method will pass back to the caller
        /// which allows the caller to inherit and initialize the class before data load.  If you need to recreate the dataset,
        /// do so and pass back the brand new dataset while the routine is faulting.
        /// </summary>
        /// <param name="dataSet">Dataset to store the routines data</param>
        public void LoadDataFromRoutine(ref System.Data.DataSet dataSet)
        {
            // The caller's DataSet is stored in the field before the routine runs, because
            // SourceRoutine and the batch handler work only on the field.
            _DataSet = dataSet;
            SourceRoutine();
            // Copies back whatever the field holds afterwards, so a DataSet replaced by
            // ProcessDataSet during the load reaches the caller.
            dataSet = _DataSet;
        }

        /// <summary>
        ///  Abstract routine
        /// </summary>
        public abstract void SourceRoutine();

        /// <summary>
        /// Record count as data is being transferred
        /// </summary>
        public int TotalRecords
        {
            get { return _TotalRecords; }
        }
    }

}
