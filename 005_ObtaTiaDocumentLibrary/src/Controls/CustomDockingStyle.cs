using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObtaTia.DocumentLibrary.Controls
{
    /// <summary>
    /// Custom docking manager to set new DockPanel and DockLayout
    /// </summary>
    public class CustomDockManager : DockManager
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CustomDockManager()
            : base() { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container"></param>
        public CustomDockManager(IContainer container)
            : base(container) { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="form"></param>
        public CustomDockManager(ContainerControl form)
            : base(form) { }
        /// <summary>
        /// Overriding default CreateDockPanel method to set new docking panel
        /// </summary>
        /// <param name="dock"></param>
        /// <param name="createControlContainer"></param>
        /// <returns></returns>
        protected override DockPanel CreateDockPanel(DockingStyle dock, bool createControlContainer)
        {
            // Every panel created by the manager is a CustomDockPanel, so ShowHeaderCaption is
            // always available.
            return new CustomDockPanel(createControlContainer, dock, this);
        }

    }

    /// <summary>
    /// Custom docking panel to set up layout
    /// </summary>
    [DesignerCategory("")]
    public class CustomDockPanel : DockPanel
    {

        private bool _showHeaderCaption;
        /// <summary>
        /// Constructor
        /// </summary>
        public CustomDockPanel()
            : this(false, DockingStyle.Left, null)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="createControlContainer"></param>
        /// <param name="dock"></param>
        /// <param name="dockManager"></param>
        protected internal CustomDockPanel(bool createControlContainer, DockingStyle dock, DockManager dockManager)
            : base(createControlContainer, dock, dockManager)
        {
            // Captions are shown by default; the custom layout is installed so that HasCaption can
            // read this flag.
            _showHeaderCaption = true;
            DockLayout = new CustomDockLayout(dock, this);
        }

        /// <summary>
        /// Controls sho header caption
        /// </summary>
        public bool ShowHeaderCaption
        {
            get { return _showHeaderCaption; }
            set
            {
                if (_showHeaderCaption != value)
                {
                    _showHeaderCaption = value;
                    // Forces the layout to recompute so that a caption change shows at once.
                    Mydock.LayoutChanged();
                }
            }
        }

        private CustomDockLayout Mydock
        {
            get { return DockLayout as CustomDockLayout; }
        }
    }

    /// <summary>
    /// Custom docking layout
    /// </summary>
    public class CustomDockLayout : DockLayout
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dock"></param>
        /// <param name="panel"></param>
        public CustomDockLayout(DockingStyle dock, DockPanel panel) : base(dock, panel) { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dock"></param>
        /// <param name="size"></param>
        /// <param name="panel"></param>
        public CustomDockLayout(DockingStyle dock, Size size, DockPanel panel) : base(dock, size, panel) { }

        /// <summary>
        /// Controls docking manager
        /// </summary>
        public CustomDockManager DockManager { get { return base.DockManager as CustomDockManager; } }
        /// <summary>
        /// Controls appearance of caption header
        /// </summary>
        protected override bool HasCaption
        {
            get
            {
                bool parentResult = base.HasCaption;
                CustomDockPanel panel = Panel as CustomDockPanel;
                // The base result is kept when shown, so base rules such as floating state still
                // apply; this expects the panel to be a CustomDockPanel.
                return panel.ShowHeaderCaption ? parentResult : false;
            }
        }


        /// <summary>
        /// Hides the protected base member so that CustomDockPanel in this assembly can call it.
        /// </summary>
        internal new void LayoutChanged()
        {
            base.LayoutChanged();
        }
    }

}
