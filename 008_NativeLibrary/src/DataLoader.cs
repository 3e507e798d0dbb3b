/*
 * Loads data into the inherited _DataSet through SourceRoutine, from an open file handle when one
 * is set, otherwise from FilePath. Both constructors share InitializeFields, so every instance
 * starts with zero counters, empty messages and a start time. MergeRow inserts a row into its own
 * table or updates the row that already has its primary key.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using ObtaTia.Base;
using Microsoft.Win32.SafeHandles;

namespace NativeLibrary
{
    public partial class DataLoader : DataTransmitter
    {
        private int _recordCount;
        private int _errorCount;
        private string _lastError;
        private string _lastMessage;
        /// <summary>
        /// Holds the construction time as a boxed DateTime.
        /// </summary>
        private ValueType _startTime;

        public SafeFileHandle FileHandle;
        public string FilePath;
        public bool ErrorIfNoData;
        public EventLog EventLog;

		/// <summary>
		/// ErrorIfNoData defaults to true here, and the handle constructor then overrides it.
		/// </summary>
		private void InitializeFields()
        {
            ErrorIfNoData = true;
            _TotalRecords = 0;
            _recordCount = 0;
            _errorCount = 0;
            _lastError = string.Empty;
            _lastMessage = string.Empty;
            DateTime now = DateTime.Now;
            _startTime = now;
        }

        public DataLoader(SafeFileHandle fileHandle,
                          [MarshalAs(UnmanagedType.U1)] bool errorIfNoData)
		{
            InitializeFields();
            FileHandle = fileHandle;
            ErrorIfNoData = errorIfNoData;
        }

		public DataLoader()
        {
            InitializeFields();
        }

		public override void SourceRoutine()
        {
                SafeFileHandle handle;
                handle = FileHandle;
                // An open handle takes precedence over FilePath. If there is no handle and
                // FilePath is null or empty, nothing is loaded and _DataSet is left as it was.
                if (handle != null)
                {
                    LoadDataFromFile(ref _DataSet, handle);
                }
                else
                {
                    if (!string.IsNullOrEmpty(FilePath))
                    {
                        LoadDataFromFile(ref _DataSet, FilePath);
                    }
                }
        }

        public int TotalRecords
        {
            get { return _TotalRecords; }
        }

		/// <summary>
		/// Upserts by primary key: the row's key values are gathered in PrimaryKey order and looked
		/// up with Rows.Find, which needs the table to have a primary key. Example: with key Id, a
		/// row with Id 5 is added if no row 5 exists. Otherwise every column of the existing row 5
		/// is overwritten.
		/// </summary>
		private static void MergeRow(DataRow row)
        {
            DataTable table = row.Table;
            object[] keyValues = new object[table.PrimaryKey.Length];
            for (int keyIndex = 0; keyIndex < keyValues.Length; keyIndex++)
            {
                keyValues[keyIndex] = row[table.PrimaryKey[keyIndex].Ordinal];
            }
            DataRow existingRow = table.Rows.Find(keyValues);
            if (existingRow == null)
            {
                table.Rows.Add(row);
            }
            else
            {
                for (int column = 0; column < table.Columns.Count; column++)
                {
                    // Copies by column index, which works because both rows belong to the same
                    // table and share its columns.
                    existingRow[column] = row[column];
                }
            }
        }
    }
}
