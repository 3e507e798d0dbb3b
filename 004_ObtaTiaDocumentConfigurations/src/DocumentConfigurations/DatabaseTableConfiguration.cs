/*
 * Shows a whole database table, whose name is the report Title, as a grid: Query selects every
 * column of that table, DataSource runs the query into a new QueryDataTable, and GetDocument names
 * the result after the Title before a DataGridForm displays it.
 */
#region Using Directives

using System;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using System.Data;
using ObtaTia.DocumentLibrary.DocumentForms;

#endregion

namespace ObtaTia.DocumentConfigurations.DocumentConfigurations
{
    public abstract class DatabaseTableConfiguration : DatabaseReportConfiguration
    {
        protected DatabaseTableConfiguration()
        {
        }
        public override string Query
        {
            get { return string.Format("SELECT * FROM {0}", Title); }
        }
        public override object DataSource
        {
            get { return new QueryDataTable(GetConnectionStringWithPassword(), m_DatabaseProvider, Query); }
        }
        public override object GetDocument()
        {
            // Each DataSource read builds a new QueryDataTable, so it is read once here and the
            // same object is returned. The name is set only when the result is a DataTable; any
            // other result is returned unchanged.
            object o = DataSource;

            DataTable dt = o as DataTable;
            if (dt != null)
                dt.TableName = Title;
            return o;
        }
        protected override bool RawModeOnly
        {
            get { return true; }
        }
        public override Type GetDocumentFormType()
        {
            return typeof(DataGridForm);
        }
        public override string Description
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
    }
}
