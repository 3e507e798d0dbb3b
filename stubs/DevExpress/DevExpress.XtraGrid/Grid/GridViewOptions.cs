// Stand-in for the DevExpress XtraGrid GridView options and appearances (not served by any registry here): the
// switches that decide what a grid view shows and allows, and the appearances of its parts; a change makes
// the view update its display.
using System;
using System.Collections.Generic;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Groups a grid view's display and editing switches into option classes. Each class's
    /// field-backed setters raise Changed, while its auto-properties do not. Assign copies public
    /// readable and writable value-type and string properties by reflection, and recurses into
    /// nested option groups that have no public setter. GridViewAppearances builds its
    /// AppearanceObjects once in a fixed order, forwards any appearance change to its own Changed,
    /// and copies appearances between instances by matching position.
    /// </summary>
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }

    public enum DetailExpandButtonMode { Default, AlwaysEnabled, CheckAllDetails }

    public enum GroupDrawMode { Default, Office2003 }

    /// <summary>Base of the option groups: tells the view when a value changes.</summary>
    public abstract class ViewOptionsBase
    {
        internal Action Changed;

        protected void OnChanged()
        {
            if (Changed != null) Changed();
        }

        /// <summary>Copies every settable value of <paramref name="source"/> (options of the same kind).</summary>
        public virtual void Assign(ViewOptionsBase source)
        {
            if (source == null || source.GetType() != GetType()) return;
            CopyProperties(source, this);
            OnChanged();
        }

        internal static void CopyProperties(object source, object target)
        {
            foreach (PropertyInfo property in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0) continue;
                if (property.CanRead && property.CanWrite && property.GetSetMethod() != null)
                {
                    Type type = property.PropertyType;
                    if (type.IsValueType || type == typeof(string)) property.SetValue(target, property.GetValue(source, null), null);
                }
                else if (property.CanRead && typeof(ViewOptionsBase).IsAssignableFrom(property.PropertyType))
                {
                    object from = property.GetValue(source, null), to = property.GetValue(target, null);
                    if (from != null && to != null) CopyProperties(from, to);
                }
            }
        }
    }

    public class GridOptionsBehavior : ViewOptionsBase
    {
        DefaultBoolean allowAddRows = DefaultBoolean.Default;
        DefaultBoolean allowDeleteRows = DefaultBoolean.Default;
        bool autoExpandAllGroups;
        bool editable = true;
        bool readOnly;
        EditorShowMode editorShowMode = EditorShowMode.Default;

        public DefaultBoolean AllowAddRows { get { return allowAddRows; } set { allowAddRows = value; OnChanged(); } }
        public DefaultBoolean AllowDeleteRows { get { return allowDeleteRows; } set { allowDeleteRows = value; OnChanged(); } }
        public bool AutoExpandAllGroups { get { return autoExpandAllGroups; } set { autoExpandAllGroups = value; OnChanged(); } }
        public bool Editable { get { return editable; } set { editable = value; OnChanged(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }
        public EditorShowMode EditorShowMode { get { return editorShowMode; } set { editorShowMode = value; OnChanged(); } }
    }

    public class GridOptionsCustomization : ViewOptionsBase
    {
        bool allowColumnMoving = true;
        bool allowFilter = true;
        bool allowGroup = true;
        bool allowSort = true;
        bool allowColumnResizing = true;

        public bool AllowColumnMoving { get { return allowColumnMoving; } set { allowColumnMoving = value; OnChanged(); } }
        public bool AllowFilter { get { return allowFilter; } set { allowFilter = value; OnChanged(); } }
        public bool AllowGroup { get { return allowGroup; } set { allowGroup = value; OnChanged(); } }
        public bool AllowSort { get { return allowSort; } set { allowSort = value; OnChanged(); } }
        public bool AllowColumnResizing { get { return allowColumnResizing; } set { allowColumnResizing = value; OnChanged(); } }
        public bool AllowQuickHideColumns { get; set; }
    }

    public class GridOptionsDetail : ViewOptionsBase
    {
        bool enableMasterViewMode = true;
        bool showDetailTabs = true;
        DetailExpandButtonMode smartDetailExpandButtonMode = DetailExpandButtonMode.Default;

        public bool AllowExpandEmptyDetails { get; set; }
        public bool EnableMasterViewMode { get { return enableMasterViewMode; } set { enableMasterViewMode = value; OnChanged(); } }
        public bool ShowDetailTabs { get { return showDetailTabs; } set { showDetailTabs = value; OnChanged(); } }
        public DetailExpandButtonMode SmartDetailExpandButtonMode { get { return smartDetailExpandButtonMode; } set { smartDetailExpandButtonMode = value; OnChanged(); } }
    }

    public class ColumnViewOptionsFind : ViewOptionsBase
    {
        bool allowFindPanel = true;
        bool alwaysVisible;
        bool showCloseButton = true;

        public ColumnViewOptionsFind()
        {
            FindDelay = 1000;
            ShowClearButton = true;
            ShowFindButton = true;
        }

        public bool AllowFindPanel { get { return allowFindPanel; } set { allowFindPanel = value; OnChanged(); } }
        public bool AlwaysVisible { get { return alwaysVisible; } set { alwaysVisible = value; OnChanged(); } }
        public bool ShowCloseButton { get { return showCloseButton; } set { showCloseButton = value; OnChanged(); } }
        public bool ShowClearButton { get; set; }
        public bool ShowFindButton { get; set; }
        public int FindDelay { get; set; }
    }

    public class OptionsLayoutColumns : ViewOptionsBase
    {
        public OptionsLayoutColumns()
        {
            AddNewColumns = true;
            RemoveOldColumns = true;
        }

        public bool AddNewColumns { get; set; }
        public bool RemoveOldColumns { get; set; }
    }

    public class OptionsLayoutGrid : ViewOptionsBase
    {
        public OptionsLayoutGrid()
        {
            Columns = new OptionsLayoutColumns();
            StoreDataSettings = true;
        }

        public OptionsLayoutColumns Columns { get; private set; }
        public bool StoreDataSettings { get; set; }
    }

    public class GridOptionsMenu : ViewOptionsBase
    {
        public GridOptionsMenu()
        {
            EnableGroupPanelMenu = true;
        }

        public bool EnableGroupPanelMenu { get; set; }
    }

    public class GridOptionsNavigation : ViewOptionsBase
    {
        public GridOptionsNavigation()
        {
        }

        public bool EnterMoveNextColumn { get; set; }
    }

    public class GridOptionsSelection : ViewOptionsBase
    {
        bool multiSelect;
        bool enableAppearanceFocusedCell = true;
        bool enableAppearanceFocusedRow = true;
        bool enableAppearanceHideSelection = true;

        public bool EnableAppearanceFocusedCell { get { return enableAppearanceFocusedCell; } set { enableAppearanceFocusedCell = value; OnChanged(); } }
        public bool EnableAppearanceFocusedRow { get { return enableAppearanceFocusedRow; } set { enableAppearanceFocusedRow = value; OnChanged(); } }
        public bool EnableAppearanceHideSelection { get { return enableAppearanceHideSelection; } set { enableAppearanceHideSelection = value; OnChanged(); } }
        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; OnChanged(); } }
        public bool UseIndicatorForSelection { get; set; }
    }

    public class GridOptionsView : ViewOptionsBase
    {
        bool allowCellMerge;
        bool columnAutoWidth = true;
        bool enableAppearanceEvenRow;
        bool enableAppearanceOddRow;
        GroupDrawMode groupDrawMode = GroupDrawMode.Default;
        bool rowAutoHeight;
        bool showAutoFilterRow;
        bool showColumnHeaders = true;
        bool showDetailButtons = true;
        ShowFilterPanelMode showFilterPanelMode = ShowFilterPanelMode.Default;
        bool showGroupPanel = true;
        bool showIndicator = true;
        bool showGroupedColumns;
        DefaultBoolean showHorizontalLines = DefaultBoolean.Default;
        DefaultBoolean showVerticalLines = DefaultBoolean.Default;

        public bool AllowCellMerge { get { return allowCellMerge; } set { allowCellMerge = value; OnChanged(); } }
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; OnChanged(); } }
        public bool EnableAppearanceEvenRow { get { return enableAppearanceEvenRow; } set { enableAppearanceEvenRow = value; OnChanged(); } }
        public bool EnableAppearanceOddRow { get { return enableAppearanceOddRow; } set { enableAppearanceOddRow = value; OnChanged(); } }
        public GroupDrawMode GroupDrawMode { get { return groupDrawMode; } set { groupDrawMode = value; OnChanged(); } }
        public bool RowAutoHeight { get { return rowAutoHeight; } set { rowAutoHeight = value; OnChanged(); } }
        public bool ShowAutoFilterRow { get { return showAutoFilterRow; } set { showAutoFilterRow = value; OnChanged(); } }
        public bool ShowColumnHeaders { get { return showColumnHeaders; } set { showColumnHeaders = value; OnChanged(); } }
        public bool ShowDetailButtons { get { return showDetailButtons; } set { showDetailButtons = value; OnChanged(); } }
        public ShowFilterPanelMode ShowFilterPanelMode { get { return showFilterPanelMode; } set { showFilterPanelMode = value; OnChanged(); } }
        public bool ShowGroupPanel { get { return showGroupPanel; } set { showGroupPanel = value; OnChanged(); } }
        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; OnChanged(); } }
        public bool ShowGroupedColumns { get { return showGroupedColumns; } set { showGroupedColumns = value; OnChanged(); } }
        public DefaultBoolean ShowHorizontalLines { get { return showHorizontalLines; } set { showHorizontalLines = value; OnChanged(); } }
        public DefaultBoolean ShowVerticalLines { get { return showVerticalLines; } set { showVerticalLines = value; OnChanged(); } }
    }

    /// <summary>The appearances of the parts of a grid view.</summary>
    public class GridViewAppearances
    {
        internal Action Changed;
        readonly List<AppearanceObject> all = new List<AppearanceObject>();

        public GridViewAppearances()
        {
            ColumnFilterButton = Make();
            ColumnFilterButtonActive = Make();
            CustomizationFormHint = Make();
            DetailTip = Make();
            Empty = Make();
            EvenRow = Make();
            FilterCloseButton = Make();
            FilterPanel = Make();
            FixedLine = Make();
            FocusedCell = Make();
            FocusedRow = Make();
            FooterPanel = Make();
            GroupButton = Make();
            GroupFooter = Make();
            GroupPanel = Make();
            GroupRow = Make();
            HeaderPanel = Make();
            HideSelectionRow = Make();
            HorzLine = Make();
            OddRow = Make();
            Preview = Make();
            Row = Make();
            RowSeparator = Make();
            SelectedRow = Make();
            TopNewRow = Make();
            VertLine = Make();
            ViewCaption = Make();
        }

        AppearanceObject Make()
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.Changed += delegate { if (Changed != null) Changed(); };
            all.Add(appearance);
            return appearance;
        }

        public AppearanceObject ColumnFilterButton { get; private set; }
        public AppearanceObject ColumnFilterButtonActive { get; private set; }
        public AppearanceObject CustomizationFormHint { get; private set; }
        public AppearanceObject DetailTip { get; private set; }
        public AppearanceObject Empty { get; private set; }
        public AppearanceObject EvenRow { get; private set; }
        public AppearanceObject FilterCloseButton { get; private set; }
        public AppearanceObject FilterPanel { get; private set; }
        public AppearanceObject FixedLine { get; private set; }
        public AppearanceObject FocusedCell { get; private set; }
        public AppearanceObject FocusedRow { get; private set; }
        public AppearanceObject FooterPanel { get; private set; }
        public AppearanceObject GroupButton { get; private set; }
        public AppearanceObject GroupFooter { get; private set; }
        public AppearanceObject GroupPanel { get; private set; }
        public AppearanceObject GroupRow { get; private set; }
        public AppearanceObject HeaderPanel { get; private set; }
        public AppearanceObject HideSelectionRow { get; private set; }
        public AppearanceObject HorzLine { get; private set; }
        public AppearanceObject OddRow { get; private set; }
        public AppearanceObject Preview { get; private set; }
        public AppearanceObject Row { get; private set; }
        public AppearanceObject RowSeparator { get; private set; }
        public AppearanceObject SelectedRow { get; private set; }
        public AppearanceObject TopNewRow { get; private set; }
        public AppearanceObject VertLine { get; private set; }
        public AppearanceObject ViewCaption { get; private set; }

        /// <summary>Copies every appearance of <paramref name="source"/>.</summary>
        public void Assign(GridViewAppearances source)
        {
            if (source == null) return;
            for (int i = 0; i < all.Count && i < source.all.Count; i++) all[i].Assign(source.all[i]);
        }
    }
}
