/*
 * Serves the admin site's session screens: DevExpress grid callbacks for the session list and
 * session-details grids, a details page for one machine session, and two actions that read logon
 * events over ODBC. Each grid callback loads the model stored under "dxGridView", applies posted
 * pager, sort, group or filter state, and hands it with the grid name to
 * GridViewModelCustomActionCore to build the partial view's model. The event queries bind
 * positional ? parameters through GetOdbcDataSource and read result columns by index, so a SELECT
 * list and its row mapping must change together. Phones get "view more" paging instead of page
 * switching.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ObtaTia.UserLockLibrary;
using DevExpress.Web.Mvc;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.UserLockMvcAdmin.Models;

namespace ObtaTia.UserLockMvcAdmin.Controllers
{
    /// <summary>
    /// _DeviceType, _TypeServer, IsRefreshBrowser, GetGridViewModel, GridViewModelCustomActionCore
    /// and GetEventType are not declared in this class and are reached through BaseController.
    /// </summary>
    public class SessionsController : BaseController
    {
        /// <summary>
        /// ValidateInput(false) keeps request validation from rejecting the search text before it
        /// reaches this action.
        /// </summary>
        [ValidateInput(false)]
        public ActionResult SetGridViewSessionListPager(int pageSize, string search)
        {
            
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            // Set pager state
            if (pageSize > 0)
            {
                GridViewPagerState pagerState = new GridViewPagerState
                    {
                        PageSize = pageSize
                    };
                model.Pager.Assign(pagerState);
            }

            // Set filtering state
            if (!string.IsNullOrWhiteSpace(search))
            {                
                // Any non-blank search clears the model-level filter, but only "connected" or
                // "locked" then set a column filter; other words just leave the grid unfiltered.
                model.FilterExpression = "";

                if(search == "connected" || search == "locked")
                {
                    var columnState = new GridViewColumnState("IsLockedOrDisconnected");
                    // "connected" filters for False and "locked" for True; string.Format writes
                    // the bool as text, giving e.g. "[IsLockedOrDisconnected] = True".
                    bool isLocked = search == "connected" ? false : true;
                    columnState.FilterExpression = string.Format("[{0}] = {1}", columnState.FieldName, isLocked);
                    model.Columns[columnState.FieldName].Assign(columnState);
                    // ViewBag.Filter is set only for the two recognised values, so the view sees
                    // no filter name otherwise.
                    ViewBag.Filter = search;
                }                
            }

            return PartialView("GridViewSessionListPartial", GridViewModelCustomActionCore(model, "GridViewSessionList"));
        }

        //The paging at top, or bottom
        public ActionResult GridViewSessionListPagingAction(GridViewPagerState pager)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            // On phones the pager restarts at the first page and grows by 50 rows per request,
            // e.g. a size of 20 becomes 70, so each tap shows more rows from the top rather than
            // the next page.
            if (_DeviceType == DeviceTypeEnum.Phone)
            {
                pager.PageIndex = 0;
                pager.PageSize = pager.PageSize + 50; // view more
                model.Pager.Assign(pager);
            }
            else
            {
                model.Pager.Assign(pager);
            }



            return PartialView("GridViewSessionListPartial", GridViewModelCustomActionCore(model, "GridViewSessionList"));
        }

        // The sorting at header
        public ActionResult GridViewSessionListSortingAction(GridViewColumnState column, bool reset)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");
        
            // The reset flag is passed straight to SortBy, which decides whether earlier sort
            // columns are kept.
            model.SortBy(column, reset);
    
            return PartialView("GridViewSessionListPartial", GridViewModelCustomActionCore(model, "GridViewSessionList"));
        }

        // The grouping by column
        public ActionResult GridViewSessionListGroupingAction(GridViewColumnState column)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            // Grouping and filtering both copy the posted column state onto the model column of
            // the same field name.
            model.Columns[column.FieldName].Assign(column);

            return PartialView("GridViewSessionListPartial", GridViewModelCustomActionCore(model, "GridViewSessionList"));
        }

        // The filtering by column
        public ActionResult GridViewSessionListFilteringAction(GridViewColumnState column)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            model.Columns[column.FieldName].Assign(column);

            return PartialView("GridViewSessionListPartial", GridViewModelCustomActionCore(model, "GridViewSessionList"));

        }

        public ActionResult GridViewSessionDetailsPagingAction(GridViewPagerState pager)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            // Same phone "view more" rule as the session list: first page, 50 more rows.
            if (_DeviceType == DeviceTypeEnum.Phone)
            {
                pager.PageIndex = 0;
                pager.PageSize = pager.PageSize + 50; // view more
            }
            model.Pager.Assign(pager);

            return PartialView("GridViewSessionDetailsPartial", GridViewModelCustomActionCore(model, "GridViewSessionDetails"));
        }

        public ActionResult GridViewSessionDetailsSortingAction(GridViewColumnState column, bool reset)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            model.SortBy(column, reset);

            return PartialView("GridViewSessionDetailsPartial", GridViewModelCustomActionCore(model, "GridViewSessionDetails"));
        }

        public ActionResult GridViewSessionDetailsGroupingAction(GridViewColumnState column)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            model.Columns[column.FieldName].Assign(column);

            return PartialView("GridViewSessionDetailsPartial", GridViewModelCustomActionCore(model, "GridViewSessionDetails"));
        }

        public ActionResult GridViewSessionDetailsFilteringAction(GridViewColumnState column)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            model.Columns[column.FieldName].Assign(column);

            return PartialView("GridViewSessionDetailsPartial", GridViewModelCustomActionCore(model, "GridViewSessionDetails"));
        }

        public ActionResult Details(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
        {
            // IsRefreshBrowser decides from the flag, browser width and option whether to reload;
            // only then are user sessions fetched again from the server.
            refresh = IsRefreshBrowser(refresh, widthBrowser, option);

            if(refresh)
            {
                UserLockServer.Refresh(ServerDataElement.UserSessions);
            }


            ViewBag.Option = option;
            ViewBag.Option2 = option2;
            // option carries the session key, matched ignoring case; Find returns the first match
            // or null.
            var machineSession = UserLockServer.MachineSessions.Find(m => m.SessionUniversalKeyName.Equals(option, StringComparison.InvariantCultureIgnoreCase));

            if (machineSession == null)
            {
                // With no match the view is flagged as expired and receives a null model.
                ViewBag.ExpiredSession = true;
            }
            else
            {
                ViewBag.MachineSessionCount = machineSession.SessionCount;

                if (_DeviceType == DeviceTypeEnum.Phone)
                {
                    // Phones get the user session with the same key instead of the machine
                    // session; this can be null if AllUserSessions has no such key.
                    var userSession = UserLockServer.AllUserSessions.Find(u => u.SessionUniversalKeyName.Equals(option, StringComparison.InvariantCultureIgnoreCase));
                    return View(userSession);
                }        
            }          
            return View(machineSession);
        }

        public ActionResult LoadGridViewSessionDetails(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
        {

            if(_TypeServer == ServerMode.StandaloneTS)
            {
                // In StandaloneTS mode the text up to and including the first backslash is
                // dropped, so "DOMAIN\alice" becomes "alice".
                if(option.Contains(@"\"))
                {
                    option = option.Remove(0, option.IndexOf(@"\") + 1);
                }
            }
            
            ViewBag.Option = option;

            //When the information is obtained by the global variable with report values are executed directly in the server
            //In order to scale better application would be to connect directly to the database.
            SqlGenerator.DbImplementation dbImplementation = SqlGenerator.GetDatabaseImplementation("System.Data.Odbc", UserLockServer.GetConnectionString());
            // The three pieces from GetSqlTop fill {0}, {1} and {2}, letting the chosen dialect
            // place its 15-row limit.
            string[] sqlTop = SqlGenerator.GetSqlTop(15, "AND", dbImplementation);
            // The ? markers are positional: option binds to UserAccount and option2 to
            // ComputerName, in that order.
            string querySql = string.Format(@"
SELECT {0} EventType
	   , EventTime
	   , ClientAddress
	   , {3} as UserName
	   , ComputerName
	   , ClientName
       , LogonInfo
FROM UserLogonEvents
WHERE UserAccount = ?
AND ComputerName = ?
{1}
ORDER BY EventTime DESC
{2}
", sqlTop[0], sqlTop[1], sqlTop[2],
                // MySQL/MariaDB joins strings with CONCAT, and a backslash escapes the quote after it.
                dbImplementation == SqlGenerator.DbImplementation.MySQL ? @"CONCAT(UserDomain, '\\', UserAccount)" : @"(UserDomain + '\' + UserAccount)");


            var source = GetOdbcDataSource(UserLockServer.GetConnectionString(), querySql, option, option2);
            
            var result = source.Tables["QueryResult"].AsEnumerable().AsQueryable();

            // Columns are read by index in SELECT order, so LogonInfo is row[6]. For event types
            // 20, 120, 220 and 420 the detail is LogonInfo read as a Windows logon-denied reason;
            // other types use the third string from TranslateEventType.
            var query = result.Select(row => new
            {
                SessionType = EnumTranlater.TranslateEventType((int)row[0])[0],
                DescriptionEventType = EnumTranlater.TranslateEventType((int)row[0])[1],
                DetailEventType = 
                    Convert.ToInt32(row[0]) == 20 ||
                    Convert.ToInt32(row[0]) == 120 ||
                    Convert.ToInt32(row[0]) == 220 ||
                    Convert.ToInt32(row[0]) == 420 ? EnumTranlater.TranslateLogonDeniedWindowsReason(Convert.ToUInt32(row[6])) : 
                    EnumTranlater.TranslateEventType((int)row[0])[2],
                EventTime = row[1],
                ClientAddress = row[2],
                UserName = row[3],
                ComputerName = row[4],
                ClientName = row[5]                
            });

            GridViewModel model = GetGridViewModel("GridViewSessionDetails", query, false);  

            // Ajax callbacks get the grid partial with data; a normal request gets the full view
            // with no model.
            return Request.IsAjaxRequest() ? PartialView("GridViewSessionDetailsPartial", model) : (ActionResult)View();

            
        }

        public ActionResult SessionDetailsHistory(string type, string value)
        {
            if(_TypeServer == ServerMode.StandaloneTS)
            {
                // Only user lookups lose the domain prefix; computer names are kept whole.
                if(value.Contains(@"\")&&type == "user")
                {
                    value = value.Remove(0, value.IndexOf(@"\") + 1);
                }
            }
            
            SqlGenerator.DbImplementation dbImplementation = SqlGenerator.GetDatabaseImplementation("System.Data.Odbc", UserLockServer.GetConnectionString());
            string[] sqlTop = SqlGenerator.GetSqlTop(20, "AND", dbImplementation);
            // The filtered column is chosen from two fixed names ("user" gives UserAccount,
            // anything else ComputerName), while the value itself goes in only as a parameter; the
            // row limit here is 20.
            string querySql = string.Format(@"
SELECT {1} EventType
	   , EventTime
	   , ClientAddress
	   , UserFullName
	   , ComputerName
	   , ClientName
       , UserAccount
       , LogonInfo
FROM UserLogonEvents
WHERE {0} = ?
{2}
ORDER BY EventTime DESC
{3}
", type == "user" ? "UserAccount" : "ComputerName", sqlTop[0], sqlTop[1], sqlTop[2]);


            var source = GetOdbcDataSource(UserLockServer.GetConnectionString(), querySql, value);
            
            var result = source.Tables["QueryResult"].AsEnumerable().AsQueryable();

            // UserAccount sits at index 6 in this SELECT, which moves LogonInfo to row[7]; every
            // value is turned into a string for JSON.
            var query = result.Select(row => new HistoryEvent
            {
                 SessionType = EnumTranlater.TranslateEventType((int)row[0])[0],
                 DescriptionEventType = EnumTranlater.TranslateEventType((int)row[0])[1],
                 DetailEventType = Convert.ToInt32(row[0]) == 20 || Convert.ToInt32(row[0]) == 120 || Convert.ToInt32(row[0]) == 220 || Convert.ToInt32(row[0]) == 420 ? EnumTranlater.TranslateLogonDeniedWindowsReason(Convert.ToUInt32(row[7])) : EnumTranlater.TranslateEventType((int)row[0])[2],
                 EventTime = row[1].ToString(),
                 ClientAddress = row[2].ToString(),
                 UserName = row[3].ToString(),
                 ComputerName = row[4].ToString(),
                 ClientName = row[5].ToString(),
                 UserAccount = row[6].ToString(),
                 Icon = GetEventType((int)row[0])
            });

          
            // Counts events per SessionType, e.g. three rows of one type and one of another give
            // counts 3 and 1. Enumerating query runs the projection, and ToList below runs it
            // again over the same table.
            var statistics = new Dictionary<string, int>();
            foreach (var foo in query)
            {
                if ( statistics.ContainsKey(foo.SessionType) )
                {
                    statistics[foo.SessionType]++;
                }    
                else
                {
                    statistics.Add(foo.SessionType, 1);
                }               
            }

            // Both parts are first serialized to JSON strings by JsonHelper and then wrapped; with
            // no JsonRequestBehavior argument MVC refuses this result for GET requests.
            return Json(new
            {
                userSessions = JsonHelper.JsonSerializer<List<HistoryEvent>>(query.ToList()),
                userStatistics = JsonHelper.JsonSerializer<Dictionary<string, int>>(statistics)
            });
        }

        internal static DataSet GetOdbcDataSource(string connectionString, string querySql, params string[] values)
        {
            var dataSet = new DataSet();
            using (var connection = new OdbcConnection(connectionString))
            using (var command = new OdbcCommand(querySql, connection))
            {
                foreach (var value in values)
                {
                    command.Parameters.AddWithValue("@p" + command.Parameters.Count, value ?? string.Empty);
                }
                using (var adapter = new OdbcDataAdapter(command))
                {
                    adapter.Fill(dataSet, "QueryResult");
                }
            }
            return dataSet;
        }

        /// <summary>
        /// Tallies rows by EventType: 0x01 counts as Interactive, 0x65 as IIS and 0xC9 as RAS,
        /// while any other type counts only in the total. Types 1, 1, 201, 5 give Interactive 2,
        /// RAS 1, IIS 0 of 4.
        /// </summary>
        private List<UserLockServer.Statistic> DisplaySessionStatistic(DataTable dataTable)
        {
            int sessionInteractive = 0;
            int sessionIIS = 0;
            int sessionRAS = 0;
            int totalSession = 0;
            foreach (DataRow row in dataTable.Rows)
            {
                totalSession++;

                // The (int) cast unboxes, so the EventType column must hold Int32 values or this
                // throws.
                switch ((int)row["EventType"])
                {
                    case 0x01:
                        sessionInteractive++;
                        break;
                    case 0x65:
                        sessionIIS++;
                        break;
                    case 0xC9:
                        sessionRAS++;
                        break;
                }
            }

            // Results come back in the order Interactive, RAS, IIS, each paired with the same
            // total.
            return new List<UserLockServer.Statistic> { new UserLockServer.Statistic("Interactive", sessionInteractive, totalSession), new UserLockServer.Statistic("RAS", sessionRAS, totalSession), new UserLockServer.Statistic("IIS", sessionIIS, totalSession) };
        }
    }
}
