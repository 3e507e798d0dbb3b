using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Caching;

using DevExpress.Web.Mvc;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;

using ObtaTia.DocumentLibrary.DatabaseHelper;

using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockMvcAdmin.Models;

namespace ObtaTia.UserLockMvcAdmin.Controllers
{
    /// <summary>
    /// This controller serves the user session list, one user's details, the statistics charts and
    /// protected-account changes.
    /// </summary>
    public class UsersController : BaseController
    {
        /// <summary>
        /// This is the key under which this page's saved filters are loaded and stored.
        /// </summary>
        private const string _FileName = "Users";
        //
        // GET: /Users/


        public ActionResult List(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "", string option3 = "", string direction = "")
        {
            // Not refreshing the screen
            refresh = IsRefreshBrowser(refresh, widthBrowser, option, option2);

            // Create a caching key by server name
            string cacheKey = string.Format("UserList_{0}", ServerName);

            // Removing the key of Cache
            if (refresh)
            {
                // The server data is refreshed before the cache entry is dropped, so the next read
                // rebuilds from fresh sessions.
                UserLockServer.Refresh(ServerDataElement.UserSessions);
                HttpRuntime.Cache.Remove(cacheKey);
            }

            // Create a reported userSessions
            IQueryable<ReportedUserSession> userSessions = null;
            ViewBag.Option = option;

            // Not find the data source in the cache 
            if (HttpRuntime.Cache.Get(cacheKey) == null)
            {
                // Filter of user session status
                switch (option)
                {
                    case ("FILTER:UserSessionsActiveSessionsOnly"):
                        userSessions = UserLockServer.UserSessionsActiveSessionsOnly.AsQueryable<ReportedUserSession>();
                        break;
                    case ("FILTER:UserSessionsComputerUnavailableOnly"):
                        userSessions = UserLockServer.UserSessionsComputerUnavailableOnly.AsQueryable<ReportedUserSession>();
                        break;
                    case ("FILTER:UserSessionsWithMoreOneSessionOnly"):
                        userSessions = UserLockServer.UserSessionsWithMoreOneSessionOnly.AsQueryable<ReportedUserSession>();
                        break;
                    case ("FILTER:UserSessionsWithSessionOnly"):
                        userSessions = UserLockServer.UserSessionsWithSessionOnly.AsQueryable<ReportedUserSession>();
                        break;
                    case ("FILTER:AllUserSessions"):
                        userSessions = UserLockServer.AllUserSessions.AsQueryable<ReportedUserSession>();
                        break;
                    default:
                        userSessions = UserLockServer.AllUserSessions.AsQueryable<ReportedUserSession>();

                        if (!string.IsNullOrEmpty(option))
                        {
                            // Any option that is not a known FILTER: keyword is treated as free
                            // text. The list is narrowed to display names containing it, ignoring
                            // case, because both sides are upper-cased.
                            userSessions = userSessions.Where(r => r.DisplayName.ToUpper().Contains(option.ToUpper()));
                        }

                        break;
                }
            }
            else
            {
                // Only the distinct-per-user query is ever inserted under this key, so a cache hit
                // already holds one row per user name. The later GroupBy on it then changes
                // nothing.
                userSessions = HttpRuntime.Cache.Get(cacheKey) as IQueryable<ReportedUserSession>;
            }

            // Load the grid view model with the source loaded
            GridViewModel gridViewModel = null;

            // Load Grid View Settings by device
            string search = LoadFilterToString(_FileName);

            // User is not using a smartphone
            if (_DeviceType != DeviceTypeEnum.Phone)
            {
                gridViewModel = this.GetGridViewModel("GridViewUsersList", userSessions, false, false);

                ApplyFilter(ref gridViewModel, search);

                gridViewModel = this.GridViewModelCustomActionCore(gridViewModel, "GridViewUsersList");
            }
            else
            {
                gridViewModel = this.GetGridViewModel("GridViewUsersList", userSessions);
            }

            // Create a query to diplay the unique names in descending order and then the total sessions
            IQueryable<ReportedUserSession> userSessionsDistinct = userSessions.GroupBy(r => r.UserName).Select(g => g.First()).AsQueryable<ReportedUserSession>();

            // Calculate total pages to display
            int maximumRowsInPage = 50;

            // Identify and count all rows to display
            int itemDistinctCount = userSessionsDistinct.Count();

            // Preparing the page
            int currentPageNumberTop = 1;
            // Top and bottom page numbers are kept apart so scrolling up and scrolling down can
            // each extend the list from their own edge.
            int currentPageNumberBottom = 1;
            int currentPageNumber = 0;

            // Preparing to move the next page when the option2 is empty
            if (option2 == "")
            {
                // Cache the data source for an webpage when options are empty 
                HttpRuntime.Cache.Insert(cacheKey, userSessionsDistinct);
            }
            else
            {
                int tryGetPage = 0;

                // Check if option2/bottompage is a valid signed number
                if (int.TryParse(option2, out tryGetPage))
                {
                    // Get bottompage/option2 for page number
                    currentPageNumberBottom = Convert.ToInt32(option2);
                }
                
                // Check if option3/toppage is a valid signed number
                if (int.TryParse(option3, out tryGetPage))
                {
                    // Get toppage/option3 for page number
                    currentPageNumberTop = Convert.ToInt32(option3);
                }

                // Load the top data when scroll up at first page.
                if (direction == "top")
                {
                    // Scrolling up moves the top page back by one and never below 1. For example,
                    // a top page of 3 becomes 2, and a top page of 1 or 2 becomes 1.
                    currentPageNumberTop = Convert.ToInt32(currentPageNumberTop) > 2 ? Convert.ToInt32(currentPageNumberTop) - 1 : 1;
                }

                // Load the bottom data when scroll down at last page.
                if (direction == "bottom")
                {
                    // Scrolling down always moves the bottom page forward by one. Whether that
                    // page has rows is left to the row count below.
                    currentPageNumberBottom = Convert.ToInt32(currentPageNumberBottom) + 1;
                }
            }

            // Set up the position when clicked on the divider
            if (direction == "top")
            {
                // Converts a 1-based page number into a row offset. For example, page 3 with 50
                // rows per page gives offset 100.
                currentPageNumber = (currentPageNumberTop - 1) * maximumRowsInPage;
            }
            else
            {
                currentPageNumber = (currentPageNumberBottom - 1) * maximumRowsInPage;
            }

            // Load the amount of rows to display
            int rowCountToDisplay = Math.Min(itemDistinctCount - currentPageNumber, maximumRowsInPage);

            // Filtering the data source to avoid duplicating users
            IQueryable<ReportedUserSession> userSessionsToDisplay = userSessionsDistinct.Skip(currentPageNumber)
                                                                                        .Take(rowCountToDisplay);

            // Sum total sessions from the sessions displayed
            ViewBag.ItemDistinctCount = itemDistinctCount;
            // The total is taken over all distinct users, not just the rows on this page.
            ViewBag.SessionTotal = userSessionsDistinct.Sum(q => q.SessionCount);
            ViewBag.CurrentPageNumberTop = currentPageNumberTop;
            ViewBag.CurrentPageNumberBottom = currentPageNumberBottom;
            // A slice shorter than a full page means the end of the list was reached, so the view
            // stops asking for more rows.
            ViewBag.ActiveRetrieving = rowCountToDisplay < maximumRowsInPage ? false : true;

            // Query OUs to load the bottom panel
            IQueryable<ReportedUserSession> userSessionOUs = userSessions.GroupBy(g => g.Ou).Select(s => s.First()).AsQueryable<ReportedUserSession>();

            // Prepare a list for count
            List<string> ouList = new List<string>();
            foreach(ReportedUserSession rus in userSessionOUs)
            {
                ouList.Add(rus.Ou);
            }

            // Sorting with OU null first then name in ascending order
            ouList.Sort();

            var modelList = new Tuple<IQueryable<ReportedUserSession>,
                                      GridViewModel,
                                      List<string>>(userSessionsToDisplay, gridViewModel, ouList);

            // An AJAX scroll past the first page only needs the extra rows, not the whole page.
            if (Request.IsAjaxRequest() && currentPageNumberBottom > 1)
            {
                return PartialView("ListPartial", userSessionsToDisplay);
            }
            
            if (_DeviceType == DeviceTypeEnum.Phone && Request.IsAjaxRequest())
            {
                return PartialView("List", modelList);
            }
            else
            {
                return View(modelList);
            }
        }

