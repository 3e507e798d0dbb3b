// Stand-in for smaller DevExpress.XtraEditors namespaces (not served by any registry here): the view infos of
// editors painted in grid cells, the filter columns of the filter builder, the error provider, and the tab
// enums.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>What a cell painted with a repository item shows: the item, the value, its text and bounds.</summary>
    public partial class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public RepositoryItem Item { get; private set; }

        public object EditValue { get; set; }

        public Rectangle Bounds { get; set; }

        public string DisplayText { get { return Item == null ? Convert.ToString(EditValue) : Item.GetDisplayText(EditValue); } }
    }

    public partial class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public partial class HyperLinkEditViewInfo : TextEditViewInfo
    {
        public HyperLinkEditViewInfo(RepositoryItem item) : base(item) { }

        public new RepositoryItemHyperLinkEdit Item { get { return (RepositoryItemHyperLinkEdit)base.Item; } }
    }

    public partial class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItem item) : base(item) { }

        public CheckState CheckState
        {
            get
            {
                RepositoryItemCheckEdit check = Item as RepositoryItemCheckEdit;
                return check == null ? CheckState.Indeterminate : check.GetStateByValue(EditValue);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Filtering
{
    /// <summary>A column the filter builder can filter on.</summary>
    public abstract partial class FilterColumn
    {
        public abstract string FieldName { get; }
        public abstract string ColumnCaption { get; }
        public abstract Type ColumnType { get; }
        public virtual Image Image { get { return null; } }

        public override string ToString() { return ColumnCaption; }
    }

    public partial class FilterColumnCollection : CollectionBase
    {
        public FilterColumn this[int index] { get { return (FilterColumn)List[index]; } }

        public FilterColumn this[string fieldName]
        {
            get
            {
                foreach (FilterColumn column in List) if (column.FieldName == fieldName) return column;
                return null;
            }
        }

        public int Add(FilterColumn column) { return List.Add(column); }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical }

    /// <summary>Shows error icons next to editors (a WinForms ErrorProvider).</summary>
    public partial class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider() { }

        public DXErrorProvider(IContainer container) : base(container) { }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            SetError(control, errorText);
        }

        public bool HasErrors
        {
            get
            {
                ContainerControl container = ContainerControl;
                return container != null && HasErrorsIn(container);
            }
        }

        bool HasErrorsIn(Control parent)
        {
            foreach (Control child in parent.Controls)
                if (!string.IsNullOrEmpty(GetError(child)) || HasErrorsIn(child)) return true;
            return false;
        }
    }
}

namespace DevExpress.XtraEditors.Container
{
    /// <summary>A control that hosts in-place editors (base of grids and tree lists in the suite).</summary>
    public partial class EditorContainer : UserControl
    {
        public EditorContainer()
        {
            RepositoryItems = new RepositoryItemCollection();
        }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
    }
}

namespace DevExpress.XtraEditors.Helpers
{
    /// <summary>Helpers over the controls of a form.</summary>
    public static partial class ControlHelper
    {
        /// <summary>Every control inside <paramref name="parent"/>, at any depth.</summary>
        public static Control[] GetAllControls(Control parent)
        {
            System.Collections.Generic.List<Control> all = new System.Collections.Generic.List<Control>();
            Collect(parent, all);
            return all.ToArray();
        }

        static void Collect(Control parent, System.Collections.Generic.List<Control> all)
        {
            foreach (Control child in parent.Controls)
            {
                all.Add(child);
                Collect(child, all);
            }
        }
    }
}

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InTabControlHeader, InActiveTabPageAndTabControlHeader, InAllTabPagesAndTabControlHeader, InActiveTabPageHeaderAndOnMouseHover, InAllTabPagesAndOnMouseHover }
}
