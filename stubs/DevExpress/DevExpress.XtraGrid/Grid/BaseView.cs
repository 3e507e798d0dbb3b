// Stand-in for the DevExpress XtraGrid BaseView (not served by any registry here): a view is the part of a
// GridControl that presents the control's data source; the grid shows its main view and the detail views
// (copies of the level templates) of expanded master rows.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The common part of every grid view: its grid control, name, data and input events.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        int initCount;
        int updateCount;

        protected BaseView()
        {
            Name = string.Empty;
        }

        public string Name { get; set; }

        /// <summary>The name the view is registered under (GridInfoRegistrator.ViewName).</summary>
        protected virtual string ViewName { get { return "BaseView"; } }

        /// <summary>The grid control that shows the view.</summary>
        public GridControl GridControl
        {
            get { return gridControl; }
            set { SetGridControl(value); }
        }

        /// <summary>Binds the view to <paramref name="newControl"/> (and adds it to the control's views).</summary>
        protected internal virtual void SetGridControl(GridControl newControl)
        {
            if (gridControl == newControl) return;
            GridControl old = gridControl;
            gridControl = newControl;
            if (old != null) old.ViewCollection.Remove(this);
            if (newControl != null && !newControl.ViewCollection.Contains(this)) newControl.ViewCollection.Add(this);
        }

        /// <summary>Makes this view a shown copy of <paramref name="source"/> under a master row of <paramref name="parent"/>.</summary>
        internal void AttachAsDetailCore(GridControl control, BaseView parent, BaseView source)
        {
            gridControl = control;
            ParentView = parent;
        }

        /// <summary>The view whose master row this detail view belongs to (null for a main view).</summary>
        public BaseView ParentView { get; internal set; }

        public bool IsDetailView { get { return ParentView != null; } }

        public bool IsInitializing { get { return initCount > 0; } }

        public virtual void BeginInit()
        {
            initCount++;
        }

        public virtual void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0) OnEndInit();
        }

        protected virtual void OnEndInit() { }

        public virtual void BeginUpdate()
        {
            updateCount++;
        }

        public virtual void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) LayoutChanged();
        }

        /// <summary>Redraws the view after its layout changed.</summary>
        public virtual void LayoutChanged() { }

        public virtual void Invalidate()
        {
            if (gridControl != null) gridControl.InvalidateView(this);
        }

        /// <summary>The layout information of the view (cell bounds and row infos).</summary>
        public virtual BaseViewInfo GetViewInfo()
        {
            return null;
        }

        #region Input events (raised by the grid control for the view under the mouse)

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseUp;

        protected internal virtual void RaiseClick(EventArgs e) { EventHandler h = Click; if (h != null) h(this, e); }
        protected internal virtual void RaiseDoubleClick(EventArgs e) { EventHandler h = DoubleClick; if (h != null) h(this, e); }
        protected internal virtual void RaiseKeyDown(KeyEventArgs e) { KeyEventHandler h = KeyDown; if (h != null) h(this, e); }
        protected internal virtual void RaiseMouseUp(MouseEventArgs e) { MouseEventHandler h = MouseUp; if (h != null) h(this, e); }

        #endregion

        /// <summary>
        /// Gives this detail view the handlers of its level template, as the shown copies of a template raise
        /// the template's events.
        /// </summary>
        internal void CopyEventHandlersFrom(BaseView template)
        {
            for (Type type = template.GetType(); type != null && type != typeof(Component); type = type.BaseType)
            {
                if (type.Assembly != typeof(BaseView).Assembly) continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(Delegate).IsAssignableFrom(field.FieldType)) continue;
                    if (!field.DeclaringType.IsAssignableFrom(GetType())) continue;
                    field.SetValue(this, field.GetValue(template));
                }
            }
        }

        /// <summary>Makes a new view of the same kind as this one, for a detail copy.</summary>
        internal virtual BaseView CreateCopy()
        {
            ConstructorInfo ctor = GetType().GetConstructor(Type.EmptyTypes);
            return ctor != null ? (BaseView)ctor.Invoke(null) : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && gridControl != null)
            {
                GridControl control = gridControl;
                gridControl = null;
                if (ParentView == null) control.ViewCollection.Remove(this);
                else control.OnDetailViewDisposed(this);
            }
            base.Dispose(disposing);
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? ViewName : Name;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>The layout information every view gives (the base of GridViewInfo).</summary>
    public class BaseViewInfo
    {
        public BaseViewInfo(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }
    }
}