        [ValidateInput(false)]
        public ActionResult GridViewUsersListPartial()
        {
            // Instantiate the grid view model
            GridViewModel GridViewModelInstance = GridViewExtension.GetViewModel("dxGridView") as GridViewModel;

            // Load the data source if not loaded
            if (GridViewModelInstance == null)
            {
                GridViewModelInstance = this.GetGridViewModel("GridViewUsersListPartial", UserLockServer.AllUserSessions.AsQueryable<ReportedUserSession>());
            }

            return PartialView("GridViewUsersListPartial", this.GridViewModelCustomActionCore(GridViewModelInstance, "GridViewUsersList"));
        }
        

        public ActionResult SetGridViewUsersListPager(int pageSize, string search)
        {
            // Instantiate the grid view model
            GridViewModel GridViewModelInstance = GridViewExtension.GetViewModel("dxGridView") as GridViewModel;

            // Load filter saved
            FilterResult fr = LoadFilter(_FileName);

            // Check if is null
            if (fr == null)
            {
                fr = new FilterResult();
            }

            // Refresh the page size
            if (pageSize > 0)
            {
                fr.PageNumber = pageSize;
            }

            // Condition - Pages | Predefined filter | search for 'SEARCH'
            if (!string.IsNullOrWhiteSpace(search))
            {
                fr.PredefinedFilter = GetDetailFilter(search, "FILTER:");
                fr.Type = GetDetailFilter(search, "TYPE:");
                fr.Status = GetDetailFilter(search, "STATUS:");
                fr.Ou= GetDetailFilter(search, "OU:");
                fr.Search = GetDetailFilter(search, "SEARCH:");
            }

            // Conver to string
            string filterHold = LoadFilterToString(fr);

            // Append the filter to the grid model
            ApplyFilter(ref GridViewModelInstance, filterHold);

            // Restore the expression back if on default.
            if (pageSize <= 0 && string.IsNullOrWhiteSpace(search))
            {
                // With no page size and no search, the expression built from the saved filter is
                // cleared, so the grid shows its default unfiltered state.
                GridViewModelInstance.FilterExpression = "";
            }

            return PartialView("GridViewUsersListPartial", this.GridViewModelCustomActionCore(GridViewModelInstance, "GridViewUsersList"));
        }

