/*
 * Draws several columns of one grid row as a single merged cell with one text. MergeCells records
 * each group in a shared list. customGridView_CustomDrawCell looks up the cell being painted in
 * that list, widens its rectangle across the group's other columns and paints the text itself.
 * Cells with no matching entry fall through to the grid's normal drawing. GridView must be set
 * before a merged cell is drawn, because the handler reads its row index mapping and horizontal
 * scroll offset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ObtaTia.DocumentLibrary.Controls
{
    public class CustomGridViewHandler
    {
        protected CustomGridView _CustomGridView;
        /// <summary>
        /// An entry is keyed by display text and row handle together, so one row can hold several
        /// entries with different texts.
        /// </summary>
        protected List<CustomMergedCellInfo> mergedCells;

        public CustomGridView GridView
        {
            get { return _CustomGridView; }
            set { _CustomGridView = value; }
        }

        /// <summary>
        /// Any entry with the same text and row is replaced, so a second call keeps only its own
        /// columns. Array order becomes list order, which later decides whether a column extends
        /// the cell left or right.
        /// </summary>
        public void MergeCells(String sValue, int iRowHandle, GridColumn[] gridColumns)
        {
            CustomMergedCellInfo customMergedCellInfo = new CustomMergedCellInfo(sValue, iRowHandle);
            CustomMergedCellInfo existingToRemove = mergedCells.Find(f => f.DisplayText == sValue && f.RowHandle == iRowHandle);

            if (existingToRemove != null)
                mergedCells.Remove(existingToRemove);

            foreach (GridColumn curCol in gridColumns)
                customMergedCellInfo.Columns.Add(curCol);

            mergedCells.Add(customMergedCellInfo);
        }

        public CustomGridViewHandler()
        {
            mergedCells = new List<CustomMergedCellInfo>();
        }

        public CustomGridViewHandler(CustomGridView customGridView)
        {
            mergedCells = new List<CustomMergedCellInfo>();
            _CustomGridView = customGridView;
        }

        public void customGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            Rectangle rc = e.Bounds;
            bool detail = ((CustomGridView)sender).IsDetailView;
            CustomMergedCellInfo mergedCell = null;

            // The first match in list order wins. In a detail view the stored row handle is
            // compared directly; otherwise it is compared with the data source row index, so
            // master-view entries must be keyed by that index.
            foreach (CustomMergedCellInfo mergedCellInfo in mergedCells)
            {
                if (detail)
                {
                    if (mergedCellInfo.RowHandle != e.RowHandle || !mergedCellInfo.Columns.Contains(e.Column))
                        continue;

                    mergedCell = mergedCellInfo;
                    break;
                }
                if (mergedCellInfo.RowHandle != GridView.GetDataSourceRowIndex(e.RowHandle) || !mergedCellInfo.Columns.Contains(e.Column))
                    continue;

                mergedCell = mergedCellInfo;
                break;
            }

            if (mergedCell == null)
                return;

            int newLeft = 0;
            RectangleF clipBounds = e.Graphics.ClipBounds;
            if (mergedCell != null)
            {
                // Columns listed before the painted one move the left edge left and add width;
                // later ones add width on the right. With columns A (50), B (60), C (40) and B
                // painted at X=100, rc becomes X=50 and width 150. Each member column's draw call
                // paints this same span.
                foreach (GridColumn curCol in mergedCell.Columns)
                {
                    if (curCol == e.Column)
                        continue;

                    if (mergedCell.Columns.IndexOf(curCol) > mergedCell.Columns.IndexOf(e.Column))
                    {
                        rc.Width += curCol.VisibleWidth;
                    }
                    else
                    {
                        rc.X -= curCol.VisibleWidth;
                        rc.Width += curCol.VisibleWidth;
                    }
                }
                e.DisplayText = mergedCell.DisplayText;
                // If the clip starts left of the cell, the new left edge is 4 pixels before the
                // cell; otherwise the clip's own left edge is kept.
                newLeft =  ((int)clipBounds.X < e.Bounds.X) ? e.Bounds.X - 4 : (int)clipBounds.X;
                // The clip is replaced only when the view is scrolled horizontally.
                if (GridView.LeftCoord > 0)
                    e.Cache.ClipInfo.SetClip(new Rectangle(newLeft, (int)clipBounds.Y, rc.Width, (int)clipBounds.Height));

                // Indent lines whose left edge, shifted by the scroll offset, lies inside the
                // merged span and whose vertical range contains its top are offset by minus their
                // own bounds origin.
                IndentInfoCollection lines = ((GridRowInfo)(e.Cell as GridCellInfo).RowInfo).Lines;
                foreach (IndentInfo item in lines)
                {
                    if (rc.X <= item.Bounds.X - GridView.LeftCoord)
                        if (rc.Width + rc.X >= item.Bounds.X - GridView.LeftCoord)
                        {
                            Rectangle thisRect = item.Bounds;
                            if (thisRect.Y <= rc.Y)
                                if (thisRect.Y + item.Bounds.Height >= rc.Y)
                                    item.OffsetContent(-item.Bounds.X, -item.Bounds.Y);
                        }
                }
            }
            
            e.Appearance.DrawBackground(e.Cache, rc);
            e.Appearance.DrawString(e.Cache, e.DisplayText, rc);
            
            // Marking the event handled suppresses the grid's default drawing of the single cell.
            // The saved clip is then restored for the cells drawn after this one.
            e.Handled = true;

            if (mergedCell != null)
                e.Cache.ClipInfo.SetClip(new Rectangle((int)clipBounds.X, (int)clipBounds.Y, (int)clipBounds.Width, (int)clipBounds.Height));
        }
    }

    /// <summary>
    /// Holds one merged group. Its column list is exposed by reference and filled by MergeCells
    /// after construction.
    /// </summary>
    public class CustomMergedCellInfo
    {
        private List<GridColumn> _mergedColumns;
        private string _sDisplayText = "";
        private int _iRowHandle;

        public List<GridColumn> Columns { get { return _mergedColumns; } }
        public string DisplayText { get { return _sDisplayText; } }
        public int RowHandle { get { return _iRowHandle; } }

        public CustomMergedCellInfo(String sDisplayText, int iRowHandle)
        {
            _mergedColumns = new List<GridColumn>();
            _sDisplayText = sDisplayText;
            _iRowHandle = iRowHandle;
        }
    }
}
