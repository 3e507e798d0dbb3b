// Stand-in for the DevExpress XtraGrid export and printing (not served by any registry here): the rows the main
// view shows (group rows as captions, data rows as the cells' display texts and values) go to the core's
// XtraPrinting table exporter (XLS/XLSX/PDF/HTML/MHT/RTF/TXT/CSV) or to its print document and preview.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public partial class GridControl
    {
        /// <summary>The shown columns and rows of the main view, as texts (and values) per cell.</summary>
        internal ExportTable CreateExportTable()
        {
            ExportTable table = new ExportTable();
            ColumnView view = mainView as ColumnView;
            if (view == null) return table;
            table.Title = view.Name ?? string.Empty;
            List<GridColumn> columns = view.GetShownColumns();
            foreach (GridColumn column in columns)
            {
                HorzAlignment alignment = column.AppearanceCell.TextOptions.HAlignment;
                if (alignment == HorzAlignment.Default)
                {
                    Type type = column.ColumnType;
                    if (type.IsPrimitive && type != typeof(bool) && type != typeof(char) || type == typeof(decimal)) alignment = HorzAlignment.Far;
                }
                table.Columns.Add(new ExportColumn(column.GetTextCaption(), Math.Max(20, column.VisibleWidth), alignment));
            }
            GridView gridView = view as GridView;
            for (int i = 0; i < view.RowCount; i++)
            {
                int handle = view.GetVisibleRowHandle(i);
                if (view.IsGroupRow(handle))
                {
                    string text = gridView != null ? GridGroupRowPainter.StripTags(gridView.GetGroupRowDisplayText(handle)) : string.Empty;
                    table.AddGroupRow(text, view.GetRowLevel(handle));
                    continue;
                }
                string[] texts = new string[columns.Count];
                object[] values = new object[columns.Count];
                for (int c = 0; c < columns.Count; c++)
                {
                    texts[c] = view.GetRowCellDisplayText(handle, columns[c]);
                    object value = view.GetRowCellValue(handle, columns[c]);
                    values[c] = value is DBNull ? null : value;
                }
                table.AddRow(texts, values);
            }
            return table;
        }

        void Export(string path, ExportFormat format, ExportOptionsBase options)
        {
            TableExporter.Export(CreateExportTable(), path, format, options);
        }

        public void ExportToXls(string filePath) { Export(filePath, ExportFormat.Xls, null); }

        public void ExportToPdf(string filePath) { Export(filePath, ExportFormat.Pdf, null); }

        public void ExportToHtml(string filePath) { Export(filePath, ExportFormat.Html, null); }

        public void ExportToMht(string filePath) { Export(filePath, ExportFormat.Mht, null); }

        public void ExportToRtf(string filePath) { Export(filePath, ExportFormat.Rtf, null); }

        public void ExportToText(string filePath) { Export(filePath, ExportFormat.Txt, null); }

        public void ExportToText(string filePath, TextExportOptions options) { Export(filePath, ExportFormat.Txt, options); }

        /// <summary>Shows the print preview of the main view's rows.</summary>
        public void ShowPrintPreview()
        {
            using (TablePrintDocument document = new TablePrintDocument(CreateExportTable()))
                document.ShowPreview(FindForm());
        }
    }
}
