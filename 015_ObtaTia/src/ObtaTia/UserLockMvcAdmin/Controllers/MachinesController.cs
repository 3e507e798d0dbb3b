/*
 * Serves the machine pages of the admin site: a paged list of machines with their sessions, a
 * detail page for one machine, and a chart of its logon statistics for the last 31 days. List and
 * Details read session rows from UserLockServer, keep only the first row per machine name, and
 * cache that result in HttpRuntime.Cache under a per-server key so later page requests slice the
 * same snapshot. The DevExpress grid callbacks all reload the grid state stored under "dxGridView"
 * or "dxGridViewAgent", change one aspect of it, and re-render it through
 * GridViewModelCustomActionCore. ApplyFilter turns a tagged search string (FILTER:, TYPE:, OU:,
 * SEARCH:, PAGES:) into one grid filter expression and saves the choice for the next visit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DevExpress.Web.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObtaTia.UserLockLibrary;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using ObtaTia.UserLockMvcAdmin.Models;
using ObtaTia.DocumentLibrary.DatabaseHelper;

namespace ObtaTia.UserLockMvcAdmin.Controllers
{
    /// <summary>
    /// Controller for the machine list, machine details and agent grid; all actions rely on
    /// UserLockServer, _DeviceType and the other state inherited from BaseController.
    /// </summary>
    public class MachinesController : BaseController
    {
        /// <summary>
        /// Key under which the saved grid filter of this page is loaded and stored by LoadFilter,
        /// LoadFilterToString and SaveFilter.
        /// </summary>
        private const string _FileName = "Machines";

        /// <summary>
        /// Builds the machine list page, where option selects a predefined filter or a machine-name
        /// search, and option2, option3 and direction carry the paging state of the scrolling list.
        /// </summary>
        public ActionResult List(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "", string option3 = "", string direction = "")
        {
            // IsRefreshBrowser may switch on a refresh from the browser width and options, so its
            // result decides whether the server data and the cache are reloaded.
            refresh = IsRefreshBrowser(refresh, widthBrowser, option, option2);

            // One cache entry per server display name, so lists for different servers never share
            // rows.
            string CacheListKey = string.Format("MachinesList_{0}", ServerDisplayName);
            if (refresh)
            {
                UserLockServer.Refresh(ServerDataElement.UserSessions);
                // Removing the entry makes the branch below rebuild the query from the freshly
                // refreshed server data instead of serving the old snapshot.
                System.Web.HttpRuntime.Cache.Remove(CacheListKey);
            }
            IQueryable<ReportedMachineSession> query = null;
            ViewBag.Option = option;

            if (System.Web.HttpRuntime.Cache.Get(CacheListKey) == null)
            {
                // On a cache miss the option picks one of the server's prefiltered collections;
                // any other non-empty value is used as a case-insensitive part of a machine name,
                // so "pc" matches "LAB-PC01".
                switch (option)
                {
                    case "FILTER:MachineSessionsActiveSessionsOnly":
                        query = UserLockServer.MachineSessionsActiveSessionsOnly.AsQueryable<ReportedMachineSession>();
                        break;
                    case "FILTER:MachineSessionsComputerUnavailableOnly":
                        query = UserLockServer.MachineSessionsComputerUnavailableOnly.AsQueryable<ReportedMachineSession>();
                        break;
                    case "FILTER:MachineSessionsWithMoreOneSessionOnly":
                        query = UserLockServer.MachineSessionsWithMoreOneSessionOnly.AsQueryable<ReportedMachineSession>();
                        break;
                    case "FILTER:MachineSessionsWithSessionOnly":
                        query = UserLockServer.MachineSessionsWithSessionOnly.AsQueryable<ReportedMachineSession>();
                        break;
                    case "FILTER:MachineSessions":
                        query = UserLockServer.MachineSessions.AsQueryable<ReportedMachineSession>();
                        break;
                    default:
                        query = UserLockServer.MachineSessions.AsQueryable<ReportedMachineSession>();
                        if (!string.IsNullOrEmpty(option))
                        {
                            query = query.Where(r => r.MachineName.ToUpper().Contains(option.ToUpper()));
                        }
                        break;
                }
            }
            else
            {
                // On a cache hit the predefined filter and name search above are skipped, and the
                // cached rows, already grouped by machine, are used as they are.
                query = System.Web.HttpRuntime.Cache.Get(CacheListKey) as IQueryable<ReportedMachineSession>;
            }

            DevExpress.Web.Mvc.GridViewModel gridViewModel = null;
            var search = LoadFilterToString(_FileName);

            // Non-phone devices get the saved filter applied to the grid and the grid's custom
            // action state; phones get the plain grid model over the query.
            if (_DeviceType != DeviceTypeEnum.Phone)
            {
                gridViewModel = GetGridViewModel("GridViewMachinesList", query, false, false);
                ApplyFilter(ref gridViewModel, search);
                gridViewModel = GridViewModelCustomActionCore(gridViewModel, "GridViewMachinesList");
            }
            else
            {
                gridViewModel = GetGridViewModel("GridViewMachinesList", query);
            }

            // Keeps the first session row per machine name, so each machine is counted and paged
            // once; 120 session rows on 45 machines give 45 items.
            var groupedQuery = query.GroupBy(r => r.MachineName).Select(g => g.First()).AsQueryable<ReportedMachineSession>();
            int pageSize = 50;
            var queryCount = groupedQuery.Count();
            int currentPageNumberTop = 1;
            int currentPageNumberBottom = 1;
            int currentPageToMakeVisible = 0;

            // An empty option2 marks a first load, which stores the grouped rows in the cache for
            // the following page requests and keeps both page numbers at 1.
            if (option2 == "")
            {
                System.Web.HttpRuntime.Cache[CacheListKey] = groupedQuery;
            }
            else
            {
                int parsedPage = 0;
                // TryParse only checks the text; the value is then read again with
                // Convert.ToInt32, and a non-numeric option2 or option3 leaves its page number at
                // 1.
                if (int.TryParse(option2, out parsedPage))
                {
                    currentPageNumberBottom = Convert.ToInt32(option2);
                }
                if (int.TryParse(option3, out parsedPage))
                {
                    currentPageNumberTop = Convert.ToInt32(option3);
                }
                // Scrolling up moves the top page one back but never below 1: top 2 becomes 1, and
                // so does top 1; scrolling down always moves the bottom page one on.
                if (direction == "top")
                {
                    currentPageNumberTop = Convert.ToInt32(currentPageNumberTop) > 2 ? (Convert.ToInt32(currentPageNumberTop) - 1) : 1;
                }
                if (direction == "bottom")
                {
                    currentPageNumberBottom = Convert.ToInt32(currentPageNumberBottom) + 1;
                }
            }

            // The skip count comes from the page being moved to: direction "bottom" with option2
            // "3" makes the bottom page 4, so 150 rows are skipped.
            if (direction == "top")
            {
                currentPageToMakeVisible = (currentPageNumberTop - 1) * pageSize;
            }
            else
            {
                currentPageToMakeVisible = (currentPageNumberBottom - 1) * pageSize;
            }

            // The last page is shortened to what remains: with 170 machines and a skip of 150, 20
            // rows are taken instead of 50.
            int newPageSize = Math.Min(queryCount - currentPageToMakeVisible, pageSize);
            var pagedQuery = groupedQuery.Skip(currentPageToMakeVisible).Take(newPageSize);
            ViewBag.ItemDistinctCount = queryCount;
            ViewBag.SessionTotal = groupedQuery.Sum(q => q.SessionCount);
            ViewBag.CurrentPageNumberTop = currentPageNumberTop;
            ViewBag.CurrentPageNumberBottom = currentPageNumberBottom;
            // A page shorter than 50 means the end was reached, so the view is told to stop
            // fetching more pages.
            ViewBag.ActiveRetrieving = newPageSize < pageSize ? false : true;

            // Builds the sorted list of distinct OU values for the OU selector, taking the Ou of
            // the first row in each OU group.
            IQueryable<ReportedMachineSession> queryOu = query;
            var groupedOuQuery = queryOu.GroupBy(s => s.Ou).Select(s => s.First()).AsQueryable<ReportedMachineSession>();
            List<String> groupedList = new List<String>();
            foreach (ReportedMachineSession r in groupedOuQuery)
            {
                groupedList.Add(r.Ou);
            }
            groupedList.Sort();
            var tuple = new Tuple<IQueryable<ReportedMachineSession>, GridViewModel, List<string>>(pagedQuery, gridViewModel, groupedList);
            // Ajax requests past the first bottom page only need the extra rows, so only the row
            // partial is returned, without the grid model or OU list.
            if (Request.IsAjaxRequest() && currentPageNumberBottom > 1)
            {
                return PartialView("ListPartial", pagedQuery);
            }
            if (_DeviceType == DeviceTypeEnum.Phone && Request.IsAjaxRequest())
            {
                return PartialView("List", tuple);
            }
            else
            {
                return View(tuple);
            }
        }

        /// <summary>
        /// Request validation is turned off for this grid callback, so posted values may contain
        /// characters the framework would otherwise reject.
        /// </summary>
        [ValidateInput(false)]
        public ActionResult GridViewMachinesListPartial()
        {
            // Reuses the grid state posted under "dxGridView"; without it a new model over all
            // machine sessions is built.
            var gridViewModel = GridViewExtension.GetViewModel("dxGridView");
            if (gridViewModel == null)
            {
                gridViewModel = GetGridViewModel("dxGridView", UserLockServer.MachineSessions.AsQueryable<ReportedMachineSession>());
            }
            return PartialView("GridViewMachinesListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewMachinesList"));
        }

        /// <summary>
        /// Merges a new page size and a tagged search string into the saved filter of this page,
        /// then applies the result to the posted grid.
        /// </summary>
        public ActionResult SetGridViewMachinesListPager(int pageSize, string search)
        {
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridView");

            // Starts from the saved filter, so fields not given in this request keep their stored
            // values.
            FilterResult filter = LoadFilter(_FileName);
            if (filter == null)
            {
                filter = new FilterResult();
            }
            if (pageSize > 0)
            {
                // The requested page size is kept in the PageNumber field of the filter, from
                // which LoadFilterToString builds the string read by ApplyFilter.
                filter.PageNumber = pageSize;
            }
            if (!string.IsNullOrWhiteSpace(search))
            {
                // Each tag is read from the same search string, e.g. "FILTER:...", "TYPE:..." and
                // "OU:..." parts end up in their own fields.
                filter.PredefinedFilter = GetDetailFilter(search, "FILTER:");
                filter.Type = GetDetailFilter(search, "TYPE:");
                filter.Ou = GetDetailFilter(search, "OU:");
                filter.Search = GetDetailFilter(search, "SEARCH:");
            }

            string searchFilter = LoadFilterToString(filter);
            ApplyFilter(ref gridViewModel, searchFilter);
            // A call with neither a page size nor a search clears any filter expression left on
            // the grid.
            if (pageSize <= 0 && string.IsNullOrWhiteSpace(search))
            {
                gridViewModel.FilterExpression = "";
            }
            return PartialView("GridViewMachinesListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewMachinesList"));
        }

        /// <summary>
        /// Replaces the grid's filter expression with one built from the tagged search string and
        /// saves the chosen values; an empty or blank string leaves the grid unchanged and saves
        /// nothing.
        /// </summary>
        private void ApplyFilter(ref GridViewModel gridViewModel, string search)
        {
            if (!string.IsNullOrWhiteSpace(search))
            {
                gridViewModel.FilterExpression = "";
                string filter = GetDetailFilter(search, "FILTER:");
                string type = GetDetailFilter(search, "TYPE:");
                string ou = GetDetailFilter(search, "OU:");
                string searchFilter = GetDetailFilter(search, "SEARCH:");
                // Convert.ToInt32 turns a null value into 0, and a page size of 0 or less leaves
                // the grid's pager as it is.
                int pages = Convert.ToInt32(GetDetailFilter(search, "PAGES:"));
                List<CriteriaOperator> criteriaList = new List<CriteriaOperator>();

                if (pages > 0)
                {
                    GridViewPagerState pager = new GridViewPagerState();
                    pager.PageSize = pages;
                    gridViewModel.Pager.Assign(pager);
                }

                if (!string.IsNullOrWhiteSpace(filter))
                {
                    // Each predefined filter becomes criteria on the grid columns; names not
                    // listed add no criterion but are still stored in ViewBag.Filter.
                    switch (filter)
                    {
                        case "MachineSessionsActiveSessionsOnly":
                            List<CriteriaOperator> criteriaListActive = new List<CriteriaOperator>();
                            // Active means neither locked nor disconnected and with at least one
                            // session; both conditions must hold.
                            criteriaListActive.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "IsLockedOrDisconnected"), false));
                            criteriaListActive.Add(CriteriaOperator.Parse(string.Format("[{0}] > ?", "SessionCount"), 0));
                            criteriaList.Add(CriteriaOperator.And(criteriaListActive.ToArray()));
                            break;
                        case "MachineSessionsComputerUnavailableOnly":
                            List<CriteriaOperator> criteriaListUnavailable = new List<CriteriaOperator>();
                            criteriaListUnavailable.Add(CriteriaOperator.Parse(string.Format("[{0}] > ?", "SessionCount"), 0));
                            criteriaListUnavailable.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "Session.ComputerAvailable"), false));
                            criteriaList.Add(CriteriaOperator.And(criteriaListUnavailable.ToArray()));
                            break;
                        case "MachineSessionsWithMoreOneSessionOnly":
                            criteriaList.Add(CriteriaOperator.Parse(string.Format("[{0}] > ?", "SessionCount"), 1));
                            break;
                        case "MachineSessionsWithSessionOnly":
                            criteriaList.Add(CriteriaOperator.Parse(string.Format("[{0}] > ?", "SessionCount"), 0));
                            break;
                    }
                    ViewBag.Filter = filter;
                }

                if (!string.IsNullOrWhiteSpace(type))
                {
                    string predicate = string.Format("Contains(Upper([{0}]), Upper(?))", "SessionType");
                    List<CriteriaOperator> criteriaListType = new List<CriteriaOperator>();
                    // TYPE holds a comma-separated list; duplicates are dropped and a row passes
                    // if its SessionType contains any listed value, ignoring case, so
                    // "rdp,console,rdp" gives two alternatives.
                    foreach (var t in type.Split(new char[] { ',' }).Distinct())
                    {
                        criteriaListType.Add(CriteriaOperator.Parse(predicate, t));
                    }
                    criteriaList.Add(CriteriaOperator.Or(criteriaListType.ToArray()));
                    ViewBag.Type = type;
                }

                // The value "empty" stands for no OU choice and adds no criterion.
                if (ou != null && !ou.Equals("empty") && !string.IsNullOrWhiteSpace(ou))
                {
                    criteriaList.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "Ou"), ou));
                    ViewBag.OU = ou;
                }

                // The search text always matches the machine name; tablets also search LastUser
                // and desktops SessionDisplayName, and a row matches when any of these contains
                // the text.
                if (!string.IsNullOrWhiteSpace(searchFilter))
                {
                    List<CriteriaOperator> criteriaSearchList = new List<CriteriaOperator>();
                    criteriaSearchList.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "MachineName"), searchFilter));
                    if (_DeviceType == DeviceTypeEnum.Tablet)
                    {
                        criteriaSearchList.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "LastUser"), searchFilter));
                    }
                    if (_DeviceType == DeviceTypeEnum.Desktop)
                    {
                        criteriaSearchList.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "SessionDisplayName"), searchFilter));
                    }

                    criteriaList.Add(CriteriaOperator.Or(criteriaSearchList.ToArray()));
                }

                // All collected groups must hold together; with no criteria the expression stays
                // the empty string set at the start.
                if (criteriaList.Count > 0)
                {
                    gridViewModel.FilterExpression = CriteriaOperator.And(criteriaList).ToString();
                }

                // Stores the chosen values under the page's file name, where the next List call
                // reads them back through LoadFilterToString.
                SaveFilter(_FileName, pages, filter, type, "", "", ou);
            }
        }

        /// <summary>
        /// On phones each paging call resets to the first page and grows the page by 50 rows, so
        /// the list lengthens in place; other devices take the pager state as posted.
        /// </summary>
        public ActionResult GridViewMachinesListPagingAction(GridViewPagerState pager)
        {
            var gridViewModel = GridViewExtension.GetViewModel("dxGridView");
            if (_DeviceType == DeviceTypeEnum.Phone)
            {
                pager.PageIndex = 0;
                pager.PageSize += 50;
                gridViewModel.Pager.Assign(pager);
            }
            else
            {
                gridViewModel.Pager.Assign(pager);
            }
            return PartialView("GridViewMachinesListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewMachinesList"));
        }

        public ActionResult GridViewMachinesListSortingAction(GridViewColumnState column, bool reset)
        {
            var gridViewModel = GridViewExtension.GetViewModel("dxGridView");
            // The reset flag is passed on to SortBy together with the clicked column's state.
            gridViewModel.SortBy(column, reset);
            return PartialView("GridViewMachinesListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewMachinesList"));
        }

        public ActionResult GridViewMachinesListGroupingAction(GridViewColumnState column)
        {
            var gridViewModel = GridViewExtension.GetViewModel("dxGridView");
            // Copies the posted column state onto the matching grid column, so its grouping takes
            // effect on re-render.
            gridViewModel.Columns[column.FieldName].Assign(column);
            return PartialView("GridViewMachinesListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewMachinesList"));
        }

        public ActionResult GridViewMachinesListFilteringAction(GridViewColumnState column)
        {
            var gridViewModel = GridViewExtension.GetViewModel("dxGridView");
            // Same column-state copy as grouping, here carrying the column's filter settings.
            gridViewModel.Columns[column.FieldName].Assign(column);
            return PartialView("GridViewMachinesListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewMachinesList"));
        }

        /// <summary>
        /// Shows one machine, named by option, with its sessions and agent distribution, and on
        /// non-phone devices also a page of the machine list around it.
        /// </summary>
        public ActionResult Details(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
        {
            refresh = IsRefreshBrowser(refresh, widthBrowser, option, option2);
            // This key is built from ServerName, while List builds its key from ServerDisplayName.
            string CacheListKey = string.Format("MachinesList_{0}", ServerName);
            if (refresh)
            {
                UserLockServer.Refresh(ServerDataElement.UserSessions);
                System.Web.HttpRuntime.Cache.Remove(CacheListKey);
            }

            ViewBag.Option = option;
            IQueryable<ReportedMachineSession> query = null;
            IQueryable<ReportedMachineSession> queryPage = null;
            int pageNumber = 1;
            // The side list is built only off phones; on phones queryPage stays null.
            if (_DeviceType != DeviceTypeEnum.Phone)
            {
                if (System.Web.HttpRuntime.Cache.Get(CacheListKey) == null)
                {
                    var queryList = UserLockServer.MachineSessions.AsQueryable<ReportedMachineSession>();
                    var queryGroup = queryList.GroupBy(r => r.MachineName);
                    query = queryGroup.Select(g => g.First()).AsQueryable<ReportedMachineSession>();
                }
                else
                {
                    query = System.Web.HttpRuntime.Cache.Get(CacheListKey) as IQueryable<ReportedMachineSession>;
                }

                int pageSize = 50;
                int currentPageNumber = 0;
                int newPageSize = 0;
                bool IsLast = false;
                var queryCount = query.Count();

                // On a first load the page holding the selected machine is found: as the 120th of
                // 170 machines it lies on page ceil(120/50) = 3.
                if (option2 == "")
                {
                    System.Web.HttpRuntime.Cache[CacheListKey] = query;
                    var queryItem = query.FirstOrDefault(m => m.MachineName == option);
                    var queryIndex = query.ToList().IndexOf(queryItem) + 1;
                    pageNumber = (int)Math.Ceiling(Convert.ToDouble(queryIndex) / Convert.ToDouble(pageSize));
                    // When that page is the last one, the page before it is shown too: page 3 of 3
                    // becomes page 2, and twice the page size is taken below, so 50 are skipped
                    // and min(120, 100) = 100 rows are shown, covering pages 2 and 3.
                    if (pageNumber == Math.Ceiling(Convert.ToDouble(query.Count()) / Convert.ToDouble(pageSize)))
                    {
                        IsLast = true;
                        pageNumber--;
                    }
                }
                else
                {
                    // A given option2 is taken as the page number directly; Convert.ToInt32 throws
                    // on text that is not a number.
                    pageNumber = Convert.ToInt32(option2);
                }

                currentPageNumber = (pageNumber - 1) * pageSize;

                if (IsLast)
                {
                    newPageSize = Math.Min(queryCount - currentPageNumber, pageSize * 2);
                }
                else
                {
                    newPageSize = Math.Min(queryCount - currentPageNumber, pageSize);
                }

                queryPage = query.Skip(currentPageNumber).Take(newPageSize);
                ViewBag.ItemDistinctCount = queryCount;
                ViewBag.CurrentPageNumberTop = pageNumber;
                // The bottom counter is one ahead when two pages are shown, so the next scroll
                // down continues after both.
                ViewBag.CurrentPageNumberBottom = IsLast ? pageNumber + 1 : pageNumber;
                ViewBag.ActiveRetrieving = newPageSize < pageSize ? false : true;
                ViewBag.ActiveScrollOnDetails = true;
            }

            // All session rows of the selected machine, not just the first one kept in the side
            // list, feed the session grid.
            var session = UserLockServer.MachineSessions.AsQueryable<ReportedMachineSession>().Where(m => m.MachineName == option);
            var gridViewModel = GetGridViewModel("GridViewSessionList", session);

            List<MachineState> buffer = new List<MachineState>();
            // Agent distribution rows are read only when the user has that right and the server is
            // the primary; otherwise the agent grid gets an empty list.
            if (_PermissionsRights.AgentDistribution != 0 && _TypeServer == ServerMode.Primary)
            {
                var distributions = UserLockServer.AgentDistribution.AsQueryable<MachineState>();
                buffer = distributions.Where(m => m.MachineName == option).ToList<MachineState>();
            }
            ViewBag.GridViewAgentList = GetGridViewModel("GridViewAgentList", buffer.AsQueryable());
            var tuple = new Tuple<IQueryable<ReportedMachineSession>, List<ReportedMachineSession>, List<MachineState>, GridViewModel>(
                queryPage,
                session.ToList(),
                buffer,
                gridViewModel
                );
            return View(tuple);
        }

        [ValidateInput(false)]
        public ActionResult SetGridViewAgentListPager(int pageSize, string search)
        {
            // Page size changes on the agent grid take effect only for a positive value; the
            // search argument is not read here.
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridViewAgent");
            if (pageSize > 0)
            {
                GridViewPagerState pager = new GridViewPagerState();
                pager.PageSize = pageSize;
                gridViewModel.Pager.Assign(pager);
            }
            return PartialView("GridViewAgentListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewAgentList"));
        }

        public ActionResult GridViewAgentListPagingAction(GridViewPagerState pager)
        {
            var gridViewModel = GridViewExtension.GetViewModel("dxGridViewAgent");
            // Like the machine grid, phones restart at the first page and enlarge it by 50 rows on
            // each paging call.
            if (_DeviceType == DeviceTypeEnum.Phone)
            {
                pager.PageIndex = 0;
                pager.PageSize += 50;
                gridViewModel.Pager.Assign(pager);
            }
            else
            {
                gridViewModel.Pager.Assign(pager);
            }
            return PartialView("GridViewAgentListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewAgentList"));
        }

        public ActionResult GridViewAgentListSortingAction(GridViewColumnState column, bool reset)
        {
            var gridViewModel = GridViewExtension.GetViewModel("dxGridViewAgent");
            gridViewModel.SortBy(column, reset);
            return PartialView("GridViewAgentListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewAgentList"));
        }

        public ActionResult GridViewAgentListGroupingAction(GridViewColumnState column)
        {
            var gridViewModel = GridViewExtension.GetViewModel("dxGridViewAgent");
            gridViewModel.Columns[column.FieldName].Assign(column);
            return PartialView("GridViewAgentListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewAgentList"));
        }

        public ActionResult GridViewAgentListFilteringAction(GridViewColumnState column)
        {
            var gridViewModel = GridViewExtension.GetViewModel("dxGridViewAgent");
            gridViewModel.Columns[column.FieldName].Assign(column);
            return PartialView("GridViewAgentListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewAgentList"));
        }

        /// <summary>
        /// Returns per-day session statistics of one computer for the last 31 days, as a chart
        /// partial for Ajax requests or a full view otherwise.
        /// </summary>
        public ActionResult DetailsStatistics(bool refresh = false, int widthBrowser = 0, string option = "")
        {
            // Single quotes are doubled so a name such as O'Neil stays inside the quoted literal
            // of the two scripts that embed it.
            var computerName = (option ?? "").Replace("'", "''");

            // Default dialect: each logon event (type 1) is joined to the logoff event (type 0) of
            // the same SessionId, and rows are grouped per day from INT of the logon time.
            var StasticsList = string.Format(@"
SELECT   INT(UlOn.EventTime) as TheDate
	   , COUNT(UlOff.EventTime) as SessionCount
  	   , SUM( UlOff.EventTime-UlOn.EventTime) as SessionTime
	   , COUNT(UlOn.UserAccount) as UserAccountCount
FROM UserLogonEvents as UlOn
		INNER JOIN UserLogonEvents as UlOff
		ON UlOn.SessionId = UlOff.SessionId
WHERE UlOn.EventTime > DATE() - 31
AND UlOn.ComputerName = '{0}'
AND UlOn.EventType IN (1)
AND UlOff.EventType IN (0)
GROUP BY INT(UlOn.EventTime)
ORDER BY INT(UlOn.EventTime) DESC
", computerName);

            // SQL Server dialect of the same query; the day is the logon time floored to midnight,
            // and datetime differences cast to float give session time in days.
            var mssqlScript = string.Format(@"
SELECT   CAST(FLOOR(CAST(UlOn.EventTime AS FLOAT)) AS smallDateTime) as TheDate
	   , COUNT(UlOff.EventTime) as SessionCount
  	   , SUM(CAST((UlOff.EventTime-UlOn.EventTime) AS FLOAT)) as SessionTime
	   , COUNT(DISTINCT(UlOn.UserAccount)) as UserAccountCount
FROM UserLogonEvents as UlOn
		JOIN UserLogonEvents as UlOff
		ON UlOn.SessionId = UlOff.SessionId
WHERE UlOn.EventTime > GETDATE() - 31
AND UlOn.ComputerName = '{0}'
AND UlOn.EventType IN (1)
AND UlOff.EventType IN (0)
GROUP BY CAST(FLOOR(CAST(UlOn.EventTime AS FLOAT)) AS smallDateTime)
ORDER BY TheDate DESC
", computerName);

            // MySQL/MariaDB has neither INT() nor DATE() without argument: the same statistics in its
            // dialect, the computer name bound to the ? placeholder.
            var mysqlScript = @"
SELECT   DATE(UlOn.EventTime) as TheDate
	   , COUNT(UlOff.EventTime) as SessionCount
  	   , SUM(TIMESTAMPDIFF(SECOND, UlOn.EventTime, UlOff.EventTime) / 86400) as SessionTime
	   , COUNT(DISTINCT UlOn.UserAccount) as UserAccountCount
FROM UserLogonEvents as UlOn
		JOIN UserLogonEvents as UlOff
		ON UlOn.SessionId = UlOff.SessionId
WHERE UlOn.EventTime > DATE_SUB(NOW(), INTERVAL 31 DAY)
AND UlOn.ComputerName = ?
AND UlOn.EventType IN (1)
AND UlOff.EventType IN (0)
GROUP BY DATE(UlOn.EventTime)
ORDER BY TheDate DESC
";

            // The ODBC provider name is used both to detect the database kind from the connection
            // string and to run the default and SQL Server scripts.
            const string DbProviderFactoryName = "System.Data.Odbc";
            var _DatabaseImplementation = SqlGenerator.GetDatabaseImplementation(DbProviderFactoryName, UserLockServer.GetConnectionString());

            // MySQL goes through SessionsController.GetOdbcDataSource with the raw computer name
            // as the bound value; SQL Server and all other kinds get their formatted script
            // through GetDataSource.
            var ds = _DatabaseImplementation == SqlGenerator.DbImplementation.MySQL ? SessionsController.GetOdbcDataSource(UserLockServer.GetConnectionString(), mysqlScript, option ?? "") :
                GetDataSource(UserLockServer.GetConnectionString(), _DatabaseImplementation == SqlGenerator.DbImplementation.SQLServer ? mssqlScript : StasticsList, DbProviderFactoryName);
            ViewBag.LoadCharts = false;
            // The view reads the result from the table named "QueryResult" of the returned data
            // set.
            var tuple = new Tuple<System.Data.DataTable>(ds.Tables["QueryResult"]);
            if (Request.IsAjaxRequest())
            {
                return PartialView("ChartControlMachineDetailsPartial", tuple);
            }
            else
            {
                return View(tuple);
            }
        }

    }
}