        //
        // Conver the search string to grid view model filter
        //
        private void ApplyFilter(ref GridViewModel gridViewModel, string search)
        {
            if (!string.IsNullOrWhiteSpace(search))
            {
                // Restore the expression
                gridViewModel.FilterExpression = "";
                List<CriteriaOperator> expressionList = new List<CriteriaOperator>();
                // Split each filters
                string predefinedFilter = GetDetailFilter(search, "FILTER:");
                string type = GetDetailFilter(search, "TYPE:");
                string status = GetDetailFilter(search, "STATUS:");
                string ou = GetDetailFilter(search, "OU:");
                string detailSearch = GetDetailFilter(search, "SEARCH:");
                // Convert.ToInt32 turns a null string into 0, so a missing PAGES: entry leaves the
                // pager untouched.
                int pageSizeLocate = Convert.ToInt32(GetDetailFilter(search, "PAGES:"));

                // Apply filter page number
                if (pageSizeLocate > 0)
                {
                    // A new pager state is used so that only the page size is set from the saved
                    // filter.
                    GridViewPagerState pageState = new GridViewPagerState();
                    pageState.PageSize = pageSizeLocate;
                    gridViewModel.Pager.Assign(pageState);
                }

                // Condition - Filter
                if (!string.IsNullOrWhiteSpace(predefinedFilter))
                {
                    switch (predefinedFilter)
                    {
                        case ("UserSessionsActiveSessionsOnly"):
                            List<CriteriaOperator> sessionNotDisconnect = new List<CriteriaOperator>();
                            // Active sessions are those that are neither locked nor disconnected
                            // and that have at least one session.
                            sessionNotDisconnect.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "IsLockedOrDisconnected"), false));
                            sessionNotDisconnect.Add(CriteriaOperator.Parse(string.Format("[{0}] > ?", "SessionCount"), 0));
                            expressionList.Add(CriteriaOperator.And(sessionNotDisconnect.ToArray()));
                            break;
                        case ("UserSessionsComputerUnavailableOnly"):
                            List<CriteriaOperator> computerUnavailable = new List<CriteriaOperator>();
                            computerUnavailable.Add(CriteriaOperator.Parse(string.Format("[{0}] > ?", "SessionCount"), 0));
                            computerUnavailable.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "ComputerAvailable"), false));
                            expressionList.Add(CriteriaOperator.And(computerUnavailable.ToArray()));
                            break;
                        case ("UserSessionsWithMoreOneSessionOnly"):
                            expressionList.Add(CriteriaOperator.Parse(string.Format("[{0}] > ?", "SessionCount"), 1));
                            break;
                        case ("UserSessionsWithSessionOnly"):
                            expressionList.Add(CriteriaOperator.Parse(string.Format("[{0}] > ?", "SessionCount"), 0));
                            break;
                        default:
                            break;
                    }

                    // View the filter in the 'dxGridView' filter
                    ViewBag.Filter = predefinedFilter;
                }

                // Condition - Type
                if (!string.IsNullOrWhiteSpace(type))
                {
                    // Criteria base for a case-insensitive search anywhere in the session type
                    string typeBaseQuery = string.Format("Contains(Upper([{0}]), Upper(?))", "SessionType");
                    List<CriteriaOperator> typeQuery = new List<CriteriaOperator>();

                    // Build one criteria for each value
                    foreach (string typeFilter in type.Split(',').Distinct())
                    {
                        typeQuery.Add(CriteriaOperator.Parse(typeBaseQuery, typeFilter));
                    }

                    // Append the query to our "And" query
                    expressionList.Add(CriteriaOperator.Or(typeQuery.ToArray()));

                    // View the filter in the 'dxGridView' filter
                    ViewBag.Type = type;
                }

                // Condition - Status
                if (!string.IsNullOrWhiteSpace(status))
                {
                    // Criteria base for an exact match of the status
                    string statusBaseQuery = string.Format("[{0}] = ?", "Status");
                    List<CriteriaOperator> statusQuery = new List<CriteriaOperator>();

                    // Build one criteria for each value
                    foreach (string statusFilter in status.Split(','))
                    {
                        statusQuery.Add(CriteriaOperator.Parse(statusBaseQuery, statusFilter));
                    }

                    // Append the query to our "And" query
                    expressionList.Add(CriteriaOperator.Or(statusQuery.ToArray()));

                    // View the filter in the 'dxGridView' filter
                    ViewBag.Status = status;
                }


                // Condition - OU
                if (ou != null)
                {
                    // An empty string/null is an option
                    if (!ou.Equals("empty") && !string.IsNullOrWhiteSpace(ou))
                    {
                        // Criteria for an exact match of the OU
                        expressionList.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "Ou"), ou));

                        // View the filter in the 'dxGridView' filter
                        ViewBag.OU = ou;
                    }
                }

                // Condition - Search
                if (!string.IsNullOrWhiteSpace(detailSearch))
                {
                    List<CriteriaOperator> orComputerOrUserMacthes = new List<CriteriaOperator>();

                    // Search name
                    orComputerOrUserMacthes.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "DisplayName"), detailSearch));

                    // Search Full name
                    orComputerOrUserMacthes.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "UserName"), detailSearch));

                    // Search last workstation
                    if (_DeviceType == DeviceTypeEnum.Tablet)
                    {
                        // The searched columns depend on the device. Tablets also search the last
                        // workstation, and desktops search the session host.
                        orComputerOrUserMacthes.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "LastLoggedOnWorkstation"), detailSearch));
                    }

                    // Search session host
                    if (_DeviceType == DeviceTypeEnum.Desktop)
                    {
                        orComputerOrUserMacthes.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "SessionDisplayName"), detailSearch));
                    }
 
                    // Append the and function
                    expressionList.Add(CriteriaOperator.Or(orComputerOrUserMacthes.ToArray()));
                }

                // Load to grid view
                if (expressionList.Count > 0)
                {
                    // Each filter group is ORed inside itself, and the groups are ANDed here. For
                    // example, TYPE a,b with OU x means (type contains a or b) and OU equals x.
                    gridViewModel.FilterExpression = CriteriaOperator.And(expressionList).ToString();
                }

                // Save the state for each filters
                SaveFilter(_FileName, pageSizeLocate, predefinedFilter, type, status, "", ou);
            }
        }

        public ActionResult GridViewUsersListPagingAction(GridViewPagerState pager)
        {
            // Instantiate the grid view model
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridView") as GridViewModel;

            // Condition - Smartphone | pagination page
            if (_DeviceType == DeviceTypeEnum.Phone)
            {
                // Smartphones unable to scroll down without paging.
                pager.PageIndex = 0;
                // On a phone the grid stays on page 0 and grows by 50 rows on each paging request.
                // For example, a size of 50 becomes 100, so the list lengthens instead of turning
                // pages.
                pager.PageSize = pager.PageSize + 50;
                gridViewModel.Pager.Assign(pager);
            }
            else
            {
                // Other devices can scroll and paging
                gridViewModel.Pager.Assign(pager);
            }            

            return PartialView("GridViewUsersListPartial", this.GridViewModelCustomActionCore(gridViewModel, "GridViewUsersList"));
        }

        public ActionResult GridViewUsersListSortingAction(GridViewColumnState column, bool reset)
        {
            // Instantiate the grid view model
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridView") as GridViewModel;

            gridViewModel.SortBy(column, reset);

            return PartialView("GridViewUsersListPartial", this.GridViewModelCustomActionCore(gridViewModel, "GridViewUsersList"));
        }

        public ActionResult GridViewUsersListGroupingAction(GridViewColumnState column)
        {
            // Instantiate the grid view model
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridView") as GridViewModel;

            // Grouping and column filtering both copy the posted column state onto the matching
            // grid column.
            gridViewModel.Columns[column.FieldName].Assign(column);

            return PartialView("GridViewUsersListPartial", this.GridViewModelCustomActionCore(gridViewModel, "GridViewUsersList"));
        }

        public ActionResult GridViewUsersListFilteringAction(GridViewColumnState column)
        {
            // Instantiate the grid view model
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridView") as GridViewModel;

            gridViewModel.Columns[column.FieldName].Assign(column);

            return PartialView("GridViewUsersListPartial", this.GridViewModelCustomActionCore(gridViewModel, "GridViewUsersList"));
        }


        //
        // GET : Users Details
        //
        public ActionResult Details(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
        {
            refresh = IsRefreshBrowser(refresh, widthBrowser, option, option2);

            // Create a caching key by server name
            string cacheKey = string.Format("UserList_{0}", ServerDisplayName);

            // Removing the key of Cache
            if (refresh)
            {
                UserLockServer.Refresh(ServerDataElement.UserSessions);
                // The Details cache key uses ServerDisplayName, while List uses ServerName. The
                // two pages share an entry only when these names are equal.
                HttpRuntime.Cache.Remove(cacheKey);
            }

            // default option
            ViewBag.Option = option;

            // Create a reported userSessions
            IQueryable<ReportedUserSession> userSessions = null;
            IQueryable<ReportedUserSession> userSessionsToDisplay = null;

            // Page number of a query, highlighting the user being searched for.
            int pageNumber = 1;

            // Paging settings
            int maximumRowsInPage = 50;
            int currentPageBottom = 0;
            bool nextPage = false;

            // Calculate total pages to display
            int itemCount = 0;
            int itemCountToDisplay = 0;

            // Check the device if not cell phone
            if (_DeviceType != DeviceTypeEnum.Phone)
            {
                // Not find the data source in the cache 
                if (HttpRuntime.Cache.Get(cacheKey) == null)
                {
                    // Identify and count all rows to display
                    IQueryable<ReportedUserSession> temp = UserLockServer.AllUserSessions.AsQueryable<ReportedUserSession>();

                    // Create a query to diplay the unique names in descending order and then the total sessions
                    temp = temp.GroupBy(r => r.UserName).Select(g => g.First()).AsQueryable<ReportedUserSession>();

                    userSessions = temp;
                }
                else
                {
                    userSessions = HttpRuntime.Cache.Get(cacheKey) as IQueryable<ReportedUserSession>;
                }

                // Prepare all rows count to calculate the amount of rows to display
                itemCount = userSessions.Count();

                // Preparing to show the specified user
                if (option2 == "")
                {
                    // Cache the data source for an webpage when options are empty 
                    HttpRuntime.Cache.Insert(cacheKey, userSessions);

                    // Looking for the userName inside the iq
                    ReportedUserSession retUser = userSessions.FirstOrDefault(u => u.UserName == option);

                    // Searching by display name
                    if (retUser == null)
                    {
                        retUser = userSessions.FirstOrDefault(u => u.DisplayName == option);
                        // If a user cannot be found by name, the lookup falls back to the display
                        // name. The user name found there then drives the rest of the page.
                        option = retUser != null ? retUser.UserName : option;
                        ViewBag.Option = option;
                    }

                    // Getting the page number from the database
                    int Index = userSessions.ToList().IndexOf(retUser) + 1;
                    // This turns the user's 1-based position into a page. For example, position
                    // 120 gives ceil(120 / 50) = page 3.
                    pageNumber = (int)Math.Ceiling(Convert.ToDouble(Index) / Convert.ToDouble(maximumRowsInPage));

                    // End of Pages;
                    if (pageNumber == (int)Math.Ceiling(Convert.ToDouble(userSessions.Count()) / Convert.ToDouble(maximumRowsInPage)))
                    {
                        nextPage = true;
                        pageNumber--;
                    }
                }
                else
                {
                    // Load the window from navigation to specifies the user clicked
                    pageNumber = Convert.ToInt32(option2);
                }

                // Filter on the clicked user
                currentPageBottom = (pageNumber - 1) * maximumRowsInPage;

                // Calculate the amount of rows depending on the page it is in
                if (nextPage)
                {
                    // Two pages are taken only in the last-page case above. Otherwise a single
                    // page is taken, capped by the rows left.
                    itemCountToDisplay = Math.Min(itemCount - currentPageBottom, (maximumRowsInPage * 2));
                }
                else
                {
                    itemCountToDisplay = Math.Min(itemCount - currentPageBottom, maximumRowsInPage);
                }

                // Filtering the rows of user session to display
                userSessionsToDisplay = userSessions.Skip(currentPageBottom)
                                                    .Take(itemCountToDisplay);

                // Sum total sessions from the sessions displayed
                ViewBag.ItemDistinctCount = itemCount;
                ViewBag.CurrentPageNumberTop = pageNumber;
                // When two pages were loaded, the bottom marker points at the second so the next
                // downward scroll continues after it.
                ViewBag.CurrentPageNumberBottom = nextPage ? pageNumber + 1 : pageNumber;
                // Fewer rows than a page means the list end is reached.
                ViewBag.ActiveRetrieving = itemCountToDisplay < maximumRowsInPage ? false : true;
                ViewBag.ActiveScrollOnDetails = true;
            }

            // Grabbing the data for the specific user session
            IQueryable<ReportedUserSession> userSessionForDisplay = UserLockServer.AllUserSessions.AsQueryable<ReportedUserSession>()
                                                                                                    .Where(session => session.UserName == option);

            // Grab user account
            ProtectedAccount protectedAccounts = UserLockServer.ProtectedAccounts.FindAccount(option);

            // Condition - Contain worth evaluation
            if (protectedAccounts == null)
            {
                // This is the fallback when FindAccount returns nothing: the account is matched by
                // its exact AccountName instead.
                List<ProtectedAccount> tempList = UserLockServer.ProtectedAccounts.FindAll(p => p.AccountName == option);

                if (tempList != null)
                {
                    protectedAccounts = tempList.FirstOrDefault();
                }
            }

            // Load the grid view model with the source loaded
            GridViewModel gridViewModel = this.GetGridViewModel("GridViewSessionList", userSessionForDisplay);

            var modelList = new Tuple<IQueryable<ReportedUserSession>,
                                      List<ReportedUserSession>,
                                      GridViewModel,
                                      ProtectedAccount>(userSessionsToDisplay, userSessionForDisplay.ToList(), gridViewModel, protectedAccounts);

            return View(modelList);
        }

        //
        // Statistics (Workstation tab - all charts and count)
        //
        public ActionResult DetailsStatistics(bool refresh = false, int widthBrowser = 0, string option = "")
        {
            // Terminal server
            if (_TypeServer == ServerMode.StandaloneTS && option.Contains("\\"))
            {
                // Remove domain
                option = option.Remove(0, option.IndexOf("\\") + 1);
            }

            // Account name passed as a parameter to the queries
            string accountName = option ?? string.Empty;

            // Method
            SqlGenerator.DbImplementation method = SqlGenerator.GetDatabaseImplementation("System.Data.Odbc", UserLockServer.GetConnectionString());

            // Query - Denied logons of the selected user
            string query = string.Format(@"
SELECT  EventType
	   , EventTime
	   , UserAccount 
FROM UserLogonEvents
WHERE {0}
AND EventType IN (4, 104, 204, 10, 11, 12, 13, 110, 111, 112, 113, 210, 211, 212, 213, 410, 411, 412, 413)
AND UserAccount = ?
ORDER BY EventTime DESC
", GetSqlDate(method, "EventTime", 31));

            // Get the data source
            DataSet dsResult = GetAccountDataSource(UserLockServer.GetConnectionString(), query, accountName);
            // Both queries bind the account through the ? placeholder. ODBC parameters are
            // positional, so the parameter name is not what matches them.
            DataTable queryResult = dsResult.Tables["QueryResult"];

            // Check for total from the dsResult
            int totalDeniedUserLockSessions = dsResult.Tables["QueryResult"].Select("EventType = 4 OR EventType = 104 OR EventType = 204").Count();
            int totalDeniedWindowsSession = dsResult.Tables["QueryResult"].Select("EventType = 10 OR EventType = 11 OR EventType = 12 OR EventType = 13 OR " +
                                                                                  "EventType = 110 OR EventType = 111 OR EventType = 112 OR EventType = 113 OR " +
                                                                                  "EventType = 210 OR EventType = 211 OR EventType = 212 OR EventType = 213 OR " +
                                                                                  "EventType = 410 OR EventType = 411 OR EventType = 412 OR EventType = 413 ").Count();

            // Create a list for restriction denied
            List<Restriction> restriction = new List<Restriction>();

            // Condition - Select previous dates up to 30 days
            for (DateTime theDate = DateTime.Now.Date; theDate > DateTime.Now.Date.AddDays(-31); theDate = theDate.AddDays(-1))
            {
                Restriction r = new Restriction();

                // Rows are matched by calendar date only, so the time of day does not matter.
                int totalDeniedULPerDate = queryResult.AsEnumerable().Where(row => row.Field<DateTime>("EventTime").Date == theDate.Date
                                                    && (row.Field<int>("EventType") == 4 || row.Field<int>("EventType") == 104 || row.Field<int>("EventType") == 204)).Count();

                int totalDeniedWindowsPerDate = queryResult.AsEnumerable().Where(row => row.Field<DateTime>("EventTime").Date == theDate.Date
                                                    && (row.Field<int>("EventType") == 10 || row.Field<int>("EventType") == 11 || row.Field<int>("EventType") == 12 || row.Field<int>("EventType") == 13
                                                    || row.Field<int>("EventType") == 110 || row.Field<int>("EventType") == 111 || row.Field<int>("EventType") == 112 || row.Field<int>("EventType") == 113 
                                                    || row.Field<int>("EventType") == 210 || row.Field<int>("EventType") == 211 || row.Field<int>("EventType") == 212 || row.Field<int>("EventType") == 213
                                                    || row.Field<int>("EventType") == 410 || row.Field<int>("EventType") == 411 || row.Field<int>("EventType") == 412 || row.Field<int>("EventType") == 413 )).Count();


                // Add the date to the chart
                r.TheDate = theDate.ToString("m");

                // Adding restriction to the chart
                r.DeniedUL = totalDeniedULPerDate;
                r.DeniedWindows = totalDeniedWindowsPerDate;

                // Create list
                restriction.Add(r);
            }
            
            // Query - Get logon and logoff from all session
            string queryLogOn = string.Format(@"
SELECT EventType
	   , ComputerName
	   , ComputerSession
       , EventTime
       , SessionId
       , UserDomain
       , UserAccount
FROM UserLogonEvents
WHERE {0}
AND EventType IN (0, 1, 200, 201, 100, 101)
AND UserAccount = ?
ORDER BY EventTime ASC
", GetSqlDate(method, "EventTime", 30));            

            // Get the data source
            DataSet dsLogEvent = GetAccountDataSource(UserLockServer.GetConnectionString(), queryLogOn, accountName);

            // Container for the session
            SortedList<DateTime, int> sessionHold = new SortedList<DateTime, int>();
            // SortedList keeps the dates ascending, so the evolution series comes out oldest
            // first.
            SortedList<DateTime, int> sessionRasHold = new SortedList<DateTime, int>();
            SortedList<DateTime, int> sessionIisHold = new SortedList<DateTime, int>();

            SortedList<DateTime, List<string>> distinctMachineOnOurSide = new SortedList<DateTime, List<string>>();

            // 31 day is not a month winner in days, seams to be Feb is the loser with 28 days
            // Loading the default value into the evolution list
            for (DateTime theDate = DateTime.Now.Date; theDate > DateTime.Now.Date.AddDays(-31); theDate = theDate.AddDays(-1))
            {
                // Every day in the window is seeded with a zero, so the days with no events still
                // appear in the chart. Later indexing by date relies on these keys.
                sessionHold.Add(theDate.Date, 0);
                sessionRasHold.Add(theDate.Date, 0);
                sessionIisHold.Add(theDate.Date, 0);

                distinctMachineOnOurSide.Add(theDate.Date, new List<string>());
            }

            // Container for machines found in the chart
            List<string> unexpectedSessionComputerNameFound = new List<string>();

            // Go through all the sessions found
            foreach (DataRow row in dsLogEvent.Tables["QueryResult"].Rows)
            {
                // Destroy predicates
                Predicate<string> foundComputerName = null;
                Predicate<string> foundComputerNameInUnexpectedMachines = null;
                // Each of these predicates is reassigned for every row it is used with.
                Predicate<string> foundComputerNameInOnlyOneLogon = null;

                // User Lock is a logon event record
                if ((int)row["EventType"] == 1 ||
                    (int)row["EventType"] == 201 ||
                    (int)row["EventType"] == 101)
                {
                    // Retrieve logged date
                    DateTime dateTimeLog = (DateTime)row["EventTime"];

                    // Check machines from the specific user to prevent duplicated machine being count
                    List<string> temp = distinctMachineOnOurSide[dateTimeLog.Date];

                    // Condition - Extract distinct value by date
                    if (!temp.Exists(foundComputerName = m => m.Equals(row["ComputerName"].ToString())))
                    {
                        // A computer is listed once per day, however many logons it had that day.
                        distinctMachineOnOurSide[dateTimeLog.Date].Add(row["ComputerName"].ToString());
                    }

                    // Machines list not found, add to our list
                    List<string> tempDistinctMachineFound = unexpectedSessionComputerNameFound;

                    // Condition - Extract distinct value by date
                    if (!tempDistinctMachineFound.Exists(foundComputerNameInUnexpectedMachines = m => m.Equals(row["ComputerName"].ToString())))
                    {
                        // This list counts distinct computers across the whole period, not per
                        // day.
                        unexpectedSessionComputerNameFound.Add(row["ComputerName"].ToString());
                    }

                    // Container for closing event type
                    int eventTypeClose = 0;

                    // Logon on event found
                    if ((int)row["EventType"] == 1)
                    {
                        // Each logon type is paired with the event type that closes it. For
                        // example, 1 is closed by 0 and 201 by 200.
                        eventTypeClose = 0;
                    }
                    else if ((int)row["EventType"] == 201)
                    {
                        eventTypeClose = 200;
                    }
                    else if ((int)row["EventType"] == 101)
                    {
                        eventTypeClose = 100;
                    }

                    // Find the next row in the list that contain the same session id
                    var closeEvents = from theRow in dsLogEvent.Tables["QueryResult"].AsEnumerable()
                                where theRow.Field<string>("SessionId") == row["SessionId"].ToString() &&
                                theRow.Field<int>("EventType") == eventTypeClose
                                select theRow;

                    // Increment Session IDs count based on event
                    if ((int)row["EventType"] == 1)
                    {
                        // The logon counts on the day it starts, in the bucket for its event type.
                        sessionHold[dateTimeLog.Date]++;
                    }
                    else if ((int)row["EventType"] == 201)
                    {
                        sessionRasHold[dateTimeLog.Date]++;
                    }
                    else if ((int)row["EventType"] == 101)
                    {
                        sessionIisHold[dateTimeLog.Date]++;
                    }

                    // Preparing to calculate some restriction about one logon, and none off in between days - Session joins
                    if (closeEvents.Count() > 0)
                    {
                        // Session open found, access to the next date record
                        DataRow queryRow = (closeEvents.ToList<DataRow>())[0];

                        // Calculate difference of days found one logon without logoff record
                        DateTime dateTimeOff = (DateTime)queryRow["EventTime"];

                        // Condition - Logon off was not found the same day event log on was found
                        if (dateTimeOff.Date > dateTimeLog.Date)
                        {
                            // Loop through all days
                            for (DateTime theDate = dateTimeLog.Date.AddDays(1); theDate <= dateTimeOff.Date; theDate = theDate.AddDays(1))
                            {
                                // Count the same session found the many days.
                                // Count the session anyways as the user been with us for a long time, no need the recreate the count and the machine to list
                                // As long one machine enter, no need to recount/duplicated machine found will be no benefit 
                                if ((int)row["EventType"] == 1)
                                {
                                    sessionHold[theDate]++;
                                }
                                else if ((int)row["EventType"] == 201)
                                {
                                    sessionRasHold[theDate]++;
                                }
                                else if ((int)row["EventType"] == 101)
                                {
                                    sessionIisHold[theDate]++;
                                }

                                // Check machines from the specific user to prevent duplicated machine being count
                                List<string> tempList = distinctMachineOnOurSide[theDate];


                                // Condition - Extract distinct value by date
                                if (!tempList.Exists(foundComputerNameInOnlyOneLogon = m => m.Equals(row["ComputerName"].ToString())))
                                {
                                    distinctMachineOnOurSide[theDate].Add(row["ComputerName"].ToString());
                                }
                            }
                        }
                    }
                }
            }

            // Count Restriction, machine found, total
            int sessionCountNotClosedPerSession = 0;
            int sessionCountNotClosedHoldUl = 0;
            int sessionCountNotClosedHoldRas = 0;
            int sessionCountNotClosedHoldIis = 0;

            // Condition - Transfer total to evolution list to be UL client instance wide and not just per days
            List<Evolution> evo = new List<Evolution>();

            // Because a multi-day session counts on every day it spans, these totals are
            // session-days, not distinct sessions.
            foreach (KeyValuePair<DateTime, int> hold in sessionHold)
            {
                // Create evolution instance
                Evolution e = new Evolution();

                // Count all logons found
                sessionCountNotClosedPerSession += (hold.Value +
                                                    sessionRasHold[hold.Key] +
                                                    sessionIisHold[hold.Key]);

                // These sums cover the whole window, not only today.
                sessionCountNotClosedHoldUl += hold.Value;
                sessionCountNotClosedHoldRas += sessionRasHold[hold.Key];
                sessionCountNotClosedHoldIis += sessionIisHold[hold.Key];

                // Load to evolution object
                e.SessionCount = hold.Value;
                e.SessionRasCount = sessionRasHold[hold.Key];
                e.SessionIisCount = sessionIisHold[hold.Key];
                e.MachineCount = distinctMachineOnOurSide[hold.Key].Count;

                // Add the date to the chart
                e.TheDate = hold.Key.ToString("m");

                // Create list
                evo.Add(e);
            }

            // Condition - AJAX evoke javascript variable retrieve and fetch from the controller
            if (Request.IsAjaxRequest())
            {
                // Just to be sure the restriction been sorted in the right direction
                restriction.Reverse();

                // Serialize the restriction
                string jsonRestrictionScript = JsonHelper.JsonSerializer(restriction);

                // Serialize the evolution
                string jsonEvoScript = JsonHelper.JsonSerializer(evo);

                // Create an object with inside id and the array key/value pair
                var modelList = new
                {
                    restrictionResult = jsonRestrictionScript,
                    evoResult = jsonEvoScript,
                    TotalSessionFound = sessionCountNotClosedPerSession,
                    TotalDeniedLogonUserLock = totalDeniedUserLockSessions,
                    TotalDeniedLogonWindows = totalDeniedWindowsSession,
                    TotalMachineFound = unexpectedSessionComputerNameFound.Count,
                    TodayLogonUl = sessionCountNotClosedHoldUl,
                    TodayLogonRas = sessionCountNotClosedHoldRas,
                    TodayLogonIis = sessionCountNotClosedHoldIis
                };

                // AllowGet lets the chart script fetch this JSON with a GET request.
                return Json(modelList, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return View();
            }
        }

        //
        // Run an ODBC query with the account name bound to its placeholder
        //
        private static DataSet GetAccountDataSource(string connectionString, string query, string accountName)
        {
            DataSet result = new DataSet();

            using (OdbcConnection connection = new OdbcConnection(connectionString))
            using (OdbcCommand command = new OdbcCommand(query, connection))
            {
                // The value fills the single ? placeholder of the query.
                command.Parameters.AddWithValue("@UserAccount", accountName);

                using (OdbcDataAdapter adapter = new OdbcDataAdapter(command))
                {
                    // Both queries read the table back under the name "QueryResult".
                    adapter.Fill(result, "QueryResult");
                }
            }

            return result;
        }

        //
        // General tab - Add remove protected accounts
        //
        [HttpPost]
        public ActionResult DetailsProtectedAccount(bool refresh = false, int widthBrowser = 0, string option = "")
        {
            // Container for an user message
            string lockedMessage = string.Empty;

            // Container for listing an account details
            bool protectedUserAdded = false;
            bool temprotectedUserCreated = false;

            // Get an protected account details (active directory)
            bool userToRemove = true;
            bool existTempProtectedAccount = false;

            // Protected account found
            ProtectedAccount p = null;

            // Condition - Page request from the AJAX javascript
            if (Request.IsAjaxRequest() && !string.IsNullOrEmpty(option))
            {
                // Look for the protected account
                p = _UserLockServer.ProtectedAccounts.Find(account => account.Name == option);

                // Add an permanent protected account
                if (p == null && UserLockServer.AddProtectedAccount(option, ProtectedAccountType.User, string.Empty))
                {
                    // Query database
                    p = _UserLockServer.ProtectedAccounts.Find(account => account.Name == option);

                    // Do not query account again
                    protectedUserAdded = true;
                }

                // Condition - Found the container of an account
                if (p != null)
                {
                    // Try to avoid querying two times
                    if (!protectedUserAdded)
                    {
                        // A freshly added account is not queried again for full details.
                        p.GetInfo(ProtectedAccountBase.AccountPropertyList.FullDetails);
                    }

                    // Locked message container
                    lockedMessage = p.LockedByUserlockMsg;

                    // Check if the user has been locked by userlock and wait X time
                    temprotectedUserCreated = p.IsLockedByUserlock;

                    // Provide an option to remove an protected account
                    List<ProtectedAccount> tempActiveDirectoryAccounts = _UserLockServer.ProtectedAccounts.FindAll(account => account.Name == option && account.IsTemporary == false);

                    // empty account than none found in AD
                    userToRemove = tempActiveDirectoryAccounts == null || tempActiveDirectoryAccounts.Count == 0;

                    // Look for temp protected accounts
                    if (userToRemove == true)
                    {
                        existTempProtectedAccount = _UserLockServer.ExistingActiveTemporaryProtectedAccount(option);
                    }
                }
            }

            // Create an object with inside id and the array key/value pair
            var modelList = new
            {
                response = lockedMessage,
                protAddedUL = protectedUserAdded,
                temprotectedUserCreated = temprotectedUserCreated,
                remove = userToRemove,
                existTempProtectedAccount = existTempProtectedAccount
            };

            // With no option or a non-AJAX request, the defaults are returned: no message, nothing
            // added, and remove set to true.
            return Json(modelList, JsonRequestBehavior.AllowGet);
        }
    }
}
