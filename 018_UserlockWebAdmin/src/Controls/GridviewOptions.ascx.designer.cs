namespace UserlockWebAdmin.Controls {
    
    
    public partial class GridviewOptions {
        
        /// <summary>
        /// NbItemsComboBox control.
        /// </summary>
        public global::DevExpress.Web.ASPxEditors.ASPxComboBox NbItemsComboBox;
        
        /// <summary>
        /// RefreshButton control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxButton RefreshButton;
        
        /// <summary>
        /// ShowFilterButton control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ShowFilterButton;
        
        /// <summary>
        /// gridView control.
        /// </summary>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView gridView;
    }
}
