// Stand-in for DevExpress.Web.ASPxGridView settings (not served here): the option objects of the grid
// (pager, display, behaviour, editing, texts, loading panel, detail), its styles and templates, the summary
// items, and the enums the code sets.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxGridView
{
    public enum GridViewPagerMode { ShowPager, ShowAllRecords }

    /// <summary>
    /// Only Auto and Hidden exist in this stub; the DevExpress GridViewStatusBarMode also has
    /// Visible, which always shows the bar.
    /// </summary>
    public enum GridViewStatusBarMode { Auto, Hidden }

    /// <summary>
    /// Only Hidden exists in this stub; the DevExpress GridViewGroupFooterMode also has
    /// VisibleIfExpanded and VisibleAlways.
    /// </summary>
    public enum GridViewGroupFooterMode { Hidden }

    public enum GridViewLoadingPanelMode { Default, ShowAsPopup }

    public enum GridViewEditingMode { Inline, EditForm, EditFormAndDisplayRow, PopupEditForm }

    public enum GridViewRowType { Data, Footer, EditForm, EmptyDataRow, Filter }

    public enum GridViewTableCommandCellType { Data, Filter }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PagerButtonProperties
    {
        public bool Visible { get; set; }
        public string Text { get; set; } = string.Empty;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PagerPageSizeItemSettings
    {
        public bool Visible { get; set; }
        public string[] Items { get; set; } = new string[] { "10", "20", "50" };
        public string Caption { get; set; } = "Page size:";
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ASPxGridViewPagerSettings
    {
        public GridViewPagerMode Mode { get; set; } = GridViewPagerMode.ShowPager;
        public int PageSize { get; set; } = 10;
        public bool Visible { get; set; } = true;
        public bool AlwaysShowPager { get; set; }
        public PagerPosition Position { get; set; } = PagerPosition.Bottom;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PagerButtonProperties FirstPageButton { get; } = new PagerButtonProperties { Text = "First" };

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PagerButtonProperties LastPageButton { get; } = new PagerButtonProperties { Text = "Last" };

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PagerButtonProperties PrevPageButton { get; } = new PagerButtonProperties { Visible = true, Text = "Prev" };

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PagerButtonProperties NextPageButton { get; } = new PagerButtonProperties { Visible = true, Text = "Next" };

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PagerPageSizeItemSettings PageSizeItemSettings { get; } = new PagerPageSizeItemSettings();
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ASPxGridViewSettings
    {
        public bool ShowFilterRow { get; set; }
        public bool ShowFilterRowMenu { get; set; }
        public bool ShowFilterRowMenuLikeItem { get; set; }
        public GridViewStatusBarMode ShowFilterBar { get; set; } = GridViewStatusBarMode.Hidden;
        public GridViewStatusBarMode ShowStatusBar { get; set; } = GridViewStatusBarMode.Hidden;
        public GridLines GridLines { get; set; } = GridLines.Both;
        public bool ShowGroupButtons { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public GridViewGroupFooterMode ShowGroupFooter { get; set; } = GridViewGroupFooterMode.Hidden;
        public bool ShowGroupPanel { get; set; }
        public bool ShowHeaderFilterButton { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowFooter { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ASPxGridViewBehaviorSettings
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowDragDrop { get; set; } = true;
        public bool AllowFocusedRow { get; set; }
        public bool AllowSelectByRowClick { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool ConfirmDelete { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ASPxGridViewDetailSettings
    {
        public bool ShowDetailRow { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ASPxGridViewLoadingPanelSettings
    {
        public GridViewLoadingPanelMode Mode { get; set; } = GridViewLoadingPanelMode.Default;
        public string Text { get; set; } = "Loading&hellip;";
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ASPxGridViewEditingSettings
    {
        public GridViewEditingMode Mode { get; set; } = GridViewEditingMode.EditForm;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ASPxGridViewTextSettings
    {
        public string CommandUpdate { get; set; } = string.Empty;
        public string CommandCancel { get; set; } = string.Empty;
        public string CommandEdit { get; set; } = string.Empty;
        public string CommandNew { get; set; } = string.Empty;
        public string CommandDelete { get; set; } = string.Empty;
        public string CommandSelect { get; set; } = string.Empty;
        public string CommandClearFilter { get; set; } = string.Empty;
        public string ConfirmDelete { get; set; } = string.Empty;
        public string EmptyDataRow { get; set; } = string.Empty;
        public string PopupEditFormCaption { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridViewStyles
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle Table { get; } = new AppearanceStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle Header { get; } = new AppearanceStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle Row { get; } = new AppearanceStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle AlternatingRow { get; } = new AppearanceStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle SelectedRow { get; } = new AppearanceStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle Cell { get; } = new AppearanceStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle FilterRow { get; } = new AppearanceStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle CommandColumn { get; } = new AppearanceStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle Footer { get; } = new AppearanceStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle EmptyDataRow { get; } = new AppearanceStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle EditForm { get; } = new AppearanceStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle LoadingPanel { get; } = new AppearanceStyle();
    }

    /// <summary>
    /// Only SelectionChanged is defined in this stub, unlike the DevExpress grid's client events,
    /// which include many more, such as FocusedRowChanged, RowClick and EndCallback.
    /// </summary>
    public class GridViewClientSideEvents : ClientSideEvents
    {
        /// <summary>Raised when a select check box is ticked or cleared.</summary>
        public string SelectionChanged
        {
            get { return GetEventHandler("SelectionChanged"); }
            set { SetEventHandler("SelectionChanged", value); }
        }
    }

    /// <summary>
    /// Only the EditForm template exists in this stub, unlike the DevExpress GridViewTemplates,
    /// which also has DataRow, Header, DetailRow and other templates.
    /// </summary>
    public class GridViewTemplates
    {
        /// <summary>The form shown in place of the edited (or new) row; its controls are found with
        /// FindEditFormTemplateControl and its Bind expressions read the row.</summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(false)]
        [TemplateContainer(typeof(GridViewEditFormTemplateContainer), BindingDirection.TwoWay)]
        public ITemplate EditForm { get; set; }
    }

    /// <summary>A total shown in the grid's footer (Settings.ShowFooter).</summary>
    public class ASPxSummaryItem
    {
        public ASPxSummaryItem()
        {
        }

        public ASPxSummaryItem(string fieldName, SummaryItemType summaryType)
        {
            FieldName = fieldName;
            SummaryType = summaryType;
        }

        public string FieldName { get; set; } = string.Empty;
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;

        /// <summary>The format of the value ({0}); "Type={0}" when empty.</summary>
        public string DisplayFormat { get; set; } = string.Empty;

        /// <summary>The name or field name of the column whose footer cell shows the value (FieldName's column if empty).</summary>
        public string ShowInColumn { get; set; } = string.Empty;

        internal string Format(object value)
        {
            string format = string.IsNullOrEmpty(DisplayFormat) ? SummaryType + "={0}" : DisplayFormat;
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, format, value);
        }
    }

    public class ASPxSummaryItemCollection : System.Collections.ObjectModel.Collection<ASPxSummaryItem>
    {
        public ASPxSummaryItem Add(SummaryItemType summaryType, string fieldName)
        {
            ASPxSummaryItem item = new ASPxSummaryItem(fieldName, summaryType);
            Add(item);
            return item;
        }
    }
}
