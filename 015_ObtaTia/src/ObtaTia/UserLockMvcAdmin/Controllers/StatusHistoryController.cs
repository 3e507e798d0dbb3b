/*
 * Builds the status-change history grid for reported users. StatusHistory and
 * LoadGridViewStatusHistory both turn the query options into a filter dictionary through
 * SetFilters. LoadGridViewStatusHistory then fills a UserStatusHistoryConfig from that dictionary,
 * runs the query it produces over ODBC, maps each row to a grid item with translated statuses and
 * trigger reasons, and hands the rows to GetGridViewModel under the key "GridViewStatusHistory".
 * The other actions read the grid state posted as "dxGridView", apply paging, sorting, grouping or
 * filtering to it, and re-render the same partial through GridViewModelCustomActionCore with that
 * key.
 */
namespace ObtaTia.UserLockMvcAdmin.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web.Mvc;

    using DevExpress.Web.Mvc;

    using ObtaTia.DocumentLibrary;
    using ObtaTia.UserLockLibrary;
    using ObtaTia.UserLockLibrary.DatabaseHelper;
    using ObtaTia.UserLockLibrary.DocumentConfigurations;

    /// <summary>
    /// Represents the status history controller.
    /// </summary>
    public class StatusHistoryController : BaseController
    {
        /// <summary>
        /// The status history.
        /// </summary>
        /// <param name="refresh">
        /// The refresh flag
        /// </param>
        /// <param name="widthBrowser">
        /// The width of the browser
        /// </param>
        /// <param name="option">
        /// The date option
        /// </param>
        /// <param name="option2">
        /// The user option
        /// </param>
        /// <returns>
        /// The page.
        /// </returns>
        public ActionResult StatusHistory(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
        {
            ViewBag.Option = option;
            ViewBag.Option2 = option2;

            // The filter dictionary is the page model, so with an empty option the page starts
            // from the defaults in SetFilters: no user, the last 30 days and every status checked.
            Dictionary<string, object> optionList = this.SetFilters(option, option2);

            return this.View(optionList);
        }

        /// <summary>
        /// The load grid view status history.
        /// </summary>
        /// <param name="refresh">The refresh.</param>
        /// <param name="widthBrowser">The width browser.</param>
        /// <param name="option">The option.</param>
        /// <param name="option2">The option2.</param>
        /// <returns>
        /// The action result
        /// </returns>
        public ActionResult LoadGridViewStatusHistory(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
        {
            ViewBag.Option = option;

            Dictionary<string, object> optionList = this.SetFilters(option, option2);

            // The variable has the base configuration type, so the casts below are needed to reach
            // the UserName and CurrentStatus filters.
            DocumentConfigurations.DocumentConfigurations.EventReportConfiguration reportConfiguration = new UserStatusHistoryConfig(UserLockServer.GetConnectionString());

            if (_TypeServer == ServerMode.StandaloneTS && optionList["User"].ToString().Contains("\\"))
            {
                optionList["User"] = optionList["User"].ToString().Remove(0, optionList["User"].ToString().IndexOf("\\") + 1);
            }

            ((UserStatusHistoryConfig)reportConfiguration).UserName.Value = optionList["User"].ToString();
            ((UserStatusHistoryConfig)reportConfiguration).UserName.Enabled = !string.IsNullOrWhiteSpace(optionList["User"].ToString());


            // Each UserStatus member is looked up in the dictionary by its name, so the keys in
            // SetFilters must match the enum names. Values are bools from the defaults or strings
            // from the parsed option, and Convert.ToBoolean accepts "True" or "false" in any case.
            // If members with values 1 and 3 are checked, the filter value becomes "1,3". When
            // none is checked, the filter is disabled.
            List<int> statusList = new List<int>();

            foreach (var userStatus in Enum.GetValues(typeof(UserStatus)))
            {
                if (Convert.ToBoolean(optionList[userStatus.ToString()]))
                    statusList.Add(Convert.ToInt32(userStatus));
            }

            ((UserStatusHistoryConfig)reportConfiguration).CurrentStatus.Value = string.Join(",", statusList);
            ((UserStatusHistoryConfig)reportConfiguration).CurrentStatus.Enabled = statusList.Count > 0;

            // Both ends take the absolute DateTime values from the filters. By default that is day
            // D-29 at 00:00:00 through day D at 23:59:59.
            reportConfiguration.BeginMode = DocumentConfigurations.DocumentConfigurations.BeginTimeMode.RelativeDate;
            reportConfiguration.DateTimeBegin = (DateTime)optionList["DateTimeFrom"];

            reportConfiguration.EndMode = DocumentConfigurations.DocumentConfigurations.EndTimeMode.RelativeDate;
            reportConfiguration.DateTimeEnd = (DateTime)optionList["DateTimeTo"];

            reportConfiguration.SortOrder = 1;

            // The query text is read only after every filter and bound is set, so it reflects all
            // of them.
            var queryFromString = reportConfiguration.Query;

            QueryUserLock queryfromUserLock = new QueryUserLock(UserLockServer.GetConnectionString(),"System.Data.Odbc", queryFromString);
            var queryResult = queryfromUserLock.Tables["QueryResult"].AsEnumerable().AsQueryable();

            // Columns are taken by position: 0 to 3 are the time and user fields, 4 is the current
            // status, 6 the previous status, and 8 and 10 the current and old trigger flags. The
            // status casts need the boxed value to be of the enum's underlying type. The reason
            // fragments are joined with no separator, since each one is already a full HTML
            // paragraph.
            var result = queryResult.Select(row => new
                                                       {
                                                           EventTime = row[0],
                                                           UserAccount = row[1],
                                                           UserFullName = row[2],
                                                           UserDomain = row[3],
                                                           Status = row[4],
                                                           CurrentStatus = EnumTranlater.Translate((UserStatus)row[4]),
                                                           PreviousStatus = EnumTranlater.Translate((UserStatus)row[6]),
                                                           Reasons = string.Join("", TranslateTriggers(Convert.ToUInt32(row[8]), Convert.ToUInt32(row[10])))
                                                       });

            GridViewModel gridViewModel = GetGridViewModel("GridViewStatusHistory", result, false);

            // Ajax calls get the grid partial. Any other request gets the default view with no
            // model.
            if (Request.IsAjaxRequest())
                return this.PartialView("GridViewStatusHistoryPartial", gridViewModel);
            return View();
        }
        /// <summary>
        /// Splits the difference between the current and old trigger flags into flags that appeared
        /// and flags that disappeared. Each translated reason becomes one HTML paragraph with an
        /// icon class of s-added or s-removed, and added reasons come first. When both flag sets
        /// are zero, the result is an empty array.
        /// </summary>
        private string[] TranslateTriggers(uint currentriggers, uint oldTriggers)
        {
            uint fadeInFlags, fadeOutFlags;
            ReportedUserBase.DifferencesBetweenStatusTriggers(currentriggers, oldTriggers, out fadeInFlags,
                                                              out fadeOutFlags);

            List<string> triggers = new List<string>();

            if (fadeInFlags > 0)
            {
                string[] reasons = EnumTranlater.Translate(fadeInFlags);

                for (int i = 0; i < reasons.Length; i++)
                {
                    // Placeholder {0} is the reason text and {1} is the icon class suffix.
                    triggers.Add(string.Format("<p><span class='spr s-{1} gridicon pull-left'></span>{0}</p>", reasons[i],"added"));
                }
            }

            if (fadeOutFlags > 0)
            {
                string[] reasons = EnumTranlater.Translate(fadeOutFlags);

                for (int i = 0; i < reasons.Length; i++)
                {
                    triggers.Add(string.Format("<p><span class='spr s-{1} gridicon pull-left'></span>{0}</p>", reasons[i], "removed"));
                }
            }

            return triggers.ToArray();
        }


        /// <summary>
        /// The grid view status history partial.
        /// </summary>
        /// <returns>
        /// The action result
        /// </returns>
        [ValidateInput(false)]
        public ActionResult GridViewStatusHistoryPartial()
        {
            // Getting the grid view model from View
            var model = GridViewExtension.GetViewModel("dxGridView");
            // Re-renders the grid from the posted state without changing it.
            return this.PartialView("GridViewStatusHistoryPartial", this.GridViewModelCustomActionCore(model, "GridViewStatusHistory"));
        }

        /// <summary>
        /// The set grid view status history pager.
        /// </summary>
        /// <param name="pageSize">
        /// The page size.
        /// </param>
        /// <param name="search">
        /// The search parameter
        /// </param>
        /// <returns>
        /// The action result.
        /// </returns>
        public ActionResult SetGridViewStatusHistoryPager(int pageSize, string search)
        {
            // Getting the grid view model from View
            var model = GridViewExtension.GetViewModel("dxGridView");

            // A page size of zero or less keeps the current pager state.
            if (pageSize > 0)
            {
                GridViewPagerState newState = new GridViewPagerState { PageSize = pageSize };
                model.Pager.Assign(newState);
            }

            return this.PartialView("GridViewStatusHistoryPartial", this.GridViewModelCustomActionCore(model, "GridViewStatusHistory"));
        }

        /// <summary>
        /// The grid view status history paging action.
        /// </summary>
        /// <param name="pager">
        /// The pager.
        /// </param>
        /// <returns>
        /// The action result.
        /// </returns>
        public ActionResult GridViewStatusHistoryPagingAction(GridViewPagerState pager)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            // On phones, paging works as "show more": the index goes back to the first page and
            // the page size grows by 50. For example, a page size of 20 becomes 70, so each
            // request lists 50 more rows from the top.
            if (_DeviceType == DeviceTypeEnum.Phone)
            {
                pager.PageIndex = 0;
                pager.PageSize = pager.PageSize + 50;
                model.Pager.Assign(pager);
            }
            else
            {
                model.Pager.Assign(pager);
            }

            return this.PartialView("GridViewStatusHistoryPartial", this.GridViewModelCustomActionCore(model, "GridViewStatusHistory"));
        }

        /// <summary>
        /// The grid view status history sorting action.
        /// </summary>
        /// <param name="column">
        /// The column state.
        /// </param>
        /// <param name="reset">
        /// The flag to reset.
        /// </param>
        /// <returns>
        /// THe action result.
        /// </returns>
        public ActionResult GridViewStatusHistorySortingAction(GridViewColumnState column, Boolean reset)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            // The reset flag is passed through to SortBy along with the column state.
            model.SortBy(column, reset);

            return this.PartialView("GridViewStatusHistoryPartial", this.GridViewModelCustomActionCore(model, "GridViewStatusHistory"));
        }

        /// <summary>
        /// The grid view status history grouping action.
        /// </summary>
        /// <param name="column">
        /// The column.
        /// </param>
        /// <returns>
        /// The action result.
        /// </returns>
        public ActionResult GridViewStatusHistoryGroupingAction(GridViewColumnState column)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            // The posted column state is copied onto the model column with the same field name.
            model.Columns[column.FieldName].Assign(column);

            return this.PartialView("GridViewStatusHistoryPartial", this.GridViewModelCustomActionCore(model, "GridViewStatusHistory"));
        }

        /// <summary>
        /// The grid view status history filtering action.
        /// </summary>
        /// <param name="column">
        /// The column state.
        /// </param>
        /// <returns>
        /// The action result.
        /// </returns>
        public ActionResult GridViewStatusHistoryFilteringAction(GridViewColumnState column)
        {
            GridViewModel model = GridViewExtension.GetViewModel("dxGridView");

            // Filtering uses the same copy of the posted column state as grouping.
            model.Columns[column.FieldName].Assign(column);

            return this.PartialView("GridViewStatusHistoryPartial", this.GridViewModelCustomActionCore(model, "GridViewStatusHistory"));
        }

        /// <summary>
        /// The set filters.
        /// </summary>
        /// <param name="option">
        /// The option.
        /// </param>
        /// <param name="option2">
        /// The option2.
        /// </param>
        /// <returns>
        /// the option list.
        /// </returns>
        private Dictionary<string, object> SetFilters(string option, string option2)
        {
            // Defaults: no user or display name, a window from 29 days before today at midnight to
            // the last second of today, and all seven status flags true.
            Dictionary<string, object> optionList = new Dictionary<string, object>();

            optionList.Add("User",  "");
            optionList.Add("DisplayName", "");
            optionList.Add("DateTimeFrom", DateTime.Now.Date.AddDays(-29));
            optionList.Add("DateTimeTo", DateTime.Now.Date.AddDays(1).AddSeconds(-1));
            optionList.Add("Unknown", true);
            optionList.Add("Unprotected", true);
            optionList.Add("Protected", true);
            optionList.Add("Inactive",true);
            optionList.Add("New",true);
            optionList.Add("Risk", true);
            optionList.Add("HighRisk", true);

            // A piped option carries user|display name|from|to and then the seven flags in the
            // order Unknown, Unprotected, Protected, Inactive, New, Risk, HighRisk. It needs at
            // least 11 parts, and the dates go through DateTime.Parse. For example, "user1|User
            // One|<from>|<to>|True|True|False|True|True|True|True" unchecks only Protected. The
            // flags stay strings until Convert.ToBoolean reads them.
            if (option.Contains('|'))
            {
                string[] optionsSplited = option.Split('|');

                optionList["User"] = optionsSplited [0];
                optionList["DisplayName"] = optionsSplited [1];
                optionList["DateTimeFrom"] = DateTime.Parse(optionsSplited[2]);
                optionList["DateTimeTo"] = DateTime.Parse(optionsSplited[3]);
                optionList["Unknown"] = optionsSplited[4];
                optionList["Unprotected"] = optionsSplited[5];
                optionList["Protected"] = optionsSplited[6];
                optionList["Inactive"] = optionsSplited[7];
                optionList["New"] = optionsSplited[8];
                optionList["Risk"] = optionsSplited[9];
                optionList["HighRisk"] = optionsSplited[10];
            }
            else
            {
                // Without a pipe, the option counts as a user name only when option2 is "User".
                optionList["User"] = option2 == "User" ? option : "";
            }

            // A display name is looked up only when none was given, by exact match on UserName in
            // AllReportedUsers. A user with no match gets an empty display name.
            if (string.IsNullOrWhiteSpace(optionList["DisplayName"].ToString()))
            {
                if (!string.IsNullOrWhiteSpace(optionList["User"].ToString()))
                {
                    ReportedUser user = UserLockServer.AllReportedUsers.FirstOrDefault(u => u.UserName == optionList["User"].ToString());

                    optionList["DisplayName"] = user != null ? user.DisplayName : string.Empty;
                }

                // When option2 is blank and there is no pipe, the first branch has set User to
                // empty. The bare option then becomes the user, and its display name is looked up.
                if (string.IsNullOrWhiteSpace(option2) && !option.Contains('|'))
                {
                    ReportedUser user = UserLockServer.AllReportedUsers.FirstOrDefault(u => u.UserName == option);

                    optionList["User"] = option;
                    optionList["DisplayName"] = user != null ? user.DisplayName : string.Empty;
                }
            }

            return optionList;
        }
    }
}
