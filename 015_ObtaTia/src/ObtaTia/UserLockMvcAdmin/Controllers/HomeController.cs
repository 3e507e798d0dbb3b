/*
 * Serves an ASP.NET MVC admin home page that picks a server, connects to it, and feeds dashboard
 * widgets with JSON built from the UserLockServer object provided by the base controller. Index
 * and the two connection actions record the chosen server name and display name in cookies, since
 * session state is switched off for this controller. Each dashboard action builds a list of the
 * nested Statistic or denied-logon records and serializes it with JsonHelper into a ResultData
 * string for AJAX callers. Non-AJAX requests to the dashboard actions fall back to the Index view.
 * The denied-logon action queries the UserLogonEvents table over ODBC, then counts events per day
 * and lists the most recent ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ObtaTia.UserLockMvcAdmin.Models;
using System.Data;
using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLockMvcAdmin.Controllers
{
	/// <summary>
	/// With session state disabled, anything that must survive between requests goes through
	/// cookies or the base controller's properties.
	/// </summary>
	[SessionState(System.Web.SessionState.SessionStateBehavior.Disabled)]
	public class HomeController : BaseController
	{
		public ActionResult Index()
		{
			// The current server identity is written to cookies before the view is rendered, so
			// later requests can recover it.
			SetValueInCookie("ServerName", ServerName);
			SetValueInCookie("ServerDisplayName", ServerDisplayName);
			ViewBag.ServerDisplayName = ServerDisplayName;
			ViewBag.ServerName = ServerName;
			ViewBag.ServerType = ServerType;
			return View("Index");
		}

		public ActionResult ServerConnection(bool refresh = false, int widthBrowser = 0, string option = "")
		{
			// The option parameter is assigned to ServerName before any ViewBag value is read from
			// the base controller.
			ServerName = option;
			ViewBag.ServerName = ServerName;
			ViewBag.ServerDisplayName = ServerDisplayName;
			ViewBag.ServerConnected = UserLockServer != null && UserLockServer.Connected;
			// Cookies count as enabled when either of two named cookies came back with the
			// request.
			ViewBag.CookieEnabled = Request.Cookies["testCookie"] != null || Request.Cookies["UlWebCook"] != null;
			if (Request.IsAjaxRequest())
			{
				return PartialView("ServerConnection");
			}
			else
			{
				return View("ServerConnection");
			}
		}

		public ActionResult ServerConnect(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
		{
			try
			{
				// For example, option "Distant" with option2 "srv01" yields "srv01", and any other
				// option yields ".".
				string serverName = option == "Distant" ? option2 : ".";
				ServerName = serverName;
				ViewBag.CookieEnabled = Request.Cookies["testCookie"] != null || Request.Cookies["UlWebCook"] != null;
				// ConnectionFailed is read only after ServerName has been assigned, so it reflects
				// the name chosen above.
				if (!ConnectionFailed)
				{
					SetValueInCookie("ServerName", serverName);
					SetValueInCookie("ServerDisplayName", ServerDisplayName);
					ViewBag.ServerName = serverName;
					ViewBag.ServerDisplayName = ServerDisplayName;
					// ShowPopup is set only on success, and the success path always returns the
					// partial view, even for non-AJAX requests.
					ViewBag.ShowPopup = true;
					return PartialView("ServerConnection");
				}
				else
				{
					ViewBag.ConnectionError = ConnectionError;
					// On failure the previous server values are read back from the cookie, or
					// empty strings are used when the cookie is missing.
					ViewBag.ServerName = Request.Cookies["ULWebCook"] != null ? Request.Cookies["ULWebCook"]["ServerName"] : "";
					ViewBag.ServerDisplayName = Request.Cookies["ULWebCook"] != null ? Request.Cookies["ULWebCook"]["ServerDisplayName"] : "";
					if (Request.IsAjaxRequest())
					{
						return PartialView("ServerConnection");
					}
					else
					{
						return View("ServerConnection");
					}
				}
			}
			catch
			{
				// Any exception during connection sends the user back to the Index view without an
				// error message.
				return View("Index");
			}
		}
		#region STATIS infos
		public ActionResult DashboardmainStats(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
		{
			var jsonObject = new List<Statistic>();
			Statistic temp = new Statistic();
			temp.InternalName = "sessions";
			// Each count takes the Total of the first element of its statistics array, or 0 when
			// the array is empty.
			temp.Count = this.UserLockServer.SessionStatistics.Length > 0 ? this.UserLockServer.SessionStatistics[0].Total : 0;
			jsonObject.Add(temp);
			Statistic temp2 = new Statistic();
			temp2.InternalName = "users";
			temp2.Count = this.UserLockServer.UserStatistics.Length > 0 ? this.UserLockServer.UserStatistics[0].Total : 0;
			jsonObject.Add(temp2);
			Statistic temp3 = new Statistic();
			temp3.InternalName = "machines";
			temp3.Count = this.UserLockServer.MachineStatistics.Length > 0 ? this.UserLockServer.MachineStatistics[0].Total : 0;
			jsonObject.Add(temp3);
			if (Request.IsAjaxRequest())
			{
				string resultData = JsonHelper.JsonSerializer<List<Statistic>>(jsonObject);
				return Json(new { ResultData = resultData }, JsonRequestBehavior.AllowGet);
			}
			else
			{
				return View("Index");
			}
		}
		/// <summary>
		/// Holds one dashboard entry for JSON: InternalName is the raw key, StatisticName the
		/// translated label, and Count and Total are copied from server statistics.
		/// </summary>
		public class Statistic
		{
			public string StatisticName
			{
				get;
				set;
			}

			public string InternalName
			{
				get;
				set;
			}

			/// <summary>
			/// Gets or sets the count.
			/// </summary>
			public int Count
			{
				get;
				set;
			}

			/// <summary>
			/// Gets or sets the total.
			/// </summary>
			public int Total
			{
				get;
				set;
			}
		}

		public ActionResult DashboardUserStatus(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
		{
			var jsonObject = new List<Statistic>();
			// Every user-status statistic is added, including those whose Total is zero.
			foreach (UserLockServer.Statistic usStatus in UserLockServer.UserStatusStatistics)
			{
				AddStatistic(ref jsonObject, usStatus);
			}
			if (Request.IsAjaxRequest())
			{
				string resultData = JsonHelper.JsonSerializer<List<Statistic>>(jsonObject);
				return Json(new { ResultData = resultData }, JsonRequestBehavior.AllowGet);
			}
			else
			{
				return View("Index");
			}
		}

		public ActionResult DashboardAgentDistribution(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
		{
			var jsonObject = new List<Statistic>();
			foreach (UserLockServer.Statistic atStatus in UserLockServer.AgentTypeStatistics)
			{
				// Agent types with a zero Total are left out, so the chart only shows types that
				// are present.
				if(atStatus.Total != 0)
				{
					AddStatistic(ref jsonObject, atStatus);
				}
			}
			if (Request.IsAjaxRequest())
			{
				string resultData = JsonHelper.JsonSerializer<List<Statistic>>(jsonObject);
				return Json(new { ResultData = resultData }, JsonRequestBehavior.AllowGet);
			}
			else
			{
				return View("Index");
			}
		}
		public ActionResult DashboardSessionBreakdown(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
		{
			var jsonObject = new List<Statistic>();
			// The breakdown mode is assigned before SessionStatistics is enumerated, and zero
			// totals are skipped as in the agent distribution.
			UserLockServer.SessionStatisticMode = ObtaTia.UserLockLibrary.SessionStatisticMode.ShowBreakDown;
			foreach (UserLockServer.Statistic atStatus in UserLockServer.SessionStatistics)
			{
				if (atStatus.Total != 0)
				{
					AddStatistic(ref jsonObject, atStatus);
				}
			}
			if (Request.IsAjaxRequest())
			{
				string resultData = JsonHelper.JsonSerializer<List<Statistic>>(jsonObject);
				return Json(new { ResultData = resultData }, JsonRequestBehavior.AllowGet);
			}
			else
			{
				return View("Index");
			}
		}

		/// <summary>
		/// Delegates to the overload with a total of 0.
		/// </summary>
		private void AddStatistic<T>(ref List<Statistic> list)
		{
			AddStatistic<T>(ref list, 0);
		}

		private void AddStatistic<T>(ref List<Statistic> list, int total)
		{
			// Fills the list with one empty Statistic per enum value so that entries can then be
			// written by index.
			for (int i = 0; i < Enum.GetValues(typeof(T)).Length; i++)
			{
				list.Add(new Statistic());
			}
			int index = -1;
			foreach (var temp in Enum.GetValues(typeof(T)))
			{
				index++;
				// For UserStatus, the position is chosen from the switch rather than from enum
				// order.
				if (typeof(T) == typeof(UserStatus))
				{
					switch ((UserStatus)temp)
					{
						case UserStatus.Unprotected:
							index = 0;
							break;
						case UserStatus.Risk:
							index = 4;
							break;
						case UserStatus.New:
							index = 3;
							break;
						case UserStatus.Protected:
							index = 1;
							break;
						case UserStatus.Inactive:
							index = 2;
							break;
						case UserStatus.HighRisk:
							index = 5;
							break;
						case UserStatus.Unknown:
							index = 6;
							break;
						default:
							break;
					}
					list[index].StatisticName = EnumTranlater.Translate((UserStatus)temp);
				}
				else if (typeof(T) == typeof(AgentType))
				{
					list[index].StatisticName = EnumTranlater.Translate((AgentType)temp);
				}
				// InternalName is the enum member's name, and each entry receives the same total.
				list[index].InternalName = Enum.GetName(typeof(T), temp);
				list[index].Total = total;
			}
		}

		/// <summary>
		/// Copies one server statistic into a dashboard Statistic, with the label taken from
		/// UserLockGlobal's translation.
		/// </summary>
		private void AddStatistic(ref List<Statistic> list, UserLockServer.Statistic statisticUL)
		{
			Statistic temp = new Statistic();
			temp.InternalName = statisticUL.StatisticName;
			temp.StatisticName = UserLockGlobal.TranslateStatistic(statisticUL).StatisticName;
			temp.Count = statisticUL.Count;
			temp.Total = statisticUL.Total;
			list.Add(temp);
		}
		#endregion

		#region Logon Denied
		public ActionResult DashboardDeniedLogon(bool refresh = false, int widthBrowser = 0, string option="", string option2 = "")
		{
			var deniedLogons = new List<DeniedLogon>();
			var deniedLogonEvents = new List<DeniedLogonEvent>();
			// The database implementation is used only to build the date condition; the query
			// itself runs through GetDataSource with the same connection string.
			var databaseImplementation = ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator.GetDatabaseImplementation("System.Data.Odbc", UserLockServer.GetConnectionString());
			// The EventType set is chosen by option: "Windows" selects the longer list and
			// anything else selects the three-code list. Column order matters because later code
			// reads ItemArray by position.
			string SqlString = @"
SELECT EventType
	   , EventTime
	   , UserAccount
       , UserFullName 
       , LogonInfo
FROM UserLogonEvents
WHERE " + GetSqlDate(databaseImplementation, "EventTime", 7) + @"
AND EventType IN " + (option == "Windows" ? "(10,  11, 12, 13, 20, 110, 111, 112, 113, 120, 210, 211, 212, 213, 220, 410, 411, 412, 413, 420)" : "(4, 104, 204)") + @"
ORDER BY EventTime DESC
";
			var loLogonDeniedInfos = GetDataSource(UserLockServer.GetConnectionString(), SqlString, "System.Data.Odbc");
			int denieCount = 0;
			if (loLogonDeniedInfos != null)
			{
				// denieCount covers every row the query returned, not only the seven days charted
				// below.
				denieCount = loLogonDeniedInfos.Tables["QueryResult"].AsEnumerable().Count();
				var theDates = loLogonDeniedInfos.Tables["QueryResult"].AsEnumerable().Select(s => s.Field<DateTime>("EventTime").Date).Distinct().ToList();
				DeniedLogon deniedLogon;
				// Walks back from today through seven calendar days (today and the six before it),
				// so the list is newest first.
				for (DateTime theDate = DateTime.Now.Date; theDate > DateTime.Now.Date.AddDays(-7); theDate = theDate.AddDays(-1))
				{
					deniedLogon = new DeniedLogon();
					var loFileteredRows = loLogonDeniedInfos.Tables["QueryResult"].AsEnumerable().Where(row => row.Field<DateTime>("EventTime").Date == theDate.Date);
					var denieAccountedPerDate = loFileteredRows.Count();
					// The "m" format gives a culture-dependent month-and-day label.
					deniedLogon.TheDate = theDate.ToString("m");
					deniedLogon.DeniedCount = denieAccountedPerDate;
					deniedLogons.Add(deniedLogon);
				}

				string descriptif;
				string explanation;
				string errorDescription = string.Empty;
				// Rows are ordered by EventTime descending, so Take(10) keeps the ten most recent
				// events.
				foreach (var deniedEvent in loLogonDeniedInfos.Tables["QueryResult"].AsEnumerable().Take(10).ToList())
				{
					EnumTranlater.Translate((int)deniedEvent.ItemArray[0], out descriptif, out explanation, out errorDescription);
					// For the Windows option, when the event-type translation gives no error
					// description, the reason is translated from the LogonInfo column instead.
					if(option == "Windows" &&  String.IsNullOrWhiteSpace(errorDescription))
					{
						errorDescription = EnumTranlater.TranslateLogonDeniedWindowsReason(Convert.ToUInt32(deniedEvent.ItemArray[4]));
					}
					// For UserLockXpress servers, the account field is filled from the full-name
					// column.
					deniedLogonEvents.Add(new DeniedLogonEvent
					{
						EventType = option == "Windows" ? errorDescription : descriptif,
						TheDate = deniedEvent.ItemArray[1].ToString(),
						UserAccount = _TypeServer == ObtaTia.UserLockLibrary.ServerMode.UserLockXpress ? deniedEvent.ItemArray[3].ToString() : deniedEvent.ItemArray[2].ToString(),
						UserName = deniedEvent.ItemArray[3].ToString()
					});
				}
			}
			if (Request.IsAjaxRequest())
			{
				// The day list is reversed only for the JSON response, so the chart runs from
				// oldest to newest.
				deniedLogons.Reverse();
				string deniedLogonsresult = JsonHelper.JsonSerializer<List<DeniedLogon>>(deniedLogons);
				// When the query returned nothing usable, the lists are empty, the count is 0 and
				// EventLogError carries ExceptionMessage.
				return Json(new { ResultData = deniedLogonsresult, DeniedLogonEvents = JsonHelper.JsonSerializer<List<DeniedLogonEvent>>(deniedLogonEvents), 
					                  DeniedLogonEventCount = denieCount, EventLogError = (loLogonDeniedInfos != null ? "" : ExceptionMessage) }, JsonRequestBehavior.AllowGet);
			}
			else
			{
				return View("Index");
			}
		}
		#endregion
	}
}
