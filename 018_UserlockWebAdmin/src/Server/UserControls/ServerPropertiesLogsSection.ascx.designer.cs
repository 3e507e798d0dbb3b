namespace UserlockWebAdmin.Server.UserControls {
    
    
    public partial class ServerPropertiesLogsSection {
        
        /// <summary>
        /// checkEditLogLogonLogoff control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditLogLogonLogoff;
        
        /// <summary>
        /// LabelDatabaseConfiguration control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label LabelDatabaseConfiguration;
        
        protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton checkEditDefaultDB;
        
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox buttonEditOtherDB;
        
        protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton checkEditOtherDB;
        
        protected global::DevExpress.Web.ASPxEditors.ASPxButton EditCreateTablesButton;
        
        /// <summary>
        /// checkEditGreenwich control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditGreenwich;
    }
}
