/*
 * Binds whatever a configuration's GetGenericDocument returns to a read-only grid. ShowDocument
 * optionally reloads the configuration from XML, then RefreshDocument clears the grid and calls
 * Start. Start runs Execute to fetch into _Document, then OnCompleted or OnFailed to show the
 * result or the error. Refresh and print actions are added to the action panel ahead of the
 * configuration's own ones.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using ObtaTia.DocumentLibrary.Controls;

namespace ObtaTia.DocumentLibrary.DocumentForms
{
    /// <summary>
    /// Shows the document of a configuration (a table, a data set or a list) in a read-only
    /// grid. The document is fetched on the worker thread; Refresh fetches it again.
    /// </summary>
    public class DataGridForm : DocumentForm
    {
        private CustomGridControl gridControlDocument;
        private GridView gridViewDocument;
        private object _Document;

        public DataGridForm()
        {
            InitializeComponent();
        }

        public GridControl GridControl
        {
            get { return gridControlDocument; }
        }

        public override void ShowDocument(XmlDocument documentConfig)
        {
            // Without a configuration nothing is shown; a null XML keeps the loaded settings and
            // only fetches again.
            if (m_DocConfig == null)
                return;

            if (documentConfig != null)
                m_DocConfig.Load(documentConfig);

            RefreshDocument();
        }

        private void RefreshDocument()
        {
            // A refresh while a fetch is running is ignored, not queued.
            if (IsBusy)
                return;

            gridControlDocument.DataSource = null;
            Text = string.Format("{0} - {1}", m_DocConfig.Title, Properties.Resources.QueryingDatabase);
            barStaticItemDocumentName.Caption = m_DocConfig.Title;
            Start();
        }

        protected override void Execute()
        {
            // Only fetches; the grid is touched in OnCompleted.
            _Document = m_DocConfig.GetGenericDocument();
        }

        protected override void OnCompleted()
        {
            // Old columns are dropped so those of the previous result do not stay on the new one.
            gridViewDocument.Columns.Clear();
            DataSet dataSet = _Document as DataSet;
            // A data set shows its QueryResult table if it has one, otherwise its first table, and
            // nothing if it has no tables. Any other result, such as a DataTable or a list, is
            // bound as it is.
            if (dataSet != null)
                gridControlDocument.DataSource = dataSet.Tables.Contains("QueryResult") ? dataSet.Tables["QueryResult"] : (dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null);
            else
                gridControlDocument.DataSource = _Document;

            GridViewBestFitColumns(gridViewDocument);
            Text = m_DocConfig.Title;
            barStaticItemStats.Caption = string.Format("{0} {1}", gridViewDocument.RowCount, Properties.Resources.Rows);
        }

        protected override void OnFailed(Exception ex)
        {
            // The grid stays empty, since RefreshDocument cleared it.
            Text = m_DocConfig.Title;
            Global.DisplayException(ex);
        }

        public override void PrepareActionItems()
        {
            if (ActionPanelHelper.NavBarControl == null || m_DocConfig == null)
                return;

            NavBarGroup group = ActionPanelHelper.AddActionGroup(m_DocConfig.Title);
            ActionPanelHelper.AddActionItem(group, Properties.Resources.Refresh, OnRefresh, -1);
            ActionPanelHelper.AddActionItem(group, Properties.Resources.Print, OnPrint, -1);
            m_DocConfig.PrepareConfigActions(group);
        }

        private void OnRefresh(object sender, NavBarLinkEventArgs e)
        {
            RefreshDocument();
        }

        private void OnPrint(object sender, NavBarLinkEventArgs e)
        {
            // Printing errors are shown to the user, not passed on.
            try
            {
                new PrintCustomHelper(this).PrintAllInCustomReport(true);
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        private void InitializeComponent()
        {
            this.gridControlDocument = new CustomGridControl();
            this.gridViewDocument = new GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDocument)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlDocument
            // 
            this.gridControlDocument.Dock = DockStyle.Fill;
            this.gridControlDocument.MainView = this.gridViewDocument;
            this.gridControlDocument.Name = "gridControlDocument";
            this.gridControlDocument.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewDocument });
            // 
            // gridViewDocument
            // 
            this.gridViewDocument.GridControl = this.gridControlDocument;
            this.gridViewDocument.Name = "gridViewDocument";
            this.gridViewDocument.OptionsBehavior.Editable = false;
            this.gridViewDocument.OptionsView.ShowGroupPanel = false;
            // 
            // DataGridForm
            // 
            this.splitContainerControlDoc.Panel1.Controls.Add(this.gridControlDocument);
            this.Name = "DataGridForm";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDocument)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
