namespace UserlockWebAdmin.Server.UserControls {
    
    
    public partial class ServerPropertiesGeneralSection {
        
        /// <summary>
        /// ASPxLabelServerType control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelServerType;
        
        /// <summary>
        /// textEditServerType control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditServerType;
        
        /// <summary>
        /// labelServiceVersion control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel labelServiceVersion;
        
        /// <summary>
        /// textEditServiceVersion control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditServiceVersion;
        
        /// <summary>
        /// labelProtectedZone control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel labelProtectedZone;
        
        /// <summary>
        /// memoProtectedZone control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxMemo memoProtectedZone;
        
        /// <summary>
        /// LabelPolicySetting control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label LabelPolicySetting;
        
        /// <summary>
        /// radioGroupPolicyChoice1 control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton radioGroupPolicyChoice1;
        
        /// <summary>
        /// radioGroupPolicyChoice2 control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton radioGroupPolicyChoice2;
        
        /// <summary>
        /// LabelSessions control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label LabelSessions;
        
        /// <summary>
        /// checkBoxConfigLogoffExceedingSessions control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkBoxConfigLogoffExceedingSessions;
        
        /// <summary>
        /// labelConfigExceedingSessionsOrder control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel labelConfigExceedingSessionsOrder;
        
        /// <summary>
        /// checkComboConfigExceedingSessionsOrder control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox checkComboConfigExceedingSessionsOrder;
        
        /// <summary>
        /// LabelMask control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label LabelMask;
        
        /// <summary>
        /// ASPxLabelMask control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelMask;
        
        /// <summary>
        /// textEditLocalizationMask control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditLocalizationMask;
        
        /// <summary>
        /// ASPxLabelLegende control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelLegende;
        
        /// <summary>
        /// ASPxLabelFileCsv control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelFileCsv;
        
        /// <summary>
        /// ASPxLabelFileCsvNbMachines control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelFileCsvNbMachines;
        
        /// <summary>
        /// LabelQuotas control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label LabelQuotas;
        
        /// <summary>
        /// checkBoxConfigCarryOverUnusedTimeCount control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkBoxConfigCarryOverUnusedTimeCount;
        
        /// <summary>
        /// labelTimeQuotasLogoffCountDown control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel labelTimeQuotasLogoffCountDown;
        
        /// <summary>
        /// spinEditTimeQuotasLogoffCountDown control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit spinEditTimeQuotasLogoffCountDown;
        
        /// <summary>
        /// labelMin control.
        /// </summary>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel labelMin;
    }
}
