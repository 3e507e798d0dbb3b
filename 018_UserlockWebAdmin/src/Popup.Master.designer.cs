namespace UserlockWebAdmin
{
    public partial class Popup
    {
        protected System.Web.UI.WebControls.ContentPlaceHolder headerPlaceHolder;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        public System.Web.UI.HtmlControls.HtmlTableCell marginHeight;
        public DevExpress.Web.ASPxEditors.ASPxLabel Title;
        protected System.Web.UI.HtmlControls.HtmlTableCell popupHeaderRightCell;
        public System.Web.UI.HtmlControls.HtmlTableCell popupContainerCell;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder2;
        protected System.Web.UI.HtmlControls.HtmlTableCell popupContainerRightCell;
        protected System.Web.UI.HtmlControls.HtmlTableCell popupFooterLeftCell;
        protected System.Web.UI.HtmlControls.HtmlTableCell popupFooterMiddleCell;
        protected System.Web.UI.HtmlControls.HtmlTableCell popupFooterRightCell;
        public DevExpress.Web.ASPxPopupControl.ASPxPopupControl ErrorPopup;
        protected DevExpress.Web.ASPxEditors.ASPxImage PromptImage;
        protected System.Web.UI.WebControls.Label LabelCreateDatabase1;
        protected System.Web.UI.WebControls.Label LabelCreateDatabase2;
        protected DevExpress.Web.ASPxEditors.ASPxButton ConfirmYes;
        protected DevExpress.Web.ASPxEditors.ASPxButton ConfirmNo;
        protected DevExpress.Web.ASPxEditors.ASPxImage ErrorPopupImage;
        public DevExpress.Web.ASPxEditors.ASPxLabel ErrorPopupContent;
        protected DevExpress.Web.ASPxEditors.ASPxButton ASPxButton1;
        protected DevExpress.Web.ASPxEditors.ASPxImage OkPopupImage;
        public DevExpress.Web.ASPxEditors.ASPxLabel OkPopupContent;
        protected DevExpress.Web.ASPxEditors.ASPxButton ASPxButton2;
    }
}
