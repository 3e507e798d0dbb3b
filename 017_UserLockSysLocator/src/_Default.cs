/*
 * Shows a grid of machines reported by a UserLockServer, with labels for the number of machines,
 * online machines and sessions. OnInit connects to the server and saves the label texts from
 * markup, because Page_Load later overwrites those labels. Page_Load then applies settings for
 * title, logo, page size and column visibility. The grid's ObjectDataSource and the counters both
 * read machine data through the page's lazily created Helper. The counters are cached in fields
 * that hold -1 until first computed. The culture comes from the first language in the
 * Accept-Language header.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using ObtaTia.UserLockLibrary;
using System.Globalization;
using System.Threading;

namespace UserLockSysLocator
{
    public class _Default : System.Web.UI.Page
    {
        private UserLockSysLocator.Properties.Settings _Settings = new UserLockSysLocator.Properties.Settings();

        private UserLockServer _UserLockServer;

        private string _ComputerCountLabel;
        private string _OnlineComputersLabel;
        private string _SessionCountLabel;

        /// <summary>
        /// -1 means not yet computed; OnlineComputers and Sessions count at most once per page
        /// instance.
        /// </summary>
        private int _OnlineComputers = -1;
        private int _Sessions = -1;

        private ReportedMachinesHelper _ReportedMachinesHelper = null;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ASPxImage LogoImage;
        protected ASPxLabel ASPxLabelComputerCount;
        protected ASPxLabel ASPxLabelOnlineComputers;
        protected ASPxLabel ASPxLabelSessionCount;
        protected ASPxLabel ASPxLabelTitle;
        protected ASPxLabel ASPxLabelDescription;
        protected ASPxButton ASPxButtonRefresh;
        protected ASPxComboBox MachinesPerPage;
        protected DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewMachines;
        protected ObjectDataSource ObjectDataSource1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = _Settings.Title;
            LogoImage.ImageUrl = _Settings.Logo;

            // A selected value of -1 means show every machine on one page; for example, 25
            // machines give a page size of 250.
            if (Convert.ToInt32(MachinesPerPage.SelectedItem.Value) != -1)
            {
                ASPxGridViewMachines.SettingsPager.PageSize = Convert.ToInt32(MachinesPerPage.SelectedItem.Value);
            }
            else
            {
                ASPxGridViewMachines.SettingsPager.PageSize = ReportedMachines.Count * 10;
            }

            // Columns are addressed by position, so these indexes must follow the column order
            // declared in the grid markup.
            ASPxGridViewMachines.Columns[3].Visible = _Settings.DisplayUserNames;
            ASPxGridViewMachines.Columns[7].Visible = _Settings.DisplayOU;
            
            if (!string.IsNullOrEmpty(_Settings.Explanation))
            {
                ASPxLabelDescription.Text = _Settings.Explanation;
            }

            if (!string.IsNullOrEmpty(_Settings.Title))
            {
                ASPxLabelTitle.Text = _Settings.Title;
            }

            // The saved label text comes before the value, so "Computers:" and 12 give "Computers:
            // 12".
            ASPxLabelComputerCount.Text = string.Format("{1} {0}", Computers, _ComputerCountLabel);
            ASPxLabelOnlineComputers.Text = string.Format("{1} {0}", OnlineComputers, _OnlineComputersLabel);
            ASPxLabelSessionCount.Text = string.Format("{1} {0}", Sessions, _SessionCountLabel);
        }

        protected override void OnInit(EventArgs e)
        {
            // The server object is created before base.OnInit so that it exists before any Init
            // handler or data binding needs Helper.
            _UserLockServer = new UserLockServer(_Settings.UserLockServer);
            base.OnInit(e);

            // The text is read after Init but before view state loads, so it is the markup text
            // even on postback. This keeps the prefix from being repeated.
            _ComputerCountLabel = ASPxLabelComputerCount.Text;
            _OnlineComputersLabel = ASPxLabelOnlineComputers.Text;
            _SessionCountLabel = ASPxLabelSessionCount.Text;
        }


        public int Computers
        {
            get { return ReportedMachines.Count; }
        }

        public int OnlineComputers
        {
            get
            {
                if (_OnlineComputers == -1)
                {
                    _OnlineComputers = 0;
                    foreach (ReportedMachine m in ReportedMachines)
                    {
                        if (m.Available) _OnlineComputers++;
                    }
                }

                return _OnlineComputers;
            }
        }

        public int Sessions
        {
            get
            {
                if (_Sessions == -1)
                {
                    _Sessions = 0;
                    foreach (ReportedMachine m in ReportedMachines)
                    {
                        // Totals SessionCount across all machines; offline machines are included
                        // with whatever count they report.
                        _Sessions += m.SessionCount;
                    }
                }

                return _Sessions;
            }
        }

        public ReportedMachinesHelper Helper
        {
            get
            {
                // DisplayUserNames decides whether the helper returns the extended machine list,
                // which the user name column needs.
                if (_ReportedMachinesHelper == null) _ReportedMachinesHelper = new ReportedMachinesHelper(_UserLockServer, _Settings.DisplayUserNames);

                return _ReportedMachinesHelper;
            }
        }

        List<ReportedMachine> ReportedMachines
        {
            // Each read calls GetMachineData again; only OnlineComputers and Sessions cache their
            // results.
            get { return Helper.GetMachineData(); }
        }

        protected void ObjectDataSource1_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            // ReportedMachinesHelper has no parameterless constructor, so the data source is given
            // the page's instance instead of creating its own.
            e.ObjectInstance = Helper;
        }

        protected void ASPxButtonRefresh_Click(object sender, EventArgs e)
        {
            // Rebinding makes the data source select again, reloading machine data from the
            // server.
            ASPxGridViewMachines.DataBind();
        }

        protected void ASPxGridViewMachines_HtmlRowPrepared(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewTableRowEventArgs e)
        {
            // Skips the filter row and rows with fewer than two cells, so both Cells[0] and
            // Cells[1] exist before they are shaded.
            if (e.RowType != DevExpress.Web.ASPxGridView.GridViewRowType.Filter && e.Row.Cells.Count > 1)
            {
                e.Row.Cells[0].BackColor = System.Drawing.Color.FromArgb(240, 240, 225);
                e.Row.Cells[1].BackColor = System.Drawing.Color.FromArgb(240, 240, 225);
            }
        }

        protected void ASPxGridViewMachines_HtmlDataCellPrepared(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewTableDataCellEventArgs e)
        {
            if (e.DataColumn.FieldName == "Available") return;
            if (e.DataColumn.FieldName == "MachineName")
            {
                ReportedMachine m = (ReportedMachine)ASPxGridViewMachines.GetRow(e.VisibleIndex);

                // Icon 1 means online with no sessions, icon 2 means offline, and icon 3 means
                // online with at least one session.
                if (m.Available && m.SessionCount == 0)
                {
                    e.Cell.Text = string.Format("<img src=\"{1}/images/status_icon_1.png\" align=\"left\" style=\"margin-right:5px\" />{0}", m.MachineName, BaseUrl);
                    return;
                }
                
                if (!m.Available)
                {
                    e.Cell.Text = string.Format("<img src=\"{1}/images/status_icon_2.png\" align=\"left\" style=\"margin-right:5px\" />{0}", m.MachineName, BaseUrl);
                    return;
                }
                
                if (m.Available && m.SessionCount > 0)
                {
                    e.Cell.Text = string.Format("<img src=\"{1}/images/status_icon_3.png\" align=\"left\" style=\"margin-right:5px\" />{0}", m.MachineName, BaseUrl);
                    return;
                }
            }
        }

        public string BaseUrl
        {
            get
            {
                // At the site root this returns empty to avoid "//images"; under "/Locator" the
                // image path becomes "/Locator/images/...".
                if (HttpRuntime.AppDomainAppVirtualPath != "/") return HttpRuntime.AppDomainAppVirtualPath;
                return string.Empty;
            }
        }

        protected override void InitializeCulture()
        {
            try
            {
                // For "fr-FR,fr;q=0.8", splitting at ';' gives "fr-FR,fr", then splitting at ','
                // gives "fr-FR". A missing header throws and is caught below.
                string culture = this.Request.ServerVariables["HTTP_ACCEPT_LANGUAGE"].Split(';')[0].Split(',')[0];
                CultureInfo info = CultureInfo.CreateSpecificCulture(culture);

                // CreateSpecificCulture maps a bare tag such as "fr" to a specific culture;
                // neutral results are not applied.
                if (info != null && !info.IsNeutralCulture)
                {
                    this.UICulture = info.Name;
                    this.Culture = info.Name;
                    Thread.CurrentThread.CurrentCulture = info;
                    Thread.CurrentThread.CurrentUICulture = info;
                }
            }
            //Default culture will be used
			catch {}

            base.InitializeCulture();
        }

        /// <summary>
        /// Returns one of two machine lists from the server, chosen by the flag passed to the
        /// constructor.
        /// </summary>
        public class ReportedMachinesHelper : UserLockDataSourceHelper
        {
            private UserLockServer _UserLockServer;
            private bool _Extended;

            public ReportedMachinesHelper(UserLockServer userLockServer, bool extended)
            {
                _UserLockServer = userLockServer;
                _Extended = extended;
            }

            public List<ReportedMachine> GetMachineData()
            {
                
                if (!_Extended) return _UserLockServer.ReportedMachinesSimple;

                return _UserLockServer.ReportedMachinesSimpleEx;
            }
        }
    }
}
