// Stand-in for DevExpress.Web.ASPxGridView events (not served here): the arguments the grid passes while it
// builds and prepares its HTML rows and cells, shows display texts, creates the edit form and reports errors,
// and the template containers of the edit form and data cells.
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView.Rendering;

namespace DevExpress.Web.ASPxGridView
{
    public class ASPxGridViewTableRowEventArgs : EventArgs
    {
        /// <summary>
        /// This stub drops the grid and keyValue arguments, so it has no KeyValue property and no
        /// GetValue method. DevExpress's row event arguments expose both.
        /// </summary>
        internal ASPxGridViewTableRowEventArgs(ASPxGridView grid, TableRow row, GridViewRowType rowType, int visibleIndex, object keyValue)
        {
            Row = row;
            RowType = rowType;
            VisibleIndex = visibleIndex;
        }

        public TableRow Row { get; private set; }
        public GridViewRowType RowType { get; private set; }
        public int VisibleIndex { get; private set; }
    }

    public class ASPxGridViewTableDataCellEventArgs : EventArgs
    {
        readonly ASPxGridView grid;

        internal ASPxGridViewTableDataCellEventArgs(ASPxGridView grid, TableCell cell, GridViewDataColumn column, int visibleIndex, object cellValue, object keyValue)
        {
            this.grid = grid;
            Cell = cell;
            DataColumn = column;
            VisibleIndex = visibleIndex;
            CellValue = cellValue;
            KeyValue = keyValue;
        }

        public TableCell Cell { get; private set; }
        public GridViewDataColumn DataColumn { get; private set; }
        public int VisibleIndex { get; private set; }
        public object CellValue { get; private set; }
        public object KeyValue { get; private set; }

        public object GetValue(string fieldName)
        {
            return grid.GetRowValues(VisibleIndex, fieldName);
        }
    }

    public class ASPxGridViewTableCommandCellEventArgs : EventArgs
    {
        internal ASPxGridViewTableCommandCellEventArgs(TableCell cell, GridViewCommandColumn column, GridViewTableCommandCellType type, int visibleIndex, object keyValue)
        {
            Cell = cell;
            CommandColumn = column;
            CommandCellType = type;
            VisibleIndex = visibleIndex;
            KeyValue = keyValue;
        }

        public TableCell Cell { get; private set; }
        public GridViewCommandColumn CommandColumn { get; private set; }
        public GridViewTableCommandCellType CommandCellType { get; private set; }
        public int VisibleIndex { get; private set; }
        public object KeyValue { get; private set; }
    }

    public class ASPxGridViewColumnDisplayTextEventArgs : EventArgs
    {
        /// <summary>
        /// The visibleIndex argument is dropped here, so the stub has no VisibleIndex property,
        /// which DevExpress's display-text arguments provide.
        /// </summary>
        internal ASPxGridViewColumnDisplayTextEventArgs(GridViewDataColumn column, int visibleIndex, object value, string displayText)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
        }

        public GridViewDataColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public class ASPxGridViewEditFormEventArgs : EventArgs
    {
        /// <summary>
        /// The edit form argument is ignored here, so no EditForm property is exposed, unlike in
        /// DevExpress.
        /// </summary>
        internal ASPxGridViewEditFormEventArgs(WebControl editForm)
        {
        }
    }

    public class ASPxGridViewCustomErrorTextEventArgs : EventArgs
    {
        internal ASPxGridViewCustomErrorTextEventArgs(Exception exception, string errorText)
        {
            Exception = exception;
            ErrorText = errorText;
        }

        public Exception Exception { get; private set; }
        public string ErrorText { get; set; }
    }

    public delegate void ASPxGridViewTableRowEventHandler(object sender, ASPxGridViewTableRowEventArgs e);

    public delegate void ASPxGridViewTableDataCellEventHandler(object sender, ASPxGridViewTableDataCellEventArgs e);

    public delegate void ASPxGridViewTableCommandCellEventHandler(object sender, ASPxGridViewTableCommandCellEventArgs e);

    public delegate void ASPxGridViewColumnDisplayTextEventHandler(object sender, ASPxGridViewColumnDisplayTextEventArgs e);

    public delegate void ASPxGridViewEditFormEventHandler(object sender, ASPxGridViewEditFormEventArgs e);

