/*
 * Grid control whose default view is a CustomGridView rather than the standard grid view. It adds
 * CustomGridInfoRegistrator to the registered views, and CreateDefaultView asks for a view by that
 * registrator's name. The registrator builds the view and hands it the owning grid through
 * SetGridControlAccessMetod.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace ObtaTia.DocumentLibrary.Controls
{
    public class CustomGridControl : GridControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CustomGridControl()
            : base()
        {
        }

        /// <summary>
        /// Register new gridview
        /// </summary>
        /// <param name="collection"></param>
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new CustomGridInfoRegistrator());
        }

        /// <summary>
        /// Get view
        /// </summary>
        /// <returns></returns>
        protected override BaseView CreateDefaultView()
        {
            // The name must equal the registrator's ViewName, or the custom view is not the one
            // created.
            return CreateView("CustomGridView");
        }
    }

    public class CustomGridInfoRegistrator : GridInfoRegistrator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CustomGridInfoRegistrator()
            : base() { }

        /// <summary>
        /// Controls GridView name
        /// </summary>
        public override string ViewName
        {
            get { return "CustomGridView"; }
        }

        /// <summary>
        /// Controls GridView
        /// </summary>
        /// <param name="gridControl"></param>
        /// <returns></returns>
        public override BaseView CreateView(GridControl gridControl)
        {
            // The grid is passed in before the view is returned, so the new view has its owning
            // grid from the moment it exists.
            CustomGridView gridView = new CustomGridView();
            gridView.SetGridControlAccessMetod(gridControl);
            return gridView;
        }
    }
}
