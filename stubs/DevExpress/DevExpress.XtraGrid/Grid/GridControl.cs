// Stand-in for the DevExpress XtraGrid GridControl (not served by any registry here): a control that shows the
// rows of its DataSource (DataTable, DataView, DataSet, BindingSource, IList) through its main view, in a
// WinForms DataGridView, with an optional embedded navigator, find panel and loading panel; the views it can
// create are registered by name (GridInfoRegistrator), detail levels by relation name (LevelTree).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid's DataGridView: virtual mode, full-row selection; keys go first to ProcessGridKey.</summary>
    [ToolboxItem(false)]
    internal class GridDataView : DataGridView
    {
        readonly GridControl owner;

        public GridDataView(GridControl owner)
        {
            this.owner = owner;
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            RowHeadersWidth = 24;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            BorderStyle = BorderStyle.None;
            BackgroundColor = SystemColors.Window;
            ShowCellToolTips = false;
            StandardTab = true;
            DoubleBuffered = true;
            EnableHeadersVisualStyles = false;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        }

        /// <summary>True while the user's mouse or keyboard input is being processed.</summary>
        internal bool UserInput { get { return userInput > 0; } }

        int userInput;

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            owner.RaiseProcessGridKey(e);
            if (e.Handled) return true;
            userInput++;
            try { return base.ProcessDataGridViewKey(e); }
            finally { userInput--; }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            userInput++;
            try { return base.ProcessDialogKey(keyData); }
            finally { userInput--; }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            userInput++;
            try { base.OnKeyDown(e); }
            finally { userInput--; }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            userInput++;
            try { base.OnMouseUp(e); }
            finally { userInput--; }
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            userInput++;
            try { base.OnCellMouseDown(e); }
            finally { userInput--; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            userInput++;
            try { OnMouseDownCore(e); }
            finally { userInput--; }
        }

        void OnMouseDownCore(MouseEventArgs e)
        {
            // A right click focuses the row under the mouse (keeping a selection it belongs to).
            if (e.Button == MouseButtons.Right)
            {
                HitTestInfo hit = HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex >= 0 && hit.ColumnIndex >= 0 && !IsCurrentCellInEditMode)
                {
                    try { CurrentCell = Rows[hit.RowIndex].Cells[hit.ColumnIndex]; }
                    catch (InvalidOperationException) { }
                }
            }
            base.OnMouseDown(e);
        }
    }

    /// <summary>The grid's embedded navigator (record buttons and "record n of m" text).</summary>
    [ToolboxItem(false)]
    public class GridControlNavigator : ControlNavigator
    {
        public GridControlNavigator()
        {
            AllowHtmlTextInToolTip = DefaultBoolean.Default;
        }

        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }

        public string ToolTip { get; set; }

        public string ToolTipTitle { get; set; }

        public ToolTipIconType ToolTipIconType { get; set; }
    }

    /// <summary>Lets the navigator move through the rows of the grid's focused view.</summary>
    internal class GridNavigatableControl : INavigatableControl
    {
        readonly GridControl grid;

        public GridNavigatableControl(GridControl grid)
        {
            this.grid = grid;
        }

        public event EventHandler PositionChanged;

        ColumnView View { get { return grid.FocusedView as ColumnView; } }

        public int RecordCount { get { return View != null ? View.RowCount : 0; } }

        public int Position { get { return View != null ? Math.Max(0, View.GetVisibleIndex(View.FocusedRowHandle)) : 0; } }

        public bool IsActionEnabled(NavigatorButtonType type)
        {
            ColumnView view = View;
            if (view == null) return false;
            GridView gridView = view as GridView;
            bool editable = gridView == null || gridView.OptionsBehavior.Editable && !gridView.OptionsBehavior.ReadOnly;
            int count = view.RowCount;
            int position = view.GetVisibleIndex(view.FocusedRowHandle);
            switch (type)
            {
                case NavigatorButtonType.First:
                case NavigatorButtonType.PrevPage:
                case NavigatorButtonType.Prev:
                    return count > 0 && position > 0;
                case NavigatorButtonType.Next:
                case NavigatorButtonType.NextPage:
                case NavigatorButtonType.Last:
                    return count > 0 && position < count - 1;
                case NavigatorButtonType.Append:
                    return editable && (gridView == null || gridView.OptionsBehavior.AllowAddRows != DefaultBoolean.False);
                case NavigatorButtonType.Remove:
                    return editable && count > 0 && view.IsValidRowHandle(view.FocusedRowHandle)
                        && (gridView == null || gridView.OptionsBehavior.AllowDeleteRows != DefaultBoolean.False);
                case NavigatorButtonType.Edit:
                    return editable && count > 0 && !view.IsEditing;
                case NavigatorButtonType.EndEdit:
                case NavigatorButtonType.CancelEdit:
                    return editable && count > 0;
                default:
                    return false;
            }
        }

        public void DoAction(NavigatorButtonType type)
        {
            ColumnView view = View;
            if (view == null) return;
            switch (type)
            {
                case NavigatorButtonType.First: view.MoveFirst(); break;
                case NavigatorButtonType.PrevPage: view.MovePrevPage(); break;
                case NavigatorButtonType.Prev: view.MovePrev(); break;
                case NavigatorButtonType.Next: view.MoveNext(); break;
                case NavigatorButtonType.NextPage: view.MoveNextPage(); break;
                case NavigatorButtonType.Last: view.MoveLast(); break;
                case NavigatorButtonType.Append: view.AddNewRow(); break;
                case NavigatorButtonType.Remove: view.DeleteSelectedRows(); break;
                case NavigatorButtonType.Edit: view.ShowEditor(); break;
                case NavigatorButtonType.EndEdit: view.CloseEditor(); view.UpdateCurrentRow(); break;
                case NavigatorButtonType.CancelEdit: view.HideEditor(); view.CancelUpdateCurrentRow(); break;
            }
        }

        internal void OnPositionChanged()
        {
            EventHandler handler = PositionChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>The views of a grid control.</summary>
    public class ViewRepositoryCollection : CollectionBase
    {
        readonly GridControl owner;

        internal ViewRepositoryCollection(GridControl owner)
        {
            this.owner = owner;
        }

        public BaseView this[int index] { get { return index >= 0 && index < Count ? (BaseView)List[index] : null; } }

        public int Add(BaseView view)
        {
            if (view == null) return -1;
            if (List.Contains(view)) return List.IndexOf(view);
            int index = List.Add(view);
            if (view.GridControl != owner) view.GridControl = owner;
            return index;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views) Add(view);
        }

        public bool Contains(BaseView view) { return List.Contains(view); }

        public void Remove(BaseView view)
        {
            if (!List.Contains(view)) return;
            List.Remove(view);
            owner.OnViewRemoved(view);
        }
    }

    /// <summary>A detail level: the template view shown for the child rows of a relation.</summary>
    public class GridLevelNode
    {
        public GridLevelNode()
        {
            Nodes = new GridLevelNodeCollection(this);
            RelationName = string.Empty;
        }

        public string RelationName { get; set; }

        public BaseView LevelTemplate { get; set; }

        public GridLevelNodeCollection Nodes { get; private set; }
    }

    public class GridLevelNodeCollection : CollectionBase
    {
        internal GridLevelNodeCollection(GridLevelNode owner)
        {
        }

        /// <summary>Shows the child rows of the relation <paramref name="relationName"/> with <paramref name="template"/>.</summary>
        public GridLevelNode Add(string relationName, BaseView template)
        {
            GridLevelNode node = new GridLevelNode();
            node.RelationName = relationName;
            node.LevelTemplate = template;
            Add(node);
            return node;
        }

        public int Add(GridLevelNode node)
        {
            return List.Add(node);
        }

        /// <summary>The level of the relation <paramref name="relationName"/>, or null.</summary>
        public GridLevelNode this[string relationName]
        {
            get
            {
                foreach (GridLevelNode node in List)
                    if (node.RelationName == relationName)
                        return node;
                return null;
            }
        }

        public void Remove(GridLevelNode node)
        {
            List.Remove(node);
        }
    }

    /// <summary>The detail levels of a grid control (the root stands for the main view).</summary>
    public class GridLevelTree : GridLevelNode
    {
        internal GridLevelTree() { }

        /// <summary>The template view of a relation, searching the whole tree.</summary>
        public BaseView FindTemplate(string relationName)
        {
            return Find(Nodes, relationName);
        }

        static BaseView Find(GridLevelNodeCollection nodes, string relationName)
        {
            foreach (GridLevelNode node in nodes)
            {
                if (node.RelationName == relationName) return node.LevelTemplate;
                BaseView found = Find(node.Nodes, relationName);
                if (found != null) return found;
            }
            return null;
        }
    }

    /// <summary>Shows data in a main view (a GridView by default) over a WinForms DataGridView.</summary>
    [ToolboxItem(true)]
    public partial class GridControl : EditorContainer, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        readonly GridDataView grid;
        readonly GridControlNavigator navigator;
        readonly GridNavigatableControl navigatable;
        readonly Label loadingPanel;
        readonly Dictionary<BaseView, FindControl> findPanels = new Dictionary<BaseView, FindControl>();
        FindControl shownFindPanel;
        BaseView mainView;
        BaseView focusedView;
        BaseView autoCreatedView;
        object dataSource;
        string dataMember = string.Empty;
        bool useEmbeddedNavigator;
        ToolTipController toolTipController;
        int initCount;
        int updateCount;
        bool dataPending;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            LevelTree = new GridLevelTree();
            AvailableViews = new InfoCollection();
            RegisterAvailableViewsCore(AvailableViews);

            grid = new GridDataView(this);
            grid.Dock = DockStyle.Fill;
            navigator = new GridControlNavigator();
            navigator.Dock = DockStyle.Bottom;
            navigator.Visible = false;
            navigatable = new GridNavigatableControl(this);
            navigator.NavigatableControl = navigatable;
            loadingPanel = new Label();
            loadingPanel.Text = "Loading...";
            loadingPanel.AutoSize = false;
            loadingPanel.Size = new Size(140, 36);
            loadingPanel.TextAlign = ContentAlignment.MiddleCenter;
            loadingPanel.BorderStyle = BorderStyle.FixedSingle;
            loadingPanel.BackColor = SystemColors.Info;
            loadingPanel.Visible = false;
            Controls.Add(grid);
            Controls.Add(navigator);
            Controls.Add(loadingPanel);
            Size = new Size(400, 200);

            autoCreatedView = CreateDefaultView();
            MainView = autoCreatedView;
        }

        #region Views

        /// <summary>The registered kinds of views (filled by RegisterAvailableViewsCore).</summary>
        public InfoCollection AvailableViews { get; private set; }

        /// <summary>Registers the kinds of views the grid can create by name.</summary>
        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            // Only GridView and BandedGridView are registered in this stub, so CreateView returns
            // null for names such as "CardView", "AdvBandedGridView" or "LayoutView". DevExpress
            // registers these kinds too.
            collection.Add(new GridInfoRegistrator());
            collection.Add(new BandedGridInfoRegistrator());
        }

        /// <summary>The view the grid shows when no main view is given.</summary>
        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        /// <summary>Creates a view of a registered kind, bound to this grid (null for an unknown name).</summary>
        public BaseView CreateView(string name)
        {
            BaseInfoRegistrator registrator = AvailableViews[name];
            if (registrator == null) return null;
            BaseView view = registrator.CreateView(this);
            if (view != null && view.GridControl != this) view.SetGridControl(this);
            return view;
        }

        public ViewRepositoryCollection ViewCollection { get; private set; }

        public GridLevelTree LevelTree { get; private set; }

        /// <summary>The view the grid shows.</summary>
        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (value == mainView) return;
                BaseView old = mainView;
                GridView oldGrid = old as GridView;
                if (oldGrid != null) oldGrid.DetachDisplay();
                HideFindPanelCore();
                mainView = value;
                focusedView = value;
                if (value != null && value.GridControl != this) value.SetGridControl(this);
                if (old != null && old == autoCreatedView && old != value)
                {
                    autoCreatedView = null;
                    ViewCollection.Remove(old);
                    old.Dispose();
                }
                BindMainView();
            }
        }

        /// <summary>The view that has the focus (the main view or a shown detail view).</summary>
        public BaseView FocusedView
        {
            get { return focusedView ?? mainView; }
            set { SetFocusedView(value); }
        }

        internal void SetFocusedView(BaseView view)
        {
            if (view == null) view = mainView;
            if (focusedView == view) return;
            focusedView = view;
            navigatable.OnPositionChanged();
        }

        internal void OnViewRemoved(BaseView view)
        {
            if (view == mainView) MainView = null;
            FindControl panel;
            if (findPanels.TryGetValue(view, out panel))
            {
                findPanels.Remove(view);
                if (panel == shownFindPanel) HideFindPanelCore();
                panel.Dispose();
            }
        }

        internal void OnDetailViewDisposed(BaseView view)
        {
            if (focusedView == view) SetFocusedView(mainView);
        }

        /// <summary>The view (main or detail) under a point of the grid control.</summary>
        public BaseView GetViewAt(Point point)
        {
            GridView gridView = mainView as GridView;
            if (gridView != null) return gridView.GetViewAtPoint(point);
            return ClientRectangle.Contains(point) ? mainView : null;
        }

        void BindMainView()
        {
            ColumnView view = mainView as ColumnView;
            if (view == null) return;
            if (initCount == 0 || !dataPending) view.SetDataSource(dataSource, dataMember);
            GridView gridView = view as GridView;
            if (gridView != null)
            {
                gridView.FocusedRowChanged -= MainView_StateChanged;
                gridView.FocusedRowChanged += MainView_StateChanged;
                gridView.RowCountChanged -= MainView_RowCountChanged;
                gridView.RowCountChanged += MainView_RowCountChanged;
                gridView.AttachDisplay(grid);
            }
            OnViewOptionsChanged(mainView);
            navigatable.OnPositionChanged();
        }

        void MainView_StateChanged(object sender, FocusedRowChangedEventArgs e)
        {
            navigatable.OnPositionChanged();
        }

        void MainView_RowCountChanged(object sender, EventArgs e)
        {
            navigatable.OnPositionChanged();
        }

        internal void InvalidateView(BaseView view)
        {
            grid.Invalidate();
        }

        /// <summary>Shows or hides the find panel of the main view after its options changed.</summary>
        internal void OnViewOptionsChanged(BaseView view)
        {
            if (view != mainView) return;
            GridView gridView = view as GridView;
            if (gridView == null || gridView.IsInitializing) return;
            if (gridView.OptionsFind.AlwaysVisible && gridView.OptionsFind.AllowFindPanel) ShowFindPanel(gridView);
            else if (!gridView.OptionsFind.AllowFindPanel) HideFindPanel(gridView);
        }

        #endregion

        #region Data source

        /// <summary>The data the main view shows: DataTable, DataView, DataSet, BindingSource, IListSource or IList.</summary>
        [DefaultValue(null), AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (ReferenceEquals(dataSource, value)) return;
                dataSource = value;
                if (initCount > 0) { dataPending = true; return; }
                ColumnView view = mainView as ColumnView;
                if (view != null) view.SetDataSource(value, dataMember);
                navigatable.OnPositionChanged();
            }
        }

        /// <summary>Reads the data source again.</summary>
        public void RefreshDataSource()
        {
            ColumnView view = mainView as ColumnView;
            if (view != null) view.RefreshData();
            navigatable.OnPositionChanged();
        }

        public void BeginUpdate()
        {
            updateCount++;
            if (mainView != null) mainView.BeginUpdate();
            grid.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            grid.ResumeLayout();
            if (mainView != null) mainView.EndUpdate();
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount > 0) return;
            if (dataPending)
            {
                dataPending = false;
                ColumnView view = mainView as ColumnView;
                if (view != null) view.SetDataSource(dataSource, dataMember);
            }
            OnViewOptionsChanged(mainView);
            navigatable.OnPositionChanged();
        }

        #endregion

        #region Navigator, find panel, loading panel

        public bool UseEmbeddedNavigator
        {
            get { return useEmbeddedNavigator; }
            set
            {
                useEmbeddedNavigator = value;
                navigator.Visible = value;
            }
        }

        public GridControlNavigator EmbeddedNavigator { get { return navigator; } }

        internal void ShowFindPanel(GridView view)
        {
            if (view != mainView) return;
            FindControl panel;
            if (!findPanels.TryGetValue(view, out panel))
            {
                panel = view.CreateFindPanelCore();
                if (panel == null) return;
                findPanels[view] = panel;
            }
            if (shownFindPanel == panel && panel.Visible) return;
            HideFindPanelCore();
            shownFindPanel = panel;
            panel.Dock = DockStyle.Top;
            Controls.Add(panel);
            Controls.SetChildIndex(panel, Controls.Count - 1);
            Controls.SetChildIndex(grid, 0);
            panel.Visible = true;
            loadingPanel.BringToFront();
        }

        internal void HideFindPanel(GridView view)
        {
            FindControl panel;
            if (findPanels.TryGetValue(view, out panel) && panel == shownFindPanel) HideFindPanelCore();
        }

        void HideFindPanelCore()
        {
            if (shownFindPanel == null) return;
            shownFindPanel.Visible = false;
            Controls.Remove(shownFindPanel);
            shownFindPanel = null;
        }

        internal void ShowLoadingPanel(bool show)
        {
            loadingPanel.Location = new Point(Math.Max(0, (ClientSize.Width - loadingPanel.Width) / 2), Math.Max(0, (ClientSize.Height - loadingPanel.Height) / 2));
            loadingPanel.Visible = show;
            if (show)
            {
                loadingPanel.BringToFront();
                loadingPanel.Update();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (loadingPanel != null && loadingPanel.Visible) ShowLoadingPanel(true);
        }

        #endregion

        #region Events

        /// <summary>Raised for each key pressed in a cell editor.</summary>
        public event KeyPressEventHandler EditorKeyPress;

        /// <summary>Raised for each key the grid processes (Handled = true stops the grid's own handling).</summary>
        public event KeyEventHandler ProcessGridKey;

        internal void RaiseEditorKeyPress(KeyPressEventArgs e)
        {
            KeyPressEventHandler handler = EditorKeyPress;
            if (handler != null) handler(this, e);
        }

        internal void RaiseProcessGridKey(KeyEventArgs e)
        {
            KeyEventHandler handler = ProcessGridKey;
            if (handler != null) handler(this, e);
        }

        internal void RaiseMouseDown(MouseEventArgs e) { OnMouseDown(e); }
        internal void RaiseMouseUp(MouseEventArgs e) { OnMouseUp(e); }
        internal void RaiseMouseMove(MouseEventArgs e) { OnMouseMove(e); }
        internal void RaiseClick(EventArgs e) { OnClick(e); }
        internal void RaiseDoubleClick(EventArgs e) { OnDoubleClick(e); }
        internal void RaiseKeyDown(KeyEventArgs e) { OnKeyDown(e); }
        internal void RaiseKeyUp(KeyEventArgs e) { OnKeyUp(e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { OnKeyPress(e); }

        /// <summary>The tool tip controller that gives hints for the points of the grid.</summary>
        public new ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set
            {
                if (toolTipController != null) toolTipController.RemoveClientControl(this);
                toolTipController = value;
                if (value != null) value.AddClientControl(this);
            }
        }

        #endregion

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (grid.CanFocus) grid.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (toolTipController != null) toolTipController.RemoveClientControl(this);
                foreach (FindControl panel in findPanels.Values) panel.Dispose();
                findPanels.Clear();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Creates the views of one kind, registered under ViewName.</summary>
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }

        public abstract BaseView CreateView(GridControl grid);
    }

    /// <summary>Creates GridViews.</summary>
    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public GridInfoRegistrator() { }

        public override string ViewName { get { return "GridView"; } }

        public override BaseView CreateView(GridControl grid)
        {
            GridView view = new GridView();
            view.SetGridControl(grid);
            return view;
        }
    }

    /// <summary>Creates BandedGridViews.</summary>
    public class BandedGridInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName { get { return "BandedGridView"; } }

        public override BaseView CreateView(GridControl grid)
        {
            Views.BandedGrid.BandedGridView view = new Views.BandedGrid.BandedGridView();
            view.SetGridControl(grid);
            return view;
        }
    }

    /// <summary>The registered kinds of views of a grid control, by name.</summary>
    public class InfoCollection : CollectionBase
    {
        /// <summary>The registrator of a view name (the last one registered under it), or null.</summary>
        public BaseInfoRegistrator this[string viewName]
        {
            get
            {
                for (int i = List.Count - 1; i >= 0; i--)
                    if (((BaseInfoRegistrator)List[i]).ViewName == viewName) return (BaseInfoRegistrator)List[i];
                return null;
            }
        }

        public int Add(BaseInfoRegistrator registrator)
        {
            return List.Add(registrator);
        }
    }
}
