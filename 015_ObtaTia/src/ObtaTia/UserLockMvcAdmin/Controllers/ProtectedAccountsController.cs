/*
 * Serves the admin pages for protected accounts on the current UserLock server: a paged,
 * filterable account list, a detail page, and Ajax endpoints that add, remove, edit and block
 * accounts. List and Properties load accounts from the server or from an HttpRuntime cache entry
 * keyed by server name. Both slice that ordered list into 50-row pages for incremental scrolling.
 * DevExpress grid callbacks rebuild the grid state from the "dxGridView" key, and ApplyFilter
 * turns a saved filter string into a criteria expression. The six ProtectedItemModelList fields
 * hold the restriction rows shown on the Properties page. The grid-item actions edit these rows,
 * and ApplyProperties writes them back to the account before SetInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using System.Threading;
using System.Globalization;
using System.Collections;
using System.Net.Sockets;
using System.ComponentModel;
using System.Web.SessionState;
using DevExpress.Web.Mvc;
using DevExpress.Data.Filtering;
using ObtaTia.UserLockMvcAdmin.Models;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockMvcAdmin.Controllers
{
    public class ProtectedAccountsController : BaseController
    {
        /// <summary>
        /// Name under which the grid filter is loaded and saved by LoadFilter, LoadFilterToString
        /// and SaveFilter, so every filter action here shares one stored filter.
        /// </summary>
        private const string _FileName = "ProtectedAccounts";

        /// <summary>
        /// Each list is built with a name equal to one of the SessionName values that GetList and
        /// the grid-item actions switch on, so that name is how a callback reaches its list.
        /// Properties fills these lists from the account, and ApplyProperties copies them back.
        /// </summary>
        private ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList _CustomSessionLimitsList = new ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList("CustomSessionLimitsList");
        private ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList _ComputerList = new ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList("ComputerList");
        private ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList _OuRestrictionsList = new ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList("OuRestrictionsList");
        private ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList _IpRangesList = new ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList("IpRangesList");
        private ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList _TimeFramesList = new ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList("TimeFramesList");
        private ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList _TimeQuotasList = new ObtaTia.UserLockMvcAdmin.Models.ProtectedItemModelList("TimeQuotasList");

        #region BasicMethods

        /// <summary>
        /// option is the account-name search text. option2 and option3 are the bottom and top page
        /// numbers of the incremental scroll, and direction says which edge asked for more rows. An
        /// empty option2 means a fresh load, which restarts at page 1 and refreshes the cached
        /// list.
        /// </summary>
        public ActionResult List(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "", string option3 = "", string direction = "")
        {
            // IsRefreshBrowser may force refresh to true from the browser width and options, so
            // the cache may be dropped even when refresh was false.
            refresh = IsRefreshBrowser(refresh, widthBrowser, option, option2);

            #region LoadData

            // The cache key includes the server name, so each server gets its own cached list.
            // Properties reads and writes the same key, so both pages share one ordered list.
            string ProtectedAccountsListKey = string.Format("PaList_{0}", ServerName);

            if (refresh)
            {
                // On refresh the server data is reloaded and the cached list is dropped, so the
                // branch below reads fresh accounts from the server.
                UserLockServer.Refresh(ServerDataElement.All);
                System.Web.HttpRuntime.Cache.Remove(ProtectedAccountsListKey);
            }

            IQueryable<ProtectedAccount> listProtectedAccounts = null;

            ViewBag.Option = option;

            // When the cache is empty, the list comes from the server and is filtered by option. A
            // cached list is used as stored, and the option filter is not applied again on that
            // path.
            if (System.Web.HttpRuntime.Cache.Get(ProtectedAccountsListKey) == null)
            {
                listProtectedAccounts = UserLockServer.ProtectedAccounts.AsQueryable();

                if (!string.IsNullOrEmpty(option))
                    listProtectedAccounts = listProtectedAccounts.Where(r => r.AccountName.ToUpper().Contains(option.ToUpper()));
            }
            else
            {
                listProtectedAccounts = System.Web.HttpRuntime.Cache.Get(ProtectedAccountsListKey) as IQueryable<ProtectedAccount>;
            }

            IQueryable<ProtectedAccountModel> listProtectedAccountModel = null;

            List<ProtectedAccountModel> lmodel = new List<ProtectedAccountModel>();
            // Each account becomes a flat grid row. PaAdditionalInfo supplies the account type,
            // its HTML message and any linked account, and these feed the AccountType criteria in
            // ApplyFilter.
            foreach (ProtectedAccount a in listProtectedAccounts)
            {
                PaAdditionalInfo paInfo = new PaAdditionalInfo(UserLockServer, a);
                // An account locked by UserLock is shown as UserBlocked, overriding whatever type
                // PaAdditionalInfo computed.
                if (a.IsLockedByUserlock) paInfo.Type = PaAdditionalInfo.AccountType.UserBlocked;
                lmodel.Add(new ProtectedAccountModel
                {
                    AccountName = a.AccountName,
                    Identifier = a.Identifier,
                    FullName = a.FullName,
                    Sid = a.Sid,
                    Type = a.Type,
                    IsTemporary = a.IsTemporary,
                    NbConcurrentInitialAccessPoints = a.NbConcurrentInitialAccessPoints,
                    NbConcurrentLogins = a.NbConcurrentLogins,
                    NbConcurrentWorkstations = a.NbConcurrentWorkstations,
                    NbConcurrentTerminals = a.NbConcurrentTerminals,
                    RasNbConcurrent = a.RasNbConcurrent,
                    IisNbConcurrentMax = a.IisNbConcurrentMax,
                    AccountType = paInfo.Type,
                    AccountTypeMessage = paInfo.MessageHtml,
                    ProtectedAccountLink = paInfo.PaLink
                });
            }
            // Grid rows are ordered by Identifier, the same order used for the paged list, so both
            // views list accounts alike.
            listProtectedAccountModel = lmodel.OrderBy(p => p.Identifier).AsQueryable();

            #endregion

            #region Call-Back

            #region Load resolution screen

            // The saved filter is read back as one string with FILTER:, TYPE:, SEARCH: and PAGES:
            // parts, and ApplyFilter rebuilds the grid criteria and page size from it.
            string oldData = LoadFilterToString(_FileName);

            GridViewModel gridViewModel = null;
            gridViewModel = GetGridViewModel("GridViewProtectedAccountsList", listProtectedAccountModel, false, false);
            ApplyFilter(ref gridViewModel, oldData);

            // GridViewModelCustomActionCore runs last, after the saved filter has been applied to
            // the model.
            gridViewModel = GridViewModelCustomActionCore(gridViewModel, "GridViewProtectedAccountsList");

            #endregion Load resolution screen

            #endregion Call-Back

            #region PageNumber

            // The paged list is ordered by Identifier so that page N always holds the same
            // accounts between requests.
            IQueryable<ProtectedAccount> orderedListProtectedAccounts = listProtectedAccounts.OrderBy(p => p.Identifier).AsQueryable();

            int PageSize = 50;
            int total = orderedListProtectedAccounts.Count();
            int PageNumberTop = 1;
            int PageNumberBottom = 1;
            int pages = 0;

            if (option2 == "")
            {
                // Only a fresh load stores the ordered list in the cache. Scroll requests then
                // page over that stored list and do not query the server again.
                System.Web.HttpRuntime.Cache[ProtectedAccountsListKey] = orderedListProtectedAccounts;
            }
            else
            {
                // A value that does not parse leaves the page number at 1. Convert.ToInt32 runs
                // only after TryParse has succeeded on the same text.
                if (Int32.TryParse(option2, out var intOption2))
                    PageNumberBottom = Convert.ToInt32(option2);
                if (Int32.TryParse(option3, out intOption2))
                    PageNumberTop = Convert.ToInt32(option3);
                // Scrolling up moves the top page back by one but not below 1: a top of 3 becomes
                // 2, while a top of 2 or 1 becomes 1.
                if (direction == "top")
                    PageNumberTop = Convert.ToInt32(PageNumberTop) > 2 ? Convert.ToInt32(PageNumberTop) - 1 : 1;
                // Scrolling down moves the bottom page forward: option2 "3" with direction
                // "bottom" gives PageNumberBottom 4.
                if (direction == "bottom")
                    PageNumberBottom = Convert.ToInt32(PageNumberBottom) + 1;
            }

            // The offset comes from whichever edge is moving. Bottom page 4 gives pages = (4 - 1)
            // * 50 = 150 rows to skip.
            if (direction == "top")
                pages = (PageNumberTop - 1) * PageSize;
            else
                pages = (PageNumberBottom - 1) * PageSize;

            // The rows left on the last page: with total 170 and pages 150, restant is min(20, 50)
            // = 20. If the offset passes the end, restant is zero or negative, and Take then
            // returns no rows.
            int restant = Math.Min(total - pages, PageSize);

            IQueryable<ProtectedAccount> currentPageList = orderedListProtectedAccounts.Skip(pages).Take(restant); ;

            ViewBag.ItemDistinctCount = total;
            ViewBag.CurrentPageNumberTop = PageNumberTop;
            ViewBag.CurrentPageNumberBottom = PageNumberBottom;
            // A short page means the end of the list was reached, so the view can stop asking for
            // more rows. A full page of exactly 50 keeps retrieval active, even when it is the
            // last one.
            ViewBag.ActiveRetrieving = restant < PageSize ? false : true;
            #endregion

            // The full view gets both the current page of accounts and the DevExpress grid model.
            var mdl = new Tuple<IQueryable<ProtectedAccount>, GridViewModel>(currentPageList, gridViewModel);

            #region partial

            // Ajax requests past the first page want only the appended rows, so they get the row
            // partial instead of the whole page.
            if (Request.IsAjaxRequest() && PageNumberBottom > 1)
            {
                return PartialView("ListPartial", currentPageList);
            }

            #endregion

            #region return

            return View(mdl);

            #endregion
        }

        #endregion BasicMethods

        #region Callback

        [ValidateInput(false)]
        public ActionResult GridViewProtectedAccountsListPartial()
        {
            // The grid state comes from the DevExpress callback under "dxGridView", so the partial
            // shows the client's current sort, page and filter.
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridView");

            return PartialView("GridViewProtectedAccountsListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewProtectedAccountsList"));
        }

        /// <summary>
        /// pageSize is the requested grid page size. search carries FILTER:, TYPE: and SEARCH:
        /// parts, and each part given replaces the matching part of the saved filter.
        /// </summary>
        public ActionResult SetGridViewProtectedAccountsListPager(int pageSize, string search)
        {
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridView");

            #region Save new Filter

            FilterResult filterResult = LoadFilter(_FileName);
            // With no saved filter yet, an empty FilterResult is used, so the first call still
            // yields a valid filter string.
            if (filterResult == null)
                filterResult = new FilterResult();

            // Zero or a negative size keeps the saved page size.
            if (pageSize > 0)
                filterResult.PageNumber = pageSize;

            if (!string.IsNullOrWhiteSpace(search))
            {
                filterResult.PredefinedFilter = GetDetailFilter(search, "FILTER:");
                filterResult.Type = GetDetailFilter(search, "TYPE:");
                filterResult.Search = GetDetailFilter(search, "SEARCH:");
            }

            // The merged filter is turned back into the same string form that ApplyFilter parses.
            string oldData = LoadFilterToString(filterResult);

            #endregion

            #region Apply new Filter

            ApplyFilter(ref gridViewModel, oldData);

            // A call with neither a page size nor search text clears the grid filter, even after a
            // saved filter has been applied.
            if (pageSize <= 0 && string.IsNullOrWhiteSpace(search))
                gridViewModel.FilterExpression = "";

            #endregion

            return PartialView("GridViewProtectedAccountsListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewProtectedAccountsList"));
        }

        /// <summary>
        /// search is the serialized filter. An empty or blank string leaves the grid as it is and
        /// saves nothing, while a non-empty one replaces the whole filter expression.
        /// </summary>
        private void ApplyFilter(ref GridViewModel gridViewModel, string search)
        {
            // Load last filter
            if (!string.IsNullOrWhiteSpace(search))
            {
                #region Clear Filter

                // The old expression is cleared first, so criteria from an earlier filter never
                // mix with the new ones.
                gridViewModel.FilterExpression = "";

                #endregion Clear Filter

                #region load Filter data

                // Load data
                string predefinedfiltr = GetDetailFilter(search, "FILTER:");
                // Each part is read by its prefix; a part that is absent leaves its variable
                // empty, and that section adds no criterion below.
                string type = GetDetailFilter(search, "TYPE:");
                string strSearch = GetDetailFilter(search, "SEARCH:");
                // The PAGES part must be numeric or null. Convert.ToInt32 returns 0 for null and
                // throws for other non-numeric text.
                int pageNumber = Convert.ToInt32(GetDetailFilter(search, "PAGES:"));

                #endregion load Filter data

                // All criteria gathered below are joined with And at the end. Each group
                // (predefined filter, type, search) adds one criterion.
                List<CriteriaOperator> lstCriteria = new List<CriteriaOperator>();

                // Changer le nombre de pages
                if (pageNumber > 0)
                {
                    // A positive page count becomes the grid page size through a fresh pager
                    // state, which also resets the page index to the pager state's default.
                    GridViewPagerState pagerState = new GridViewPagerState();
                    pagerState.PageSize = pageNumber;
                    gridViewModel.Pager.Assign(pagerState);
                }

                if (!string.IsNullOrWhiteSpace(predefinedfiltr))
                {
                    #region Predefined filter

                    // The predefined filter names map onto the AccountType or IsTemporary columns
                    // of ProtectedAccountModel. An unknown name adds no criterion but is still put
                    // in ViewBag.Filter.
                    switch (predefinedfiltr)
                    {
                        case "AllActiveAccounts":

                            List<CriteriaOperator> lstOrCriteria = new List<CriteriaOperator>();
                            // AllActiveAccounts keeps rows that are either Permanent or
                            // ActiveTempo.
                            lstOrCriteria.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "AccountType"), PaAdditionalInfo.AccountType.Permanent));
                            lstOrCriteria.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "AccountType"), PaAdditionalInfo.AccountType.ActiveTempo));
                            lstCriteria.Add(CriteriaOperator.Or(lstOrCriteria.ToArray()));

                            break;
                        case "OnlyPermanent":
                            lstCriteria.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "IsTemporary"), false));
                            break;
                        case "OnlyTemporary":
                            lstCriteria.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "IsTemporary"), true));
                            break;
                        case "OnlyActiveTemporary":
                            lstCriteria.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "AccountType"), PaAdditionalInfo.AccountType.ActiveTempo));
                            break;
                        case "OnlyInactiveTemporary":
                            lstCriteria.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "AccountType"), PaAdditionalInfo.AccountType.FutureTempo));
                            break;
                    }

                    #endregion Predefined filter

                    // ViewBag.Filter lets the view show the chosen predefined filter as selected.
                    ViewBag.Filter = predefinedfiltr;
                }

                #region Type

                if (!string.IsNullOrWhiteSpace(type))
                {
                    #region Create filter expression

                    string strField = string.Format("[{0}] = ?", "Type");

                    List<CriteriaOperator> lstOrCriteria = new List<CriteriaOperator>();
                    // The type list is comma-separated, and Distinct drops repeats. "A,B,A" yields
                    // two equality tests on [Type], joined with Or, so a row matches either type.
                    foreach (string s in type.Split(',').Distinct())
                    {
                        lstOrCriteria.Add(CriteriaOperator.Parse(strField, s));
                    }
                    lstCriteria.Add(CriteriaOperator.Or(lstOrCriteria.ToArray()));

                    #endregion Create filter expression

                    // Mettre Selected Item
                    ViewBag.Type = type;
                }

                #endregion Type

                #region Search

                if (!string.IsNullOrWhiteSpace(strSearch))
                {
                    #region Create filter expression

                    List<CriteriaOperator> lstOrCriteria = new List<CriteriaOperator>();
                    // Search text matches FullName or AccountName without regard to case, so "smi"
                    // finds "SMITH" in either column.
                    lstOrCriteria.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "FullName"), strSearch));
                    lstOrCriteria.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "AccountName"), strSearch));
                    lstCriteria.Add(CriteriaOperator.Or(lstOrCriteria.ToArray()));

                    #endregion Create filter expression
                }

                #endregion Search

                #region Set filter

                // With no criteria the expression stays empty from the clear above, so the grid
                // shows every row.
                if (lstCriteria.Count > 0)
                    gridViewModel.FilterExpression = CriteriaOperator.And(lstCriteria).ToString().ToString();

                #endregion Set filter

                #region Save to file

                // Only the page count, predefined filter and type are passed to SaveFilter here.
                // The search text is not among them.
                SaveFilter(_FileName, pageNumber, predefinedfiltr, type);

                #endregion
            }
        }

        /// <summary>
        /// Phones get a growing single page instead of paging: each paging callback resets the
        /// index to 0 and adds 50 rows. A page size of 50 becomes 100, then 150.
        /// </summary>
        public ActionResult GridViewProtectedAccountsListPagingAction(GridViewPagerState pager)
        {
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridView");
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

            return PartialView("GridViewProtectedAccountsListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewProtectedAccountsList"));
        }

        /// <summary>
        /// reset comes from the grid callback and is passed to SortBy together with the clicked
        /// column.
        /// </summary>
        public ActionResult GridViewProtectedAccountsListSortingAction(GridViewColumnState column, bool reset)
        {
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridView");
            gridViewModel.SortBy(column, reset);
            return PartialView("GridViewProtectedAccountsListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewProtectedAccountsList"));
        }

        public ActionResult GridViewProtectedAccountsListGroupingAction(GridViewColumnState column)
        {
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridView");
            // Grouping and filtering both copy the client's column state onto the matching server
            // column by FieldName.
            gridViewModel.Columns[column.FieldName].Assign(column);
            return PartialView("GridViewProtectedAccountsListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewProtectedAccountsList"));
        }

        public ActionResult GridViewProtectedAccountsListFilteringAction(GridViewColumnState column)
        {
            GridViewModel gridViewModel = GridViewExtension.GetViewModel("dxGridView");
            gridViewModel.Columns[column.FieldName].Assign(column);
            return PartialView("GridViewProtectedAccountsListPartial", GridViewModelCustomActionCore(gridViewModel, "GridViewProtectedAccountsList"));
        }

        #endregion Callback

        #region Function

        /// <summary>
        /// Form fields used: ProtectedAccountType as an integer, SettingsCfg, AccountName, and for
        /// temporary accounts IsTemporary, StartDate and EndDate. The JSON Result is an empty
        /// string on success, otherwise an error text.
        /// </summary>
        [HttpPost]
        public ActionResult AddAccount(FormCollection collection)
        {
            if (Request.IsAjaxRequest())
            {
                try
                {
                    // A missing or non-numeric ProtectedAccountType throws here, and the catch
                    // below returns that exception's message.
                    var paType = (ProtectedAccountType)Convert.ChangeType(collection["ProtectedAccountType"], typeof(int));
                    var result = false;
                    // SettingsCfg is read with ToString, so a form without this field throws and
                    // the catch reports the message.
                    var setCfg = collection["SettingsCfg"].ToString();

                    if (!string.IsNullOrWhiteSpace(collection["AccountName"]))
                    {
                        // A temporary account is added only when IsTemporary is present and
                        // converts to true; otherwise a permanent account is created.
                        if (collection["IsTemporary"] != null && Convert.ToBoolean(collection["IsTemporary"]))
                        {
                            DateTime startTime = DateTime.MinValue, endTime = DateTime.MinValue;

                            // Dates are parsed with the current UI culture, the same culture the
                            // client used to format them. A date that fails to parse stays
                            // DateTime.MinValue.
                            DateTime.TryParse(collection["StartDate"], Thread.CurrentThread.CurrentUICulture, DateTimeStyles.None, out startTime);
                            DateTime.TryParse(collection["EndDate"], Thread.CurrentThread.CurrentUICulture, DateTimeStyles.None, out endTime);

                            result = _UserLockServer.AddTemporaryProtectedAccount(collection["AccountName"], startTime, endTime, paType, setCfg);
                        }
                        else
                        {
                            result = _UserLockServer.AddProtectedAccount(collection["AccountName"], paType, setCfg);
                        }
                    }

                    // When AccountName is blank, result stays false and the server's last
                    // connection message is returned as the error.
                    if (result)
                    {
                        return Json(new { Result = "" }, JsonRequestBehavior.AllowGet);
                    }
                    else
                    {
                        return Json(new { Result = _UserLockServer.Connection.LastMessage }, JsonRequestBehavior.AllowGet);
                    }
                }
                catch (Exception ex)
                {
                    return Json(new { Result = ex.Message }, JsonRequestBehavior.AllowGet);
                }
            }
            // Non-Ajax posts do nothing and get false.
            return Json(false);
        }

        [HttpPost]
        public ActionResult RemoveAccount(bool refresh = false, int widthBrowser = 0, string option = "")
        {
            if (Request.IsAjaxRequest())
            {
                // option holds identifiers joined by '|': "A|B" deletes A, then B. The result of
                // each delete is not checked.
                string[] accounts = option.Split('|');
                foreach (string b in accounts)
                {
                    _UserLockServer.DeleteProtectedAccount(b);
                }
            }
            // Redirecting with refresh=true makes List reload the server data and drop the cached
            // list, so deleted accounts disappear.
            return RedirectToAction("List", new { refresh = true });
        }

        /// <summary>
        /// option is the identifier of the account to show, and option2 is a page number of the
        /// side list. An empty option2 means the page should open at the page holding that account.
        /// </summary>
        public ActionResult Properties(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
        {
            refresh = IsRefreshBrowser(refresh, widthBrowser, option, option2);

            #region LoadData

            // Same cache key as List, so the side list shares List's cached order.
            string ProtectedAccountsListKey = string.Format("PaList_{0}", ServerName);
            if (refresh)
            {
                UserLockServer.Refresh(ServerDataElement.All);
                System.Web.HttpRuntime.Cache.Remove(ProtectedAccountsListKey);
            }

            ViewBag.Option = option;

            IQueryable<ProtectedAccount> listProtectedAccounts = null;
            IQueryable<ProtectedAccount> listProtectedAccountModel = null;

            int page = 1;

            // Phones show only the detail, so the side list and its paging are skipped and the
            // list item of the model stays null.
            if (_DeviceType != DeviceTypeEnum.Phone)
            {
                #region LoadList

                if (System.Web.HttpRuntime.Cache.Get(ProtectedAccountsListKey) == null)
                {
                    listProtectedAccounts = UserLockServer.ProtectedAccounts.AsQueryable();
                }
                else
                {
                    listProtectedAccounts = System.Web.HttpRuntime.Cache.Get(ProtectedAccountsListKey) as IQueryable<ProtectedAccount>;
                }

                // Ordering by Identifier keeps page positions the same as on the List page.
                listProtectedAccounts = listProtectedAccounts.OrderBy(p => p.Identifier).AsQueryable();

                #region Get Page Number

                int pageSize = 50;
                int page_pos = 0;
                int restant = 0;
                int total = listProtectedAccounts.Count();

                bool dernierePage = false;

                if (option2 == "")
                {
                    System.Web.HttpRuntime.Cache[ProtectedAccountsListKey] = listProtectedAccounts;

                    // Finds where the selected account sits so the side list opens on its page.
                    var protectedAccounts = listProtectedAccounts.Where(m => m.Identifier == option).FirstOrDefault();

                    // index is 1-based: an account at list position 120 gives index 121, and
                    // ceil(121 / 50) = page 3. An identifier that is not found gives IndexOf -1,
                    // so index and page are 0.
                    int index = listProtectedAccounts.ToList().IndexOf(protectedAccounts) + 1;
                    page = (int)Math.Ceiling((double)(index / (double)pageSize));

                    // When the account is on the last page, one page earlier is loaded as well.
                    // With total 130, page 3 is last, page becomes 2, and both pages 2 and 3 are
                    // shown.
                    if (page == (int)Math.Ceiling(listProtectedAccounts.Count() / (double)pageSize))
                    {
                        dernierePage = true;
                        page--;
                    }
                }
                else
                {
                    page = Convert.ToInt32(option2);
                }

                page_pos = (page - 1) * pageSize;

                if (dernierePage)
                {
                    // On the last page two pages are taken. With page 2, page_pos is 50 and
                    // restant is min(80, 100) = 80.
                    restant = Math.Min(total - page_pos, pageSize * 2);
                }
                else
                {
                    restant = Math.Min(total - page_pos, pageSize);
                }

                listProtectedAccountModel = listProtectedAccounts.Skip(page_pos).Take(restant);

                ViewBag.ItemDistinctCount = total;
                ViewBag.CurrentPageNumberTop = page;
                // The bottom page number stays one ahead when two pages were loaded, so later
                // scrolling down continues after the last shown page.
                ViewBag.CurrentPageNumberBottom = dernierePage ? page + 1 : page;
                ViewBag.ActiveRetrieving = restant < pageSize ? false : true;

                #endregion Get Page Number

                ViewBag.ActiveScrollOnDetails = true;

                #endregion LoadList
            }

            #region LoadDetail

            // The detail is looked up afresh from the server list by option, whether or not the
            // side list was loaded.
            ProtectedAccount detailprotectedAccount = UserLockServer.ProtectedAccounts.FindAccount(option);

            // GetInfo runs only for an account that was found.
            detailprotectedAccount?.GetInfo();

            PaAdditionalInfo paInfo = detailprotectedAccount != null ? new PaAdditionalInfo(UserLockServer, detailprotectedAccount) : null;

            TemporarySection temporarySection = null;

            if (detailprotectedAccount != null)
            {
                // A temporary section is shown for temporary accounts and for accounts linked to
                // another one. For a non-temporary account this condition means PaLink is set, and
                // the Permanent case below relies on that.
                if (paInfo.PaRef.IsTemporary || paInfo.PaLink != null)
                {
                    temporarySection = new TemporarySection();

                    #region TemporarySection

                    temporarySection.AccountType = paInfo.Type;
                    // The lower-cased type name is used as the CSS class that colours the section.
                    temporarySection.AccountTypeClassColor = paInfo.Type.ToString().ToLower();

                    temporarySection.ButtonVisible = paInfo.PaLink != null;
                    // The button leads to the linked account: a temporary account offers its
                    // permanent one, and a permanent account offers its temporary one.
                    temporarySection.ButtonText = paInfo.PaRef.IsTemporary ? Resources.ViewPermanentAccount : Resources.ViewTemporaryAccount;
                    temporarySection.IsTemporary = paInfo.PaRef.IsTemporary;
                    temporarySection.AccountLink = paInfo.PaLink != null ? paInfo.PaLink.Identifier : "";

                    switch (paInfo.Type)
                    {
                        case PaAdditionalInfo.AccountType.Permanent:

                            // For a permanent account, the linked temporary account's type picks
                            // the message: a future temporary gives the "future" text, and any
                            // other type is shown as expired.
                            PaAdditionalInfo paInfoLinked = new PaAdditionalInfo(UserLockServer, paInfo.PaLink);
                            temporarySection.AccountType = paInfoLinked.Type == PaAdditionalInfo.AccountType.FutureTempo ? PaAdditionalInfo.AccountType.FutureTempo : PaAdditionalInfo.AccountType.ExpiredTempo;

                            temporarySection.Title = paInfoLinked.Type == PaAdditionalInfo.AccountType.FutureTempo ? Resources.PermanentWithFuture : Resources.ExpiredTempo;
                            temporarySection.AccountTypeClassColor = temporarySection.AccountType.ToString().ToLower();
                            temporarySection.Description = paInfoLinked.Type == PaAdditionalInfo.AccountType.FutureTempo ? string.Format(Resources.PermanentWithFuture_Message, paInfo.StartDate) : Resources.PermanentWithExpire_Message;
                            break;

                        case PaAdditionalInfo.AccountType.InactivePermanent:
                            temporarySection.Title = Resources.InactivePermanent;
                            temporarySection.Description = string.Format(Resources.InactivePermanent_Message, paInfo.EndDate);
                            break;

                        case PaAdditionalInfo.AccountType.LockPermanent:
                            temporarySection.Title = "Lock";
                            temporarySection.Description = "Lock";
                            break;

                        case PaAdditionalInfo.AccountType.ActiveTempo:
                            temporarySection.Title = Resources.ActiveTempo;
                            // With a linked account the message names it in upper case together
                            // with the end date; otherwise only the end date is given.
                            temporarySection.Description = paInfo.PaLink != null ? string.Format(Resources.ActiveTempo_Message1, paInfo.PaLink.AccountName.ToUpper(), paInfo.EndDate) : string.Format(Resources.ActiveTempo_Message2, paInfo.EndDate);
                            break;

                        case PaAdditionalInfo.AccountType.FutureTempo:
                            temporarySection.Title = Resources.FutureTempo;
                            temporarySection.Description = paInfo.PaLink != null ? string.Format(Resources.FutureTempo_Message1, paInfo.PaLink.AccountName.ToUpper(), paInfo.StartDate) : string.Format(Resources.FutureTempo_Message2, paInfo.StartDate);
                            break;
                        case PaAdditionalInfo.AccountType.ExpiredTempo:
                            temporarySection.Title = Resources.ExpiredTempo;
                            temporarySection.Description = paInfo.PaLink != null ? string.Format(Resources.ExpiredTempo_Message1, paInfo.PaLink.AccountName.ToUpper()) : Resources.ExpiredTempo_Message2;
                            break;
                    }

                    #endregion
                }
            }

            if (detailprotectedAccount != null)
            {
                // Each restriction collection is copied into its edit list, so the grid-item
                // actions work on these copies until ApplyProperties writes them back.
                _CustomSessionLimitsList.SetProtectedItemModelList(detailprotectedAccount.CustomSessionLimits.ToList<ProtectedItem>());
                _ComputerList.SetProtectedItemModelList(detailprotectedAccount.Computers.ToList<ProtectedItem>());
                _OuRestrictionsList.SetProtectedItemModelList(detailprotectedAccount.OuRestrictions.ToList<ProtectedItem>());
                _IpRangesList.SetProtectedItemModelList(detailprotectedAccount.IpRanges.ToList<ProtectedItem>());
                // Time frames and time quotas pass their item type so their lists build
                // TimeFrameItem and TimeQuotaItem rows. ApplyProperties casts the rows to these
                // types.
                _TimeFramesList.SetProtectedItemModelList(detailprotectedAccount.TimeFrames.ToList<ProtectedItem>(), typeof(TimeFrames));
                _TimeQuotasList.SetProtectedItemModelList(detailprotectedAccount.TimeQuotas.ToList<ProtectedItem>(), typeof(TimeQuotas));
            }

            #endregion LoadDetail

            #endregion LoadData

            #region Return

            // The view model is the side list (null on phones), the detail account (null when not
            // found) and the temporary section (null when none applies).
            var mdl = new Tuple<IQueryable<ProtectedAccount>, ProtectedAccount, TemporarySection>(listProtectedAccountModel, detailprotectedAccount, temporarySection);

            return View(mdl);

            #endregion Return
        }

        /// <summary>
        /// Saves the Properties form. Form keys named like account properties are set by
        /// reflection, list keys make the edited lists replace the account's lists, and BlockState
        /// blocks or unblocks the user. The JSON holds a result text, the new identifier of a
        /// re-created temporary account, and any error.
        /// </summary>
        [HttpPost]
        public ActionResult ApplyProperties(FormCollection collection)
        {
            if (Request.IsAjaxRequest())
            {
                string noMessage = "Success apply";
                string errorMessage = "";

                // The Identifier field may carry extra comma-separated text, and GetAccountName
                // keeps the part before the first comma.
                ProtectedAccount selectProtectedAccount = UserLockServer.ProtectedAccounts.FindAccount(GetAccountName(collection["Identifier"]));

                #region if TemporaryProtectedAccount

                // The exact type is compared, so only ProtectedAccountTemporary itself takes the
                // date-change path, not types derived from it.
                if (selectProtectedAccount.GetType() == typeof(ProtectedAccountTemporary))
                {
                    var selectTemporaryProtectedAccount = (ProtectedAccountTemporary)selectProtectedAccount;

                    selectTemporaryProtectedAccount.GetInfo();

                    DateTime startDate = DateTime.MinValue, endDate = DateTime.MinValue;
                    DateTime.TryParse(collection["StartDate"], Thread.CurrentThread.CurrentUICulture, DateTimeStyles.None, out startDate);
                    DateTime.TryParse(collection["EndDate"], Thread.CurrentThread.CurrentUICulture, DateTimeStyles.None, out endDate);

                    // Changed dates are applied by deleting the temporary account and adding it
                    // again with the new dates. The delete uses the old dates that GetInfo loaded.
                    if ((selectTemporaryProtectedAccount.StartDate != startDate || selectTemporaryProtectedAccount.EndDate != endDate))
                    {
                        UserLockServer userLockServer = selectTemporaryProtectedAccount.UserLockServer;

                        userLockServer.DeleteTemporaryProtectedAccount(selectTemporaryProtectedAccount.AccountName, selectTemporaryProtectedAccount.StartDate, selectTemporaryProtectedAccount.EndDate);

                        bool blnOk = userLockServer.AddTemporaryProtectedAccount(selectTemporaryProtectedAccount.AccountName, startDate, endDate, selectTemporaryProtectedAccount.Type);

                        if (blnOk)
                        {
                            // After the new account is created, every writable property of the old
                            // one is copied onto it by reflection, so settings survive the change
                            // of dates. SetInfo then saves the copied settings.
                            ProtectedAccount createdProtectedAccountTemporary = userLockServer.GetTemporaryProtectedAccount(selectTemporaryProtectedAccount.AccountName, startDate, endDate);

                            foreach (var item in selectTemporaryProtectedAccount.GetType().GetProperties())
                            {
                                if (item.CanWrite)
                                {
                                    var proInfo = createdProtectedAccountTemporary.GetType().GetProperty(item.Name);
                                    proInfo.SetValue(createdProtectedAccountTemporary, item.GetValue(selectTemporaryProtectedAccount, null), null);
                                }
                            }

                            createdProtectedAccountTemporary.SetInfo();

                            // Later steps work on the new account, so the general settings below
                            // are written to it.
                            selectProtectedAccount = createdProtectedAccountTemporary;
                        }
                        else
                        {
                            errorMessage = userLockServer.Connection.LastMessage;
                            noMessage = "Error apply";

                            // If adding with the new dates fails, the account is added again with
                            // its old dates and the old object is kept. The error message is
                            // reported, and the result of this re-add is not checked.
                            blnOk = userLockServer.AddTemporaryProtectedAccount(selectTemporaryProtectedAccount.AccountName, selectTemporaryProtectedAccount.StartDate, selectTemporaryProtectedAccount.EndDate, selectTemporaryProtectedAccount.Type);

                            selectProtectedAccount = selectTemporaryProtectedAccount;
                        }
                    }

                }

                #endregion

                #region Generals Settings

                // GetInfo runs again before applying the form, so unchanged properties keep their
                // server values.
                selectProtectedAccount.GetInfo();

                foreach (var prokey in collection.AllKeys)
                {
                    if (!string.IsNullOrWhiteSpace(prokey))
                    {
                        var currentProperty = selectProtectedAccount.GetType().GetProperty(prokey);

                        if (currentProperty != null)
                        {
                            // Fields whose value is literally "value" are skipped, as are
                            // Identifier, StartDate and EndDate, because the dates were handled
                            // above.
                            if (currentProperty != null && collection[prokey] != "value" && prokey != "Identifier" && prokey != "StartDate" && prokey != "EndDate")
                            {
                                if (currentProperty.PropertyType == typeof(int))
                                {
                                    // An int field holding two comma parts comes from a checkbox
                                    // plus its input: "on,5" sets 5, and "-1,5" sets -1 (see
                                    // GetInt). Any other int field falls through to the general
                                    // conversion below.
                                    if (collection[prokey].Split(',').Count() == 2)
                                    {
                                        currentProperty.SetValue(selectProtectedAccount, GetInt(collection[prokey]), null);
                                        continue;
                                    }
                                }

                                if (currentProperty.PropertyType == typeof(bool))
                                {
                                    currentProperty.SetValue(selectProtectedAccount, ParseCheckbox(collection[prokey]), null);
                                }
                                else if (currentProperty.PropertyType == typeof(Notifications))
                                {
                                    currentProperty.SetValue(selectProtectedAccount, GetNotifications(collection[prokey]), null);
                                }
                                else if (currentProperty.PropertyType.BaseType == typeof(Enum))
                                {
                                    // Enum properties get the submitted number converted to int,
                                    // so the form must post numeric enum values.
                                    currentProperty.SetValue(selectProtectedAccount, Convert.ChangeType(collection[prokey], typeof(int)), null);
                                }
                                else
                                {
                                    // Any other property is converted with Convert.ChangeType to
                                    // its own type. Text that does not convert throws, and this
                                    // method has no catch.
                                    currentProperty.SetValue(selectProtectedAccount, Convert.ChangeType(collection[prokey], currentProperty.PropertyType), null);
                                }
                            }
                        }
                    }
                }

                // Each list is written back only when its key was posted, so a form without that
                // tab leaves the account's list untouched. The list is cleared first, so rows
                // deleted in the grid are removed.
                if (collection.AllKeys.Contains("CustomSessionLimitsList"))
                {
                    selectProtectedAccount.CustomSessionLimits.Clear();

                    foreach (ProtectedItemModel item in _CustomSessionLimitsList.CurrentProtectedItemModelList)
                    {
                        // Rows are encoded as "name:sessionTypes", with the flags as an integer: a
                        // row named PC01 with SessionTypes 3 becomes "PC01:3".
                        selectProtectedAccount.CustomSessionLimits.Add(new CustomSessionLimit(string.Format("{0}:{1}", item.Name, (int)item.SessionTypes)));
                    }
                }

                // One RestrictionsList key replaces computers, IP ranges and OU restrictions
                // together.
                if (collection.AllKeys.Contains("RestrictionsList"))
                {
                    #region ComputerList

                    selectProtectedAccount.Computers.Clear();
                    foreach (ProtectedItemModel item in _ComputerList.CurrentProtectedItemModelList)
                    {
                        selectProtectedAccount.Computers.Add(new Workstation(string.Format("{0}:{1}", item.Name, (int)item.SessionTypes)));
                    }

                    #endregion

                    #region Ip Ranges

                    selectProtectedAccount.IpRanges.Clear();
                    foreach (ProtectedItemModel item in _IpRangesList.CurrentProtectedItemModelList)
                    {
                        selectProtectedAccount.IpRanges.Add(new IpRange(string.Format("{0}:{1}", item.Name, (int)item.SessionTypes)));
                    }

                    #endregion

                    #region OU Restrictions

                    selectProtectedAccount.OuRestrictions.Clear();
                    foreach (ProtectedItemModel item in _OuRestrictionsList.CurrentProtectedItemModelList)
                    {
                        selectProtectedAccount.OuRestrictions.Add(new OuRestriction(string.Format("{0}:{1}", item.Name, (int)item.SessionTypes)));
                    }

                    #endregion
                }

                if (collection.AllKeys.Contains("TimeFramesList"))
                {
                    selectProtectedAccount.TimeFrames.Clear();
                    foreach (TimeFrameItem item in _TimeFramesList.CurrentProtectedItemModelList)
                    {
                        // A time frame is encoded as "from:to:days:types". Minutes 480 to 1020 on
                        // day flags 31 with types 3 gives "480:1020:31:3".
                        selectProtectedAccount.TimeFrames.Add(new TimeFrame(string.Format("{0}:{1}:{2}:{3}", item.MinutesFrom, item.MinutesTo, (int)item.DaysOfWeek, (int)item.SessionTypes)));
                    }
                }

                if (collection.AllKeys.Contains("TimeQuotasList"))
                {
                    selectProtectedAccount.TimeQuotas.Clear();

                    // Quotas are always cleared when posted, but added back only when
                    // EnabledTimeQuotas is "1", so turning the feature off removes every quota.
                    if (collection["EnabledTimeQuotas"] == "1")
                    {
                        foreach (TimeQuotaItem item in _TimeQuotasList.CurrentProtectedItemModelList)
                        {
                            selectProtectedAccount.TimeQuotas.Add(new TimeQuota(string.Format("{0}:{1}:{2}", (int)item.Periodicity, item.Minutes, (int)item.SessionTypes)));
                        }
                    }
                }

                // All property and list changes above take effect on the server only through this
                // one SetInfo.
                selectProtectedAccount.SetInfo();

                #endregion

                #region BlockUser

                // Blocking needs all four fields. BlockState is compared without regard to case,
                // and any value other than "block" or "unblock" does nothing.
                if (collection.AllKeys.Contains("BlockState") &&
                    !string.IsNullOrWhiteSpace(collection["BlockState"]) &&
                    collection.AllKeys.Contains("PermanentPAToCreate") &&
                    collection.AllKeys.Contains("CloseAllSessions"))
                {
                    if (string.Compare(collection["BlockState"], "block", true) == 0)
                    {
                        UserLockServer.BlockAUser(
                            selectProtectedAccount.Name,
                            ParseCheckbox(collection["PermanentPAToCreate"]),
                            collection["LockedByUserlockMsg"],
                            ParseCheckbox(collection["CloseAllSessions"])
                        );
                    }
                    else if (string.Compare(collection["BlockState"], "unblock", true) == 0)
                    {
                        UserLockServer.UnblockAUser(selectProtectedAccount.Name);
                    }
                }

                #endregion

                // The identifier is returned only for a temporary account saved without error, so
                // the page can reselect it after its dates changed.
                return Json(new { Result = noMessage, Identifier = selectProtectedAccount.GetType() == typeof(ProtectedAccountTemporary) && string.IsNullOrWhiteSpace(errorMessage) ? selectProtectedAccount.Identifier : "", ErrorMessage = errorMessage }, JsonRequestBehavior.AllowGet);
            }

            return Json(false);
        }

        [ValidateInput(false)]
        public ActionResult GridViewProtectedItemPartial(string AccountName, string SessionName)
        {
            // GetList picks the edit list named by SessionName and sets ViewBag.SessionName for
            // the partial.
            return PartialView("Properties/GridViewProtectedItemPartial", GetList(SessionName));
        }

        [ValidateInput(true)]
        [HttpPost]
        public ActionResult GridViewProtectedItemPartialAdd([ModelBinder(typeof(DevExpressEditorsBinder))] ProtectedItemModel item, string SessionName)
        {
            // A row needs a valid model and at least one session type. An invalid row is sent back
            // in ViewData for the edit form, and the list stays unchanged.
            if (ModelState.IsValid && item.SessionTypes != SessionType.None)
            {
                switch (SessionName)
                {
                    case "ComputerList":
                        _ComputerList.AddProtectedItem(item);
                        break;

                    case "OuRestrictionsList":
                        _OuRestrictionsList.AddProtectedItem(item);
                        break;

                    case "IpRangesList":
                        bool ipFrom = false;
                        bool ipTo = false;
                        // IP ranges must be "from-to" IPv4 pairs. The flags mark which half
                        // failed, so the form can highlight that field.
                        if (IsValidIp(item.Name, out ipFrom, out ipTo))
                        {
                            _IpRangesList.AddProtectedItem(item);
                        }
                        else
                        {
                            ViewData["EditError"] = Resources.PleaseCompleteRequiredFields;
                            ViewData["ProtectedItemModel"] = item;
                            ViewData["IpFromError"] = !ipFrom;
                            ViewData["IpToError"] = !ipTo;
                        }
                        break;

                    case "CustomSessionLimitsList":
                        _CustomSessionLimitsList.AddProtectedItem(item);
                        break;
                }
            }
            else
            {
                ViewData["EditError"] = Resources.PleaseCompleteRequiredFields;
                ViewData["ProtectedItemModel"] = item;

                if (SessionName == "IpRangesList")
                {
                    bool ipFrom = false;
                    bool ipTo = false;
                    // The IP halves are checked here only to set the error flags, because the row
                    // is already rejected.
                    IsValidIp(item.Name, out ipFrom, out ipTo);
                    ViewData["IpFromError"] = !ipFrom;
                    ViewData["IpToError"] = !ipTo;
                }
            }

            return PartialView("Properties/GridViewProtectedItemPartial", GetList(SessionName));
        }

        [HttpPost, ValidateInput(false)]
        public ActionResult GridViewProtectedItemPartialUpdate([ModelBinder(typeof(DevExpressEditorsBinder))] ProtectedItemModel item, string SessionName)
        {
            if (ModelState.IsValid && item.SessionTypes != SessionType.None)
            {
                switch (SessionName)
                {
                    case "ComputerList":
                        _ComputerList.UpdateProtectedItem(item);
                        break;

                    case "OuRestrictionsList":
                        _OuRestrictionsList.UpdateProtectedItem(item);
                        break;

                    case "IpRangesList":
                        bool ipFrom = false;
                        bool ipTo = false;
                        if (IsValidIp(item.Name, out ipFrom, out ipTo))
                        {
                            _IpRangesList.UpdateProtectedItem(item);
                        }
                        else
                        {
                            ViewData["EditError"] = Resources.PleaseCompleteRequiredFields;
                            ViewData["ProtectedItemModel"] = item;
                            ViewData["IpFromError"] = !ipFrom;
                            ViewData["IpToError"] = !ipTo;
                        }
                        break;

                    case "CustomSessionLimitsList":
                        _CustomSessionLimitsList.UpdateProtectedItem(item);
                        break;
                }
            }
            else
            {
                ViewData["EditError"] = Resources.PleaseCompleteRequiredFields;
                ViewData["ProtectedItemModel"] = item;
            }

            return PartialView("Properties/GridViewProtectedItemPartial", GetList(SessionName));
        }

        private bool IsValidIp(string ip, out bool bFrom, out bool bTo)
        {
            bFrom = false;
            bTo = false;
            if (string.IsNullOrWhiteSpace(ip) || !ip.Contains('-')) return false;

            bFrom = CheckIP(ip.Split('-')[0]);
            bTo = CheckIP(ip.Split('-')[1]);

            if (bFrom)
                if (bTo)
                    return true;

            return false;
        }

        private bool CheckIP(string ip)
        {
            if (string.IsNullOrWhiteSpace(ip) || !ip.Contains('.')) return false;

            string[] splitIp = ip.Split('.');

            if (splitIp.Length != 4) return false; //pas des IPv4

            for (int i = 0; i < 4; i++)
            {
                int o = -1;
                if (int.TryParse(splitIp[i], out o))
                {
                    if (o < 0 || o >= 256)
                        return false;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        [HttpPost, ValidateInput(false)]
        public ActionResult GridViewProtectedItemPartialDelete([ModelBinder(typeof(DevExpressEditorsBinder))] ProtectedItemModel item, string SessionName)
        {
            try
            {
                // Unknown session names match no case, so nothing is deleted. Errors from a list
                // delete become the edit error shown in the grid.
                switch (SessionName)
                {
                    case "ComputerList":
                        _ComputerList.DeleteProtectedItem(item);
                        break;

                    case "OuRestrictionsList":
                        _OuRestrictionsList.DeleteProtectedItem(item);
                        break;

                    case "IpRangesList":
                        _IpRangesList.DeleteProtectedItem(item);
                        break;

                    case "CustomSessionLimitsList":
                        _CustomSessionLimitsList.DeleteProtectedItem(item);
                        break;
                }
            }
            catch (Exception e)
            {
                ViewData["EditError"] = e.Message;
            }

            return PartialView("Properties/GridViewProtectedItemPartial", GetList(SessionName));
        }

        [ValidateInput(false)]
        public ActionResult GridViewTimeFramePartial(string AccountName, string SessionName)
        {
            return PartialView("Properties/GridViewTimeFramePartial", GetList(SessionName));
        }

        [ValidateInput(false), HttpPost]
        public ActionResult GridViewTimeFramePartialAdd([ModelBinder(typeof(DevExpressEditorsBinder))] TimeFrameItem item, string SessionName)
        {
            if (ModelState.IsValid && item.SessionTypes != SessionType.None)
            {
                // A frame must end after it starts, but an end of 0 is accepted with any start:
                // 480 to 1020 and 1020 to 0 pass, and 1020 to 480 is rejected.
                if (item.MinutesFrom < item.MinutesTo || (item.MinutesFrom >= item.MinutesTo && item.MinutesTo == 0))
                {
                    _TimeFramesList.AddProtectedItem(item);
                }
                else
                {
                    ViewData["EditError"] = Resources.StartDateLaterThanError;
                    ViewData["ProtectedItemModel"] = item;
                    ViewData["MinutesError"] = true;
                }
            }
            else
            {
                ViewData["EditError"] = Resources.PleaseCompleteRequiredFields;
                ViewData["ProtectedItemModel"] = item;
                // The minutes flag marks the time fields when the frame's start is not before its
                // end.
                ViewData["MinutesError"] = !(item.MinutesFrom < item.MinutesTo);
            }

            return PartialView("Properties/GridViewTimeFramePartial", GetList(SessionName));
        }

        [HttpPost, ValidateInput(false)]
        public ActionResult GridViewTimeFramePartialUpdate([ModelBinder(typeof(DevExpressEditorsBinder))] TimeFrameItem item, string SessionName)
        {
            if (ModelState.IsValid && item.SessionTypes != SessionType.None)
            {
                if (item.MinutesFrom < item.MinutesTo || (item.MinutesFrom >= item.MinutesTo && item.MinutesTo == 0))
                {
                    _TimeFramesList.UpdateProtectedItem(item);
                }
                else
                {
                    // This branch gives the required-fields message, while the same case in Add
                    // gives the start-later-than-end message.
                    ViewData["EditError"] = Resources.PleaseCompleteRequiredFields;
                    ViewData["ProtectedItemModel"] = item;
                    ViewData["MinutesError"] = true;
                }
            }
            else
            {
                ViewData["EditError"] = Resources.PleaseCompleteRequiredFields;
                ViewData["ProtectedItemModel"] = item;
                ViewData["MinutesError"] = !(item.MinutesFrom < item.MinutesTo);
            }

            return PartialView("Properties/GridViewTimeFramePartial", GetList(SessionName));
        }

        [HttpPost, ValidateInput(false)]
        public ActionResult GridViewTimeFramePartialDelete([ModelBinder(typeof(DevExpressEditorsBinder))] TimeFrameItem item, string SessionName)
        {
            try
            {
                _TimeFramesList.DeleteProtectedItem(item);
            }
            catch (Exception e)
            {
                ViewData["EditError"] = e.Message;
            }

            return PartialView("Properties/GridViewTimeFramePartial", GetList(SessionName));
        }

        [ValidateInput(false)]
        public ActionResult GridViewTimeQuotaPartial(string AccountName, string SessionName)
        {
            return PartialView("Properties/GridViewTimeQuotaPartial", GetList(SessionName));
        }

        [ValidateInput(false), HttpPost]
        public ActionResult GridViewTimeQuotaPartialAdd([ModelBinder(typeof(DevExpressEditorsBinder))] TimeQuotaItem item, string SessionName)
        {
            // Quotas are checked only for a valid model and a session type. Their minutes and
            // periodicity are not range-checked here.
            if (ModelState.IsValid && item.SessionTypes != SessionType.None)
            {
                _TimeQuotasList.AddProtectedItem(item);
            }
            else
            {
                ViewData["EditError"] = Resources.PleaseCompleteRequiredFields;
                ViewData["ProtectedItemModel"] = item;
            }

            return PartialView("Properties/GridViewTimeQuotaPartial", GetList(SessionName));
        }

        [HttpPost, ValidateInput(false)]
        public ActionResult GridViewTimeQuotaPartialUpdate([ModelBinder(typeof(DevExpressEditorsBinder))] TimeQuotaItem item, string SessionName)
        {
            if (ModelState.IsValid && item.SessionTypes != SessionType.None)
            {
                _TimeQuotasList.UpdateProtectedItem(item);
            }
            else
            {
                ViewData["EditError"] = Resources.PleaseCompleteRequiredFields;
                ViewData["ProtectedItemModel"] = item;
            }

            return PartialView("Properties/GridViewTimeQuotaPartial", GetList(SessionName));
        }

        [HttpPost, ValidateInput(false)]
        public ActionResult GridViewTimeQuotaPartialDelete([ModelBinder(typeof(DevExpressEditorsBinder))] TimeQuotaItem item, string SessionName)
        {
            try
            {
                _TimeQuotasList.DeleteProtectedItem(item);
            }
            catch (Exception e)
            {
                ViewData["EditError"] = e.Message;
            }

            return PartialView("Properties/GridViewTimeQuotaPartial", GetList(SessionName));
        }

        /// <summary>
        /// Maps a SessionName to its edit list. An unknown name returns null, and the partial is
        /// then given no rows.
        /// </summary>
        private IList GetList(string SessionName)
        {
            ViewBag.SessionName = SessionName;

            switch (SessionName)
            {
                case "ComputerList":
                    return _ComputerList.CurrentProtectedItemModelList;

                case "OuRestrictionsList":
                    return _OuRestrictionsList.CurrentProtectedItemModelList;

                case "IpRangesList":
                    return _IpRangesList.CurrentProtectedItemModelList;

                case "CustomSessionLimitsList":
                    return _CustomSessionLimitsList.CurrentProtectedItemModelList;

                case "TimeFramesList":
                    return _TimeFramesList.CurrentProtectedItemModelList;

                case "TimeQuotasList":
                    return _TimeQuotasList.CurrentProtectedItemModelList;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Expects "prefix,number". "on,15" (a checked checkbox) gives 15, "-1,15" or "-2,15" gives
        /// the prefix itself, and any other prefix also gives the second part. A value with no
        /// comma throws on splitValue[1].
        /// </summary>
        private int GetInt(string value)
        {
            string[] splitValue = value.Split(',');
            switch (splitValue[0])
            {
                case "on":
                    //Checkboxchecked
                    return Convert.ToInt32(splitValue[1]);

                case "-1":
                case "-2":
                    //dropdown -1 pâr défault
                    //Derived value -2 
                    return Convert.ToInt32(splitValue[0]);
            }

            return Convert.ToInt32(splitValue[1]);
        }

        /// <summary>
        /// Turns comma-separated EventSessionChange names into a Notifications set of their numeric
        /// values. Entries that do not parse are skipped, and empty input gives an empty set.
        /// </summary>
        private Notifications GetNotifications(string events)
        {
            Notifications notifications = new Notifications();
            foreach (var item in events.Split(','))
            {
                EventSessionChange enum_result;
                // Enum.TryParse also accepts numeric text, so a posted "2" adds the value 2 even
                // if no name maps to it.
                if (Enum.TryParse(item, out enum_result))
                {
                    notifications.Add((uint)enum_result);
                }
            }
            return notifications;
        }

        /// <summary>
        /// "ACC1,x" gives "ACC1", and text without a comma is returned unchanged. A null value
        /// throws on Contains.
        /// </summary>
        private string GetAccountName(string accountName)
        {
            if (accountName.Contains(','))
                return accountName.Split(',')[0];

            return accountName;
        }

        public ActionResult DropDownConcurrentSessions(string Label, string PropertyName, int PropertyValue, bool Disabled)
        {
            // The value is passed as text because DropDownProperty takes a string value.
            return PartialView("Properties/DropDownConcurrentSessions", new DropDownProperty(Label, PropertyName, PropertyValue.ToString(), Disabled));
        }

        public ActionResult TreeViewOuBrowsePartial(string inputName)
        {
            ViewData["inputName"] = inputName;
            return PartialView("TreeViewOuBrowsePartial");
        }

        /// <summary>
        /// Tells the page, before blocking, whether the account name has no permanent protected
        /// account, and if so whether an active temporary one exists. log reports the server's
        /// setting for logging off sessions that exceed limits.
        /// </summary>
        [HttpPost]
        public ActionResult GetInfoBeforeBlockingUser(bool refresh = false, int widthBrowser = 0, string option = "")
        {
            bool noPermanentProtectedAccountWithThatAccountName = false;
            bool existingActiveTemporaryProtectedAccount = false;
            // These defaults are returned unchanged for non-Ajax calls or an empty name.
            bool log = true;

            if (Request.IsAjaxRequest() && !string.IsNullOrEmpty(option))
            {
                log = UserLockServer.Properties.LogoffExceedingSessions;

                var list = _UserLockServer.ProtectedAccounts.FindAll(p => p.Name == option && !p.IsTemporary);

                // A null or empty result from FindAll both count as no permanent account.
                noPermanentProtectedAccountWithThatAccountName = list == null || list.Count == 0;

                if (noPermanentProtectedAccountWithThatAccountName)
                {
                    // The temporary check runs only when no permanent account exists; otherwise it
                    // stays false.
                    existingActiveTemporaryProtectedAccount = _UserLockServer.ExistingActiveTemporaryProtectedAccount(option);
                }
            }

            return Json(new { noPermanentProtectedAccountWithThatAccountName = noPermanentProtectedAccountWithThatAccountName, existingActiveTemporaryProtectedAccount = existingActiveTemporaryProtectedAccount, log = log }, JsonRequestBehavior.AllowGet);
        }

        #endregion Function
    }
}