    public delegate void ASPxGridViewCustomErrorTextEventHandler(object sender, ASPxGridViewCustomErrorTextEventArgs e);

    /// <summary>The naming container of the edit form template; its DataItem is the edited row (an empty row
    /// for a new one), which the template's Bind/Eval expressions read.</summary>
    [ToolboxItem(false)]
    public class GridViewEditFormTemplateContainer : Control, IDataItemContainer, INamingContainer
    {
        internal GridViewEditFormTemplateContainer(ASPxGridView grid, object dataItem, int visibleIndex)
        {
            Grid = grid;
            DataItem = dataItem;
            VisibleIndex = visibleIndex;
        }

        public ASPxGridView Grid { get; private set; }
        public object DataItem { get; internal set; }
        public int VisibleIndex { get; private set; }

        int IDataItemContainer.DataItemIndex
        {
            get { return VisibleIndex; }
        }

        int IDataItemContainer.DisplayIndex
        {
            get { return VisibleIndex; }
        }
    }

    /// <summary>The naming container of a data cell template, bound to the cell's row.</summary>
    [ToolboxItem(false)]
    public class GridViewDataItemTemplateContainer : Control, IDataItemContainer, INamingContainer
    {
        /// <summary>
        /// This stub keeps only the data item and the visible index and ignores the grid, column,
        /// key value and text arguments. DevExpress's container exposes these as Grid, Column,
        /// KeyValue and Text.
        /// </summary>
        internal GridViewDataItemTemplateContainer(ASPxGridView grid, GridViewDataColumn column, object dataItem, int visibleIndex, object keyValue, string text)
        {
            DataItem = dataItem;
            VisibleIndex = visibleIndex;
        }

        public object DataItem { get; private set; }
        public int VisibleIndex { get; private set; }

        int IDataItemContainer.DataItemIndex
        {
            get { return VisibleIndex; }
        }

        int IDataItemContainer.DisplayIndex
        {
            get { return VisibleIndex; }
        }
    }

    /// <summary>
    /// Only the Update and Cancel buttons exist in this stub. DevExpress's enumeration also has
    /// members for the edit form's content and editors.
    /// </summary>
    public enum GridViewTemplateReplacementType { EditFormUpdateButton, EditFormCancelButton }

    /// <summary>Placed in an edit form template: renders the grid's Update or Cancel command there.</summary>
    public class ASPxGridViewTemplateReplacement : Control
    {
        public GridViewTemplateReplacementType ReplacementType { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            Control parent = Parent;
            while (parent != null && !(parent is GridViewEditFormTemplateContainer))
            {
                parent = parent.Parent;
            }
            GridViewEditFormTemplateContainer container = parent as GridViewEditFormTemplateContainer;
            if (container == null)
            {
                return;
            }
            switch (ReplacementType)
            {
                case GridViewTemplateReplacementType.EditFormUpdateButton:
                    container.Grid.RenderCommandLink(writer, container.Grid.UpdateText, "UPDATEEDIT", null);
                    break;
                case GridViewTemplateReplacementType.EditFormCancelButton:
                    container.Grid.RenderCommandLink(writer, container.Grid.CancelText, "CANCELEDIT", null);
                    break;
            }
        }
    }
}

namespace DevExpress.Web.ASPxGridView.Rendering
{
    /// <summary>The HTML cell of a data column in a data row.</summary>
    public class GridViewTableDataCell : TableCell
    {
        internal GridViewTableDataCell(GridViewDataColumn column, int visibleIndex, object value)
        {
            DataColumn = column;
            Value = value;
        }

        public GridViewDataColumn DataColumn { get; private set; }
        internal object Value { get; private set; }
    }

    /// <summary>The HTML cell of a command column (data row or filter row); its first control holds the buttons.</summary>
    public class GridViewTableCommandCell : TableCell
    {
        internal GridViewTableCommandCell(GridViewCommandColumn column, GridViewTableCommandCellType cellType, int visibleIndex)
        {
            Column = column;
            CellType = cellType;
        }

        public GridViewCommandColumn Column { get; private set; }
        internal GridViewTableCommandCellType CellType { get; private set; }
    }

    /// <summary>The HTML cell of a column header.</summary>
    public class GridViewTableHeaderCell : TableHeaderCell
    {
        internal GridViewTableHeaderCell(GridViewColumn column)
        {
        }
    }
}
