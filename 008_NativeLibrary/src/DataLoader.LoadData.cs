using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32.SafeHandles;

namespace NativeLibrary
{
    public partial class DataLoader
    {
        /// <summary>
        /// Loads a data file (a DataSet written as XML with its schema) from a path.
        /// </summary>
        private void LoadDataFromFile(ref DataSet dataSet, string filePath)
        {
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                LoadDataFromStream(ref dataSet, stream);
            }
        }

        /// <summary>
        /// Loads a data file from an open handle; the handle stays open.
        /// </summary>
        private void LoadDataFromFile(ref DataSet dataSet, SafeFileHandle fileHandle)
        {
            var stream = new FileStream(fileHandle, FileAccess.Read);
            LoadDataFromStream(ref dataSet, stream);
        }

        /// <summary>
        /// Each row read is merged into the table of the same name in dataSet (the table is
        /// added when missing): by primary key when the table has one, else appended. A row that
        /// fails is counted as an error and the load goes on. No row at all is an error when
        /// ErrorIfNoData is set.
        /// </summary>
        private void LoadDataFromStream(ref DataSet dataSet, Stream stream)
        {
            var fileData = new DataSet();
            fileData.ReadXml(stream, XmlReadMode.ReadSchema);

            foreach (DataTable fileTable in fileData.Tables)
            {
                DataTable table = dataSet.Tables[fileTable.TableName];
                if (table == null)
                {
                    table = fileTable.Clone();
                    dataSet.Tables.Add(table);
                }
                foreach (DataRow fileRow in fileTable.Rows)
                {
                    try
                    {
                        DataRow row = table.NewRow();
                        foreach (DataColumn column in fileTable.Columns)
                        {
                            if (table.Columns.Contains(column.ColumnName))
                                row[column.ColumnName] = fileRow[column];
                        }
                        if (table.PrimaryKey.Length > 0)
                            MergeRow(row);
                        else
                            table.Rows.Add(row);
                        _recordCount++;
                        _TotalRecords++;
                        NotifyRecordAdded();
                    }
                    catch (Exception ex)
                    {
                        _errorCount++;
                        _lastError = ex.Message;
                        NotifyError(ex.Message);
                    }
                }
            }

            if (_recordCount == 0 && ErrorIfNoData)
            {
                _lastError = "No data";
                if (EventLog != null)
                    EventLog.WriteEntry(_lastError, EventLogEntryType.Error);
                throw new InvalidDataException(_lastError);
            }

            _lastMessage = String.Format("{0} records loaded, {1} errors in {2}", _recordCount, _errorCount, DateTime.Now - (DateTime)_startTime);
            NotifyInformation(_lastMessage);
        }
    }
}
