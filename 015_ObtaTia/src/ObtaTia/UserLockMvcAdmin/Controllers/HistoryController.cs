/*
 * Builds the session history report shown in a DevExpress grid. SessionHistory and
 * LoadGridViewSessionHistory both turn the option strings into a filter dictionary through
 * SetFilters. LoadGridViewSessionHistory then copies those filters into a SessionHistoryConfig,
 * runs the query it produces over ODBC, and maps each result row to a display record. It registers
 * that data with the grid under the key "GridViewSessionHistory". The paging, sorting, grouping
 * and filtering callbacks read the posted "dxGridView" state, change it, and rebuild the partial
 * view with the same key, so the two keys must stay in step.
 */
using System;
using System.Web;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Web.Routing;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Mvc;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Web.Mvc;
using ObtaTia.UserLockLibrary;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.DatabaseHelper;

namespace ObtaTia.UserLockMvcAdmin.Controllers {
	public class HistoryController : BaseController
	{
		/// <summary>
		/// Only renders the page: it stores both raw options for the view and passes the parsed
		/// filters as the model, without running any query.
		/// </summary>
		public ActionResult SessionHistory(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
		{
			ViewBag.Option = option;
			ViewBag.Option2 = option2;
			var optionList = SetFilters(option, option2);
			return View(optionList);
		}

		public ActionResult LoadGridViewSessionHistory(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
		{
			ViewBag.Option = option;
			var optionList = SetFilters(option, option2);

			// Session flags come from SetFilters as booleans by default, or as strings when parsed
			// from a pipe list; Convert.ToBoolean accepts "True"/"False" in any case and throws
			// FormatException on other text.
			ObtaTia.DocumentConfigurations.DocumentConfigurations.EventReportConfiguration config = new ObtaTia.UserLockLibrary.DocumentConfigurations.SessionHistoryConfig(UserLockServer.GetConnectionString());
			((SessionHistoryConfig)config).FullSessions = Convert.ToBoolean(optionList["FullSessions"]);
			((SessionHistoryConfig)config).LogonWithoutLogoff = Convert.ToBoolean(optionList["LogonWithoutLogoff"]);
			((SessionHistoryConfig)config).LogoffWithoutLogon = Convert.ToBoolean(optionList["LogoffWithoutLogon"]);
			((SessionHistoryConfig)config).LogonDeniedUserLock = Convert.ToBoolean(optionList["LogonDeniedByUserLock"]);
			((SessionHistoryConfig)config).LogonDeniedWindows = Convert.ToBoolean(optionList["LogonDeniedByWindows"]);
			((SessionHistoryConfig)config).SubSession = Convert.ToBoolean(optionList["SubSession"]);

            if (_TypeServer == ObtaTia.UserLockLibrary.ServerMode.StandaloneTS && optionList["User"].ToString().Contains("\\"))
            {
                optionList["User"] = optionList["User"].ToString().Remove(0, (optionList["User"].ToString().IndexOf("\\") + 1));
            }

            ((SessionHistoryConfig)config).UserName.Value = optionList["User"].ToString();
			((SessionHistoryConfig)config).UserName.Enabled = !string.IsNullOrWhiteSpace(optionList["User"].ToString());
			((SessionHistoryConfig)config).ComputerName.Value = optionList["Machine"].ToString();
			((SessionHistoryConfig)config).ComputerName.Enabled = !string.IsNullOrWhiteSpace(optionList["Machine"].ToString());
			// A blank or whitespace user or machine leaves that filter disabled, while both time
			// bounds are always applied from the filter range.
			config.BeginMode = ObtaTia.DocumentConfigurations.DocumentConfigurations.BeginTimeMode.Enabled;
			config.DateTimeBegin = (DateTime)optionList["DateTimeFrom"];
			config.EndMode = ObtaTia.DocumentConfigurations.DocumentConfigurations.EndTimeMode.Enabled;
			config.DateTimeEnd = (DateTime)optionList["DateTimeTo"];
			config.SortOrder = 1;

			// The SQL text is generated by the configuration from the values set above, so every
			// property must be assigned before Query is read.
			string query = ((ObtaTia.DocumentConfigurations.DocumentConfigurations.DatabaseReportConfiguration)config).Query;
			ObtaTia.UserLockLibrary.DatabaseHelper.QueryUserLock dataset = new ObtaTia.UserLockLibrary.DatabaseHelper.QueryUserLock(UserLockServer.GetConnectionString(), "System.Data.Odbc", query);
			// AsQueryable over in-memory rows makes the Select below run as LINQ to Objects, which
			// is what allows instance calls such as GetEventType inside the projection.
			var query1 = ((DataSet)dataset).Tables["QueryResult"].AsEnumerable().AsQueryable();
			// Column 11 holds the logon event type, column 3 the logoff type, and column 14 the
			// denial reason code. For example, a logon at 08:00 and a logoff at 09:30 give a 1:30
			// span to TimeFormated. LogonInfo is empty when column 14 is blank. Types 20, 120, 220
			// and 420 translate the code as a Windows denial reason, and all other types translate
			// it as a UserLock denial reason.
			var query2 = query1.Select(row => new { OrderNb = row[0], LogonTime = row[1], LogonIcon = this.GetEventType(Convert.ToInt32(row[11])), LogonEventType = Convert.ToInt32(row[11]), LogoffTime = row[2], LogoffIcon = this.GetEventType(Convert.ToInt32(row[3])), LogoffEventType = Convert.ToInt32(row[3]), Duration = ObtaTia.UserLockLibrary.EnumTranlater.TimeFormated(new TimeSpan(((DateTime)row[2]).Ticks) - new TimeSpan(((DateTime)row[1]).Ticks)), UserAccount = row[4], UserDomain = row[5], UserFullName = row[6], ClientAddress = row[7], ComputerName = row[8], SessionType = EnumTranlater.TranslateEventType(Convert.ToInt32(row[11]))[0], LogonInfo = !string.IsNullOrWhiteSpace(row[14].ToString()) ? (Convert.ToInt32(row[11]) == 20 || Convert.ToInt32(row[11]) == 120 || Convert.ToInt32(row[11]) == 220 || Convert.ToInt32(row[11]) == 420 ? EnumTranlater.TranslateLogonDeniedWindowsReason(Convert.ToUInt32(row[14])) : EnumTranlater.TranslateLogonDeniedUserLockReason(Convert.ToUInt32(row[14]))) : ""});

			// This key must match the one every callback action below passes to
			// GridViewModelCustomActionCore.
			var viewModel = GetGridViewModel("GridViewSessionHistory", (IQueryable)query2, false);

			// Ajax calls get only the grid partial; a normal request gets the full view with no
			// model.
			if (Request.IsAjaxRequest()) {
				return PartialView("GridViewSessionHistoryPartial", viewModel);
			} else {
				return View();
			}
		}
		
		/// <summary>
		/// Turns off ASP.NET request validation so the grid's callback values reach this action
		/// without being rejected.
		/// </summary>
		[ValidateInput(false)]
		public ActionResult GridViewSessionHistoryPartial() {
			GridViewModel viewModel = GridViewExtension.GetViewModel("dxGridView");
			return PartialView("GridViewSessionHistoryPartial", GridViewModelCustomActionCore(viewModel, "GridViewSessionHistory"));
		}

		public ActionResult SetGridViewSessionHistoryPager(int pageSize, string search) {
			GridViewModel viewModel = GridViewExtension.GetViewModel("dxGridView");
			// A page size of zero or less keeps the current pager unchanged.
			if (pageSize > 0) {
				GridViewPagerState newPager = new GridViewPagerState();
				newPager.PageSize = pageSize;
				viewModel.Pager.Assign(newPager);
			}
			return PartialView("GridViewSessionHistoryPartial", GridViewModelCustomActionCore(viewModel, "GridViewSessionHistory"));
		}

		public ActionResult GridViewSessionHistoryPagingAction(GridViewPagerState pager) {
			GridViewModel viewModel = GridViewExtension.GetViewModel("dxGridView");
			// On phones every paging call returns to the first page and adds 50 rows to the page
			// size. For example, a size of 20 becomes 70, so the list grows in place instead of
			// moving to another page.
			if (_DeviceType == DeviceTypeEnum.Phone) {
				pager.PageIndex = 0;
				pager.PageSize += 50;
				viewModel.Pager.Assign(pager);
			} else {
				viewModel.Pager.Assign(pager);
			}
			return PartialView("GridViewSessionHistoryPartial", GridViewModelCustomActionCore(viewModel, "GridViewSessionHistory"));
		}

		public ActionResult GridViewSessionHistorySortingAction(GridViewColumnState column, bool reset) {
			GridViewModel viewModel = GridViewExtension.GetViewModel("dxGridView");
			viewModel.SortBy(column, reset);
			return PartialView("GridViewSessionHistoryPartial", GridViewModelCustomActionCore(viewModel, "GridViewSessionHistory"));
		}

		public ActionResult GridViewSessionHistoryGroupingAction(GridViewColumnState column) {
			GridViewModel viewModel = GridViewExtension.GetViewModel("dxGridView");
			// The posted column state is copied onto the grid column with the same field name.
			viewModel.Columns[column.FieldName].Assign(column);
			return PartialView("GridViewSessionHistoryPartial", GridViewModelCustomActionCore(viewModel, "GridViewSessionHistory"));
		}

		public ActionResult GridViewSessionHistoryFilteringAction(GridViewColumnState column) {
			GridViewModel viewModel = GridViewExtension.GetViewModel("dxGridView");
			viewModel.Columns[column.FieldName].Assign(column);
			return PartialView("GridViewSessionHistoryPartial", GridViewModelCustomActionCore(viewModel, "GridViewSessionHistory"));
		}


		/// <summary>
		/// The defaults cover 30 calendar days, from midnight 29 days ago to 23:59:59 today, with
		/// every session kind included and no user or machine filter.
		/// </summary>
		private Dictionary<string, object> SetFilters(string option, string option2) {
			Dictionary<string, object> optionList = new Dictionary<string, object>();
			optionList.Add("User", "");
			optionList.Add("Machine", "");
			optionList.Add("DateTimeFrom", DateTime.Now.Date.AddDays(-29));
			optionList.Add("DateTimeTo", DateTime.Now.Date.AddDays(1).AddSeconds(-1));
			optionList.Add("FullSessions", true);
			optionList.Add("LogonWithoutLogoff", true);
			optionList.Add("LogoffWithoutLogon", true);
			optionList.Add("LogonDeniedByUserLock", true);
			optionList.Add("LogonDeniedByWindows", true);
			optionList.Add("SubSession", true);
			optionList.Add("DisplayName", "");
			// The pipe form must hold 11 fields in this order: from, to, user, machine, six flags
			// and display name. Fewer fields throw IndexOutOfRangeException, and DateTime.Parse
			// throws FormatException on text it cannot read as a date.
			if (option.Contains('|'))
			{
				string[] options = option.Split('|');
				optionList["DateTimeFrom"] = DateTime.Parse(options[0]);
				optionList["DateTimeTo"] = DateTime.Parse(options[1]);
				optionList["User"] = options[2];
				optionList["Machine"] = options[3];
				optionList["FullSessions"] = options[4];
				optionList["LogonWithoutLogoff"] = options[5];
				optionList["LogoffWithoutLogon"] = options[6];
				optionList["LogonDeniedByUserLock"] = options[7];
				optionList["LogonDeniedByWindows"] = options[8];
				optionList["SubSession"] = options[9];
				optionList["DisplayName"] = options[10];
			} else {
				// Here option2 names which field option fills; any other value leaves both user
				// and machine blank.
				optionList["User"] = (option2 == "User" ? option : "");
				optionList["Machine"] = (option2 == "Machine" ? option : "");
			}
			// The display name is worked out only when the pipe list did not supply one. If both a
			// user and a machine are set, the machine name overwrites the user's display name.
			if (string.IsNullOrWhiteSpace(optionList["DisplayName"].ToString()))
			{
				if (!string.IsNullOrWhiteSpace(optionList["User"].ToString()))
				{
					// The match compares UserName with the exact string, case included, and the
					// first match is taken.
					var user = (UserLockServer.AllReportedUsers).Where(u => u.UserName == optionList["User"].ToString()).FirstOrDefault();
					if (user != null)
					{
						optionList["DisplayName"] = user.DisplayName;
					}
				}
				if (!string.IsNullOrWhiteSpace(optionList["Machine"].ToString()))
				{
					optionList["DisplayName"] = optionList["Machine"];
				}
				// With no option2 and no pipe list, option is treated as a user name if a reported
				// user has that name, and as a machine name otherwise.
				if (string.IsNullOrWhiteSpace(option2) && !option.Contains('|'))
				{
					var user = (UserLockServer.AllReportedUsers).Where(u => u.UserName == option).FirstOrDefault();
					if (user != null)
					{
						optionList["User"] = option;
						optionList["DisplayName"] = user.DisplayName;
					}
					else
					{
						optionList["Machine"] = option;
						optionList["DisplayName"] = option;
					}
				}
			}

			return optionList;
		}
	}
}
