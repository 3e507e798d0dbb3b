/*
 * Runs a bulk action or a report export that another page posts to this popup. On a cross-page
 * request, Page_Load reads the action, the selected item names or report XML from PreviousPage. It
 * draws one status row per item with ids row0, row1 and so on, and saves the state in ViewState.
 * Later requests restore that state from ViewState. ASPxCallback1_Callback treats its parameter as
 * an index into the selected names, calls the matching UserLockServer operation, and returns an
 * HTML snippet with an icon and the server's last message. For "Generate" it instead exports a PDF
 * into a Data folder beside the page and returns its URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxCallback;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using UserlockWebAdmin.Reports;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using System.Xml;
using DevExpress.XtraReports.UI;
using System.IO;
using UserlockWebAdmin.UserSessions;

namespace UserlockWebAdmin.AgentDistribution.UserControls
{
    public partial class PopupInstall : UserControlPage
    {
        /// <summary>
        /// The callback parameter indexes this list, so its order must match the row ids drawn in
        /// Page_Load.
        /// </summary>
        List<string> _SelectedRows = new List<string>();
        /// <summary>
        /// This is compared against literals such as "InstallAgent", "SendPopup" and "Generate";
        /// any other value makes the callback fail.
        /// </summary>
        string ActionToDo = string.Empty;

        /// <summary>
        /// An empty title selects the SendPopup overload that takes no title.
        /// </summary>
        string _SendPopupTitle = string.Empty;
        string _SendPopupMessage = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // PreviousPage is set only when one of these pages posts across to this one. Every
            // other request, including the control's own callbacks, takes the else branch and
            // rebuilds its state from ViewState.
            if (Page.PreviousPage is AgentDistribution.Default || Page.PreviousPage is UserSessionDefault || Page.PreviousPage is StatisticReport || Page.PreviousPage is HistoryReport ||
                Page.PreviousPage is DashboardReport || Page.PreviousPage is SessionEvolutionReport || Page.PreviousPage is RasSessionHistoryReport ||
                Page.PreviousPage is RasSessionStatisticsReport || Page.PreviousPage is RasSessionStatisticsEvolutionReport)
            {
                if (Page.PreviousPage is AgentDistribution.Default)
                {
                    ActionToDo = ((AgentDistribution.Default)Page.PreviousPage).ActionToDo;
                    _SelectedRows = ((AgentDistribution.Default)Page.PreviousPage).Selection;
                }
                else if (Page.PreviousPage is UserSessionDefault)
                {
                    ActionToDo = ((UserSessionDefault)Page.PreviousPage).ActionToDo;
                    _SelectedRows = ((UserSessionDefault)Page.PreviousPage).Selection;
                    _SessionViewMode = ((UserSessionDefault)Page.PreviousPage).ViewMode;
                    ((UserSessionDefault)Page.PreviousPage).HistoryFilterItem = Request["__EVENTARGUMENT"];
                    _XmlConfig = ((UserSessionDefault)Page.PreviousPage).XmlConfig;

                    _SendPopupTitle = ((UserSessionDefault)Page.PreviousPage).SendPopupTitle;
                    _SendPopupMessage = ((UserSessionDefault)Page.PreviousPage).SendPopupMessage;
                }
                else if (Page.PreviousPage is StatisticReport)
                {
                    ActionToDo = ((StatisticReport)Page.PreviousPage).ActionToDo;
                    _XmlConfig = ((StatisticReport)Page.PreviousPage).XmlConfig;
                }
                else if (Page.PreviousPage is HistoryReport)
                {
                    ActionToDo = ((HistoryReport)Page.PreviousPage).ActionToDo;
                    _XmlConfig = ((HistoryReport)Page.PreviousPage).XmlConfig;
                }
                else if (Page.PreviousPage is DashboardReport)
                {
                    ActionToDo = ((DashboardReport)Page.PreviousPage).ActionToDo;
                    _XmlConfig = ((DashboardReport)Page.PreviousPage).XmlConfig;
                }
                else if (Page.PreviousPage is SessionEvolutionReport)
                {
                    ActionToDo = ((SessionEvolutionReport)Page.PreviousPage).ActionToDo;
                    _XmlConfig = ((SessionEvolutionReport)Page.PreviousPage).XmlConfig;
                }
                else if (Page.PreviousPage is RasSessionHistoryReport)
                {
                    ActionToDo = ((RasSessionHistoryReport)Page.PreviousPage).ActionToDo;
                    _XmlConfig = ((RasSessionHistoryReport)Page.PreviousPage).XmlConfig;
                }
                else if (Page.PreviousPage is RasSessionStatisticsReport)
                {
                    ActionToDo = ((RasSessionStatisticsReport)Page.PreviousPage).ActionToDo;
                    _XmlConfig = ((RasSessionStatisticsReport)Page.PreviousPage).XmlConfig;
                }
                else if (Page.PreviousPage is RasSessionStatisticsEvolutionReport)
                {
                    ActionToDo = ((RasSessionStatisticsEvolutionReport)Page.PreviousPage).ActionToDo;
                    _XmlConfig = ((RasSessionStatisticsEvolutionReport)Page.PreviousPage).XmlConfig;
                }


                if (ActionToDo != "Generate")
                {
                    GetDefaultStatus();
                    // Empty names are dropped before numbering, so row id N always refers to
                    // _SelectedRows[N].
                    _SelectedRows = _SelectedRows.Where(r => r != string.Empty).ToList();
                    int RowId = 0;
                    foreach (string Row in _SelectedRows)
                    {
                        Label lblStatus = new Label();
                        if (Row != string.Empty)
                        {
                            // The name is HTML-encoded. With names A and B, B's status cell is
                            // row1, and the callback parameter "1" selects B.
                            lblStatus.Text = "<table class=\"loadingTable\"><tr><td><b>" + HttpUtility.HtmlEncode(Row.ToString()) + "</b></td><td width=\"100%\"><div class=\"dotline\"></div></td><td ><span id=\"row" + RowId + "\">&nbsp;" +  GetDefaultStatus() + "</span></td></tr></table>";
                            Panel1.Controls.Add(lblStatus);
                            RowId += 1;
                        }
                    }

                    // RowId is still 0 only when no non-empty name was found, so a message is
                    // shown instead of rows.
                    if (RowId == 0)
                    {
                        Label lblNoItems = new Label();
                        lblNoItems.Text = ObtaTia.UserLockLibrary.Properties.Resources.ActionNotAppledItem;
                        Panel1.Controls.Add(lblNoItems);
                    }

                    // Callbacks arrive without PreviousPage, so the list, the action and the popup
                    // text must survive in ViewState.
                    ViewState["selectedRows"] = _SelectedRows;
                    ViewState["actionToDo"] = ActionToDo;

                    ViewState["sendPopupTitle"] = _SendPopupTitle;
                    ViewState["sendPopupMessage"] = _SendPopupMessage;
                }
                else
                {
                    // Report generation has a single row, row0, which starts with the status
                    // "Starting".
                    Label lblStatus = new Label();
                    lblStatus.Text = string.Format("<table class=\"loadingTable\"><tr><td nowrap>{0}</td><td width=\"100%\"><div class=\"dotline\"></div></td><td nowrap><span id=\"row0\">&nbsp;Starting</span></td></tr></table>", ObtaTia.UserLockLibrary.Properties.Resources.GeneratingReport);
                    Panel1.Controls.Add(lblStatus);

                    // The event argument is kept as the filter item and stored under the
                    // "UserName" key.
                    _HistoryFilterItem = Request["__EVENTARGUMENT"];

                    ASPxLabel lblNoRefresh = new ASPxLabel();
                    lblNoRefresh.ClientInstanceName = "noRefresh";
                    lblNoRefresh.ClientVisible = false;
                    Controls.Add(lblNoRefresh);

                    ViewState["UserName"] = _HistoryFilterItem;
                    ViewState["SessionViewMode"] = _SessionViewMode;
                    // In report mode no names are stored, so a restored _SelectedRows is null; the
                    // Generate branch never reads it.
                    ViewState["selectedRows"] = null;
                    ViewState["XmlConfig"] = _XmlConfig;
                    ViewState["actionToDo"] = ActionToDo;
                }
            }
            else
            {
                // These keys are written only in the Generate branch. Casting a missing
                // "SessionViewMode" to bool would throw, which is why the restore is guarded.
                if ((string)ViewState["actionToDo"] == "Generate")
                {
                    _SessionViewMode = (bool)ViewState["SessionViewMode"];
                    _HistoryFilterItem = (string)ViewState["UserName"];
                    _XmlConfig = (string)ViewState["XmlConfig"];
                }

                _SelectedRows = (List<string>)ViewState["selectedRows"];
                ActionToDo = (string)ViewState["actionToDo"];

                // In Generate mode these keys are never written, so both values come back null.
                _SendPopupTitle = (string)ViewState["sendPopupTitle"];
                _SendPopupMessage = (string)ViewState["sendPopupMessage"];
            }
        }

        /// <summary>
        /// e.Parameter is parsed as a decimal index. A non-numeric value makes Convert.ToInt32
        /// throw, and an index past the list's end throws as well.
        /// </summary>
        protected void ASPxCallback1_Callback(object source, CallbackEventArgs e)
        {
            bool Succeed = false;
            string pdfFile = string.Empty;

            switch (ActionToDo)
            {
                case "InstallAgent":
                    Succeed = UserLockServer.InstallAnyAgent(_SelectedRows[Convert.ToInt32(e.Parameter)]);
                    break;
                case "UninstallAgent":
                    Succeed = UserLockServer.UninstallAnyAgent(_SelectedRows[Convert.ToInt32(e.Parameter)]);
                    break;
                case "Restart":
                    Succeed = UserLockServer.Reboot(_SelectedRows[Convert.ToInt32(e.Parameter)]);
                    break;
                case "Shutdown":
                    Succeed = UserLockServer.Shutdown(_SelectedRows[Convert.ToInt32(e.Parameter)]);
                    break;
                case "CloseSession":
                    Succeed = UserLockServer.LogoffAnySession(_SelectedRows[Convert.ToInt32(e.Parameter)]);
                    break;
                case "LockSession":
                    Succeed = UserLockServer.LockAnySession(_SelectedRows[Convert.ToInt32(e.Parameter)]);
                    break;
                case "ResetSession":
                    Succeed = UserLockServer.ResetAnySession(_SelectedRows[Convert.ToInt32(e.Parameter)]);
                    break;
                case "SendPopup":
                    {
                        if (string.IsNullOrEmpty(_SendPopupTitle))
                        {
                            Succeed = UserLockServer.SendPopup(_SelectedRows[Convert.ToInt32(e.Parameter)], _SendPopupMessage);
                        }
                        else
                        {
                            Succeed = UserLockServer.SendPopup(_SelectedRows[Convert.ToInt32(e.Parameter)], _SendPopupMessage, _SendPopupTitle);
                        }
                    }
                    break;
                case "Generate":
                    XmlDocument xmlDocument = new XmlDocument();
                    // With a null resolver, DTDs and external entities in the configuration XML
                    // are not fetched.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.InnerXml = _XmlConfig;
                    EventReportConfiguration eventReport = null;

                    // The report type is taken from the name of the document's first child node.
                    // The XML must therefore start with the report element; for example,
                    // "HistoryReport1" selects SessionHistoryConfig.
                    switch (GetReportName(xmlDocument))
                    {
                        case "HistoryReport1":
                            eventReport = new SessionHistoryConfig(xmlDocument);
                            break;
                        case "StatisticReport1":
                            eventReport = new SessionStatisticsConfig(xmlDocument);
                            break;
                        case "DashboardReport1":
                            eventReport = new ServerServerPieStatisticConfig(xmlDocument);
                            break;
                        case "SessionEvolutionReport1":
                            eventReport = new SessionEvolutionConfig(xmlDocument);
                            break;
                        case "RasSessionHistoryReport1":
                            eventReport = new RasSessionHistoryConfig(xmlDocument);
                            break;
                        case "RasSessionStatisticsReport1":
                            eventReport = new RasSessionStatisticsConfig(xmlDocument);
                            break;
                        case "RasSessionStatisticsEvolutionReport1":
                            eventReport = new RasSessionStatisticsEvolutionConfig(xmlDocument);
                            break;
                    }

                    // Success is set only when the configuration provides an exportable report.
                    if (eventReport.ReportExportPdf != null)
                    {
                        Succeed = true;

                        CreateFolderData();
                        string Name = GetAuthUser();
                        // The name is "<report>_<user>.pdf", for example
                        // "HistoryReport1_admin.pdf". Each user therefore has one file per report
                        // type, replaced on every export.
                        pdfFile = string.Format("{0}_{1}.pdf", GetReportName(xmlDocument), Name);
                        DeleteExistingFile(pdfFile);
                        eventReport.ReportExportPdf.ExportToPdf(GetPathTranlated() + "Data\\" + pdfFile);
                        // pdfFile changes from a file name to the URL under /Data that the
                        // callback returns.
                        pdfFile = UserLockWebPage.GetUrl(string.Format("/Data/{0}", pdfFile));
                    }
                    break;
            }

            // In the template, {0} is the icon image and {1} is the message.
            string sHTML = "<table  cellpadding=\"0\" cellspacing=\"0\" style=\"font-size:11px;width:250px;\"><tr><td valign=\"middle\">{0}</td><td><div style=\"padding:5px;\">{1}</div></td></tr></table>";
            
            if (Succeed)
            {
                // A successful export returns the bare URL rather than the HTML template.
                if (ActionToDo.Equals("Generate"))
                {
                    if (!string.IsNullOrEmpty(pdfFile))
                    {
                        e.Result = pdfFile;
                    }
                    else
                    {
                        e.Result = string.Format(sHTML, "<img src=\"" + UserLockWebPage.GetUrl("/images/layout/popup_callback_wrong.png") + "\" />", "Error : PDF not created");
                    }
                }
                else
                {
                    // The message shown is whatever the server connection last reported after the
                    // operation.
                    e.Result = string.Format(sHTML, "<img src=\"" + UserLockWebPage.GetUrl("/images/layout/popup_callback_ok.png") + "\" />", UserLockServer.Connection.LastMessage);
                }
            }
            else
            {
                e.Result = string.Format(sHTML, "<img src=\"" + UserLockWebPage.GetUrl("/images/layout/popup_callback_wrong.png") + "\" />", UserLockServer.Connection.LastMessage);
            }

        }

        /// <summary>
        /// Gives the starting status text for each row based on the action. "Generate" and unknown
        /// actions return an empty string.
        /// </summary>
        protected string GetDefaultStatus()
        {
            string sStatus = string.Empty;

            switch (ActionToDo)
            {
                case "InstallAgent":
                    sStatus = "Not installed";
                    break;
                case "UninstallAgent":
                    sStatus = "Installed";
                    break;
                case "Restart":
                case "Shutdown":
                    sStatus = "On";
                    break;
                case "CloseSession":
                case "LockSession":
                case "ResetSession":
                case "SendPopup":
                    sStatus = "Logon";
                    break;
            }

            return sStatus;
        }

        private string _HistoryFilterItem;
        private string _XmlConfig;
        private bool _SessionViewMode;

        /// <summary>
        /// Turns the physical path of the requested file into its folder followed by a backslash.
        /// For example, C:\site\Popup.aspx becomes C:\site\. If there is no separator, or it is
        /// only at index 0, the path is kept whole.
        /// </summary>
        private string GetPathTranlated()
        {
            string Result = Request.ServerVariables["PATH_TRANSLATED"];

            if (Result.LastIndexOf(Path.DirectorySeparatorChar) > 0)
            {
                Result = Result.Remove(Result.LastIndexOf(Path.DirectorySeparatorChar));
            }

            return Result + "\\";
        }

        private string GetAuthUser()
        {
            string Result = Request.ServerVariables["AUTH_USER"];

            if (Result.LastIndexOf("\\") > 0)
            {
                Result = ReverseString(ReverseString(Result).Remove(ReverseString(Result).LastIndexOf("\\")));
            }

            return Result;
        }

        private string ReverseString(string text)
        {
            char[] chars = text.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        private string GetReportName(XmlDocument xmlDocument)
        {
            return xmlDocument.FirstChild.Name;
        }

        /// <summary>
        /// The export writes into Data beside the page, so the folder is created on first use.
        /// </summary>
        private void CreateFolderData()
        {
            if (!(Directory.Exists(GetPathTranlated() + "Data")))
            {
                Directory.CreateDirectory(GetPathTranlated() + "Data");
            }
        }

        /// <summary>
        /// FileInfo.Delete does not throw when the file is absent, so the first export for a user
        /// needs no existence check.
        /// </summary>
        private void DeleteExistingFile(string fileName)
        {
            System.IO.FileInfo file = new System.IO.FileInfo(GetPathTranlated() + "Data\\" + fileName);
            file.Delete();
        }
    }
}
