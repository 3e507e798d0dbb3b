/*
 * Base for reports that read a whole UserLock table. Subclasses supply only TableName, and Query
 * selects all of its columns limited by the inherited time conditions. GetDocument runs that query
 * into a table named after the report title, shown in a data grid with sorting disabled.
 */
using System;

using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    /// <summary>
    /// This <see cref="ObtaTia.UserLockLibrary.DocumentConfigurations.DatabaseReport">DataBaseReport</see> queries any UserLock spéecific table
    /// Override <see cref="ObtaTia.UserLockLibrary.DocumentConfigurations.DatabaseReport.TableName">TableName</see> property to enable querying
    /// </summary>
    public abstract class UserLockTableConfiguration : UserLockConfigBaseEx
    {
        /// <summary>
        /// UserLock table name
        /// </summary>
        public abstract string TableName
        {
            // Inserted unquoted into the SELECT text, so it must be a table name as the database
            // expects it.
            get;
        }

        public override string Query
        {
            get
            {
                // expecting WHERE clause
                WhereAndTimeCondition = " WHERE ";

                // WhereAndTimeCondition is set before TimeConditions is read. For UserStatus this
                // gives SELECT * FROM UserStatus followed by the time conditions.
                string query = string.Format("SELECT * FROM {0} {1}", TableName, TimeConditions);
                return query;
            }
        }

        #region DatabaseReport Members

        public override object GetDocument()
        {
            // Reading Query here sets WhereAndTimeCondition again before the table is built.
            QueryDataTable table = new QueryDataTable(GetConnectionStringWithPassword(), m_DatabaseProvider, Query);
            table.TableName = this.Title;
            return table;
        }

        public override DocumentLibrary.DocumentForms.DocumentForm GetDocumentForm()
        {
            DataGridForm form = new DataGridForm();
            return form;
        }

        public override Type GetDocumentFormType()
        {
            return typeof(DataGridForm);
        }

        #endregion

        #region DocumentReport Members

        public override string Description
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        #endregion

        #region ISortBrowse Membres

        public override bool DisableSort
        {
            get
            {
                return true;
            }
        }

        #endregion

        public override string Profile
        {
            get
            {
                return "UserLock";
            }
        }
    }
}
