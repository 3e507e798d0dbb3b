/*
 * Builds custom reports from the charts and grids inside either a node control or a document form.
 * Visible grid contents become DataSets and visible charts become serialized streams, and both go
 * to CustomConfiguration together with the document configuration, orientation and margins. The
 * two-argument constructors also clear _nodeControlFlow, so the result appears in a separate
 * document form rather than back in the source. PrintAllInCustomReport can first show
 * PrintConfigForm so the user picks controls and layout, while Export builds without any dialog.
 * BuildDataSetFromGridView flattens grid grouping into extra Group_ and Order_ columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.DocumentLibrary.Forms;

namespace ObtaTia.DocumentLibrary
{
    public class PrintCustomHelper
    {
        //Only one of the node control and the document form is set as source
        DocumentConfiguration _documentConfig;
        NodeControl _nodeControl;
        DocumentForm _documentForm;
        /// <summary>
        /// When true, the finished report is shown back through the source control or form; when
        /// false, it goes to DisplayInDocumentForm.
        /// </summary>
        bool _nodeControlFlow = true;
        /// <summary>
        /// Seeds PrintConfigForm's orientation each time a report is built.
        /// </summary>
        bool _landscape = false;
        

        public PrintCustomHelper(NodeControl nodeControl)
        {
            _nodeControlFlow = true;
            _nodeControl = nodeControl;
            _documentConfig = nodeControl.GetMainNodeConfig();
        }

        public PrintCustomHelper(DocumentForm documentForm)
        {
            _nodeControlFlow = true;
            _documentForm = documentForm;
            _documentConfig = documentForm.DocumentConfig;
        }

        public PrintCustomHelper(NodeControl nodeControl, DocumentForm displayInDocumentForm)
        {
            _nodeControlFlow = true;
            _nodeControl = nodeControl;
            _documentConfig = nodeControl.GetMainNodeConfig();

            DisplayInDocumentForm = displayInDocumentForm;
            // Cleared only after the shared setup, so these overloads route output to
            // DisplayInDocumentForm.
            _nodeControlFlow = false;
        }

        public PrintCustomHelper(DocumentForm documentForm, DocumentForm displayInDocumentForm)
        {
            _nodeControlFlow = true;
            _documentForm = documentForm;
            _documentConfig = documentForm.DocumentConfig;

            DisplayInDocumentForm = displayInDocumentForm;
            _nodeControlFlow = false;
        }

        public DocumentForm DisplayInDocumentForm { get; set; }

        /// <summary>
        /// Returns whichever source was set; every constructor sets exactly one of them, so the
        /// null branch is not reached through them.
        /// </summary>
        private object GetSource() {
            if (_nodeControl == null) return _documentForm;
            if (_documentForm == null) return _nodeControl;
            return null;
        }
             
        public void PrintAllInCustomReport()
        {
            PrintAllInCustomReport(false);
        }

        public void Export(string filePath)
        {
            var printConfigFrm = new PrintConfigForm();
            printConfigFrm.Landscape = Landscape;

            //Create controlList for retrieving all chart&grid controls inside control.
            var controlList = Global.GetAllControls(GetSource(), typeof(ChartControl));
            controlList.AddRange(Global.GetAllControls(GetSource(), typeof(CustomGridControl)));
            controlList.AddRange(Global.GetAllControls(GetSource(), typeof(GridControl)));

            printConfigFrm.PrintControls = controlList;

            // No dialog is shown here, so the form's default selections decide which controls go
            // into the report.
            var tableDictionaryList = GetGridControlListForReport(printConfigFrm.GridControlsForReport);
            var chartImageList = GetChartControlListForReport(printConfigFrm.ChartControlsForReport);

            //Draw in CustomDocumentForm 
            //This method will show progress
            new CustomConfiguration(tableDictionaryList, chartImageList, _documentConfig, printConfigFrm.Landscape, printConfigFrm.Margins);
        }

        public void PrintAllInCustomReport(bool bActivePrintConfigForm)
        {
            var printConfigFrm = new PrintConfigForm();
            printConfigFrm.Landscape = Landscape;

            //Create controlList for retrieving all chart&grid controls inside control.
            var controlList = Global.GetAllControls(GetSource(), typeof(ChartControl));
            controlList.AddRange(Global.GetAllControls(GetSource(), typeof(CustomGridControl)));
            controlList.AddRange(Global.GetAllControls(GetSource(), typeof(GridControl)));

            printConfigFrm.PrintControls = controlList;

            var dr = DialogResult.OK;

            // When the dialog is skipped, dr stays OK and the form's defaults are used.
            if (bActivePrintConfigForm) dr = printConfigFrm.ShowDialog();

            if (dr == DialogResult.OK)
            {
                var tableDictionaryList = GetGridControlListForReport(printConfigFrm.GridControlsForReport);
                var chartImageList = GetChartControlListForReport(printConfigFrm.ChartControlsForReport);

                //Draw in CustomDocumentForm 
                //This method will show progress
                var customConfig = new CustomConfiguration(tableDictionaryList, chartImageList, _documentConfig, printConfigFrm.Landscape, printConfigFrm.Margins);


                if (!_nodeControlFlow)
                {
                    // The first call creates a DocOnly form from the configuration and keeps it,
                    // and later calls reuse it through ShowDocumentCustom.
                    if (DisplayInDocumentForm == null)
                    {
                        DisplayInDocumentForm = customConfig.GetDocumentForm();
                        DisplayInDocumentForm.DocumentConfig = customConfig;
                        
                        DisplayInDocumentForm.FormViewMode = DocumentForm.ViewMode.DocOnly;

                        DisplayInDocumentForm.ShowDocument();
                    }
                    else
                    {
                        DisplayInDocumentForm.ShowDocumentCustom(customConfig);
                    }

                }
                else if (_nodeControl != null)
                {
                    // The report opens under the MDI parent of the form that hosts the node
                    // control, so the control must be on a form.
                    _nodeControl.DisplayDocument(customConfig, _nodeControl.FindForm().MdiParent);
                }                    
                else if (_documentForm != null)
                {
                    _documentForm.DisplayDocument(customConfig);
                }
            }
        }

        public bool Landscape
        {
            get { return _landscape; }
            set { _landscape = value; }
        }

        private Dictionary<object, MemoryStream> GetChartControlListForReport(List<Control> chartControlList)
        {
            var result = new Dictionary<object, MemoryStream>();
            // The cast in foreach throws if the list contains anything other than a ChartControl.
            foreach (ChartControl chartControl in chartControlList)
            {
                if (chartControl.Visible)
                {
                    // The stream is not disposed here; the dictionary's consumer owns it.
                    var ms = new MemoryStream();
                    chartControl.SaveToStream(ms);

                    // The key is the chart's data source, or its Series when it has none, and two
                    // charts with the same key make Add throw.
                    result.Add(chartControl.DataSource == null ? chartControl.Series : chartControl.DataSource, ms);
                }
            }

            return result;
        }

        private Dictionary<object, GridView> GetGridControlListForReport(List<Control> gridControlList)
        {
            var result = new Dictionary<object, GridView>();
            foreach (GridControl gridControl in gridControlList)
            {
                // Grids without a data source are skipped, and each entry maps a flattened DataSet
                // to the grid view it came from.
                if (gridControl.DataSource != null)
                    result.Add(BuildDataSetFromGridView((GridView)gridControl.MainView), (GridView)gridControl.MainView);
            }

            return result;

        }

        private object BuildDataSetFromGridView(GridView gridView)
        {
            #region DataTable

            var ds = new System.Data.DataSet();

            var dt = new DataTable("QueryResult");

            foreach (GridColumn gridColumn in gridView.Columns)
            {
                if (gridColumn.Visible)
                {
                    // Only visible columns become table columns, keyed by field name and captioned
                    // with the grid caption or the column's text.
                    var dc = new DataColumn(gridColumn.FieldName);
                    dc.Caption = string.IsNullOrEmpty(gridColumn.Caption) ? gridColumn.ToString() : gridColumn.Caption;
                    dt.Columns.Add(dc);
                }
            }

            #endregion

            #region Group

            // Maps each extra column name to its current value: for Group_ columns, the handle of
            // the latest group row at that level; for Order_ columns, its absolute value.
            var extraColumns = new Dictionary<string, int>();

            for (var i = 0; i < gridView.GroupCount; i++)
            {
                var fldName = gridView.GroupedColumns[i].FieldName;
                var newCol = new DataColumn("Group_" + fldName);
                newCol.Caption = fldName;
                dt.Columns.Add(newCol);
                extraColumns.Add(newCol.ColumnName, 0);

                // The order column is an integer named after the group's sort field if one is set,
                // otherwise after the grouped field.
                newCol = new DataColumn("Order_" + (string.IsNullOrWhiteSpace(gridView.GroupedColumns[i].FieldNameSortGroup) ? fldName : gridView.GroupedColumns[i].FieldNameSortGroup), typeof(int));
                newCol.Caption = string.IsNullOrWhiteSpace(gridView.GroupedColumns[i].FieldNameSortGroup) ? fldName : gridView.GroupedColumns[i].FieldNameSortGroup;
                dt.Columns.Add(newCol);
                extraColumns.Add(newCol.ColumnName, 0);
            }
            var rRow = -1;

            var rowTarget = 0;
            // Walks visible row positions and converts each one to a row handle, so rows hidden by
            // collapsing or filtering are not exported.
            for (var rowHandle = 0; rowHandle < gridView.RowCount; rowHandle++)
            {
                rRow = gridView.GetVisibleRowHandle(rowHandle);

                if (!gridView.IsGroupRow(rRow))
                {
                    // The array spans every table column, but only the visible grid columns are
                    // filled here, in the same order; the group columns are set after the row is
                    // added.
                    var dr = new object[dt.Columns.Count];
                    var rCnt = 0;
                    foreach (GridColumn gridColumn in gridView.Columns)
                    {
                        if (gridColumn.Visible)
                        {
                            dr[rCnt] = gridView.GetRowCellDisplayText(rRow, gridColumn);
                            rCnt++;
                        }
                    }

                    dt.Rows.Add(dr);

                    foreach (var entry in extraColumns)
                    {
                        if (entry.Key.Contains("Group_"))
                        {
                            // Writes the display text of the group row that currently encloses
                            // this data row.
                            dt.Rows[rowTarget][entry.Key] = gridView.GetGroupRowDisplayText(entry.Value);
                        }
                        else
                        {
                            dt.Rows[rowTarget][entry.Key] = entry.Value;
                        }
                    }

                    rowTarget++;
                }
                else
                {
                    // The group row's level selects its grouped column. For example, with grouping
                    // by Country then City, handle -1 at level 0 sets Group_Country to -1 and
                    // Order_Country to 1, and handle -2 at level 1 sets the City pair. Data rows
                    // that follow take these values until the next group row replaces them.
                    var curRowLevel = gridView.GetRowLevel(rRow);
                    var curColName = gridView.GroupedColumns[curRowLevel].FieldName;
                    var curColSortName = string.IsNullOrWhiteSpace(gridView.GroupedColumns[curRowLevel].FieldNameSortGroup) ? gridView.GroupedColumns[curRowLevel].FieldName : gridView.GroupedColumns[curRowLevel].FieldNameSortGroup;
                    extraColumns["Group_" + curColName] = rRow;
                    extraColumns["Order_" + curColSortName] = Math.Abs(rRow);
                }

            }

            // An empty table is left out, so a grid with no data rows yields an empty DataSet.
            if(dt.Rows.Count>0) ds.Tables.Add(dt);

            #endregion

            return ds;
        }


    }
}
