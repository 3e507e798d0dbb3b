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
        }

        public object EditValue { get; set; }
    }

    public partial class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public partial class HyperLinkEditViewInfo : TextEditViewInfo
    {
        public HyperLinkEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public partial class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItem item) : base(item) { }
    }
}

namespace DevExpress.XtraEditors.Filtering
{
    /// <summary>A column the filter builder can filter on.</summary>
    public abstract partial class FilterColumn
    {
        public abstract string FieldName { get; }
        public abstract string ColumnCaption { get; }
        public virtual Image Image { get { return null; } }

        public override string ToString() { return ColumnCaption; }
    }

    public partial class FilterColumnCollection : CollectionBase
    {
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None }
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
    }
}

namespace DevExpress.XtraEditors.Helpers
{
    /// <summary>Helpers over the controls of a form.</summary>
    public static partial class ControlHelper
    {
    }
}

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeaderAndOnMouseHover }
}
