/*
 * Serves the admin pages for agent distribution: a list of machines with their agent state, grid
 * callbacks for filtering, paging, sorting and grouping, a switch for automatic mode, and a
 * properties editor. List takes machine states from the server or from a per-server cache and
 * narrows them by machine name. It builds a DevExpress grid model with the saved filter applied
 * and cuts a list holding each machine once into 50-row pages. The grid callbacks each fetch the
 * "dxGridView" model, change one aspect and render the same partial through
 * GridViewModelCustomActionCore. Filters travel as a tagged string (FILTER:, TYPE:, STATUS:,
 * ROLES:, OU:, SEARCH:, PAGES:) that ApplyFilter turns into criteria and then stores with
 * SaveFilter.
 */
namespace ObtaTia.UserLockMvcAdmin.Controllers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web;
	using System.Web.Mvc;
	using DevExpress.Data;
	using DevExpress.Data.Filtering;
	using DevExpress.Data.Linq;
	using DevExpress.Data.Linq.Helpers;
	using DevExpress.Web.Mvc;
	using ObtaTia.UserLockLibrary;
    using ObtaTia.UserLockMvcAdmin.Models;

	public class AgentDistributionController : BaseController
	{
		/// <summary>
		/// Key under which this page's filter is loaded and saved, so it stays apart from other
		/// pages' filters.
		/// </summary>
		private const string _FileName = "AgentDistribution";

		/// <summary>
		/// option narrows by machine name, option2 and option3 carry the last and first page
		/// numbers already shown, and direction ("top" or "bottom") says which way to extend.
		/// </summary>
		public ActionResult List(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "", string option3 = "", string  direction = "")
        {
            refresh = IsRefreshBrowser(refresh, widthBrowser, option, option2);
            // The key includes the server display name, so each server keeps its own cached list.
            var cacheKey = string.Format("AgentList_{0}", ServerDisplayName);

            if (refresh)
            {
                // Reloads the server's agent data and drops the cached list, so the branch below
                // rebuilds the query from fresh data.
                UserLockServer.Refresh(ServerDataElement.AgentDistribution);
                HttpRuntime.Cache.Remove(cacheKey);
            }

            IQueryable<MachineState> query = null;

            ViewBag.Option = option;
            // The name filter from option is applied only when the query is rebuilt; a cache hit
            // returns the list stored further down as it is.
            if (HttpRuntime.Cache.Get(cacheKey) == null)
            {
                query = UserLockServer.AgentDistribution.OrderBy(o => o.Name).AsQueryable();
                if (!string.IsNullOrEmpty(option))
                {
                    query = query.Where(r => r.MachineName.ToUpper().Contains(option.ToUpper()));
                }
            }
            else
            {
                query = HttpRuntime.Cache.Get(cacheKey) as IQueryable<MachineState>;
            }

            GridViewModel modelDeclarativeGridView = null;
            string search = null;

            if (_DeviceType != DeviceTypeEnum.Phone)
            {
                // Non-phone devices get the saved filter applied to the grid, while phones get a
                // plain grid model.
                search = LoadFilterToString(_FileName);
                modelDeclarativeGridView = GetGridViewModel("GridViewAgentDistributionList", query, false, false);
                ApplyFilter(ref modelDeclarativeGridView, search);
                modelDeclarativeGridView = GridViewModelCustomActionCore(modelDeclarativeGridView, "GridViewAgentDistributionList");
            }
            else
            {
                modelDeclarativeGridView = GetGridViewModel("GridViewAgentDistributionList", query);

            }
            // Keeps the first state for each machine name, so every machine appears once and Count
            // counts machines rather than entries.
            var model1 = query.GroupBy(r => r.MachineName).Select(g => g.First()).AsQueryable();

            var PageSize = 50;
            var Count = model1.Count();
            var firstPage = 1;
            var lastPage = 1;
            var index = 0;
            int num = 0;

            // A first request (no option2) caches the list of distinct machines, so later page
            // requests for this server reuse it.
            if (option2 == "")
            {
                HttpRuntime.Cache[cacheKey] = model1;
            }
            else
            {
                // Values that are not numbers leave the page bounds at their default of 1.
                if (int.TryParse(option2, out num))
                    lastPage = Convert.ToInt32(option2);
                if (int.TryParse(option3, out num))
                    firstPage = Convert.ToInt32(option3);

                if (direction == "top")
                    firstPage = Convert.ToInt32(firstPage) > 2 ? Convert.ToInt32(firstPage) - 1 : 1;
                if (direction == "bottom")
                    lastPage = Convert.ToInt32(lastPage) + 1;
            }

            // Start offset of the page to load. For example, lastPage 3 gives index 100; with
            // Count 120, loadCount is 20.
            if (direction == "top")
            {
                index = (firstPage - 1) * PageSize;
            }
            else
            {
                index = (lastPage - 1) * PageSize;
            }

            // When index is past Count this is negative, and Take then yields no rows.
            var loadCount = Math.Min(Count - index, PageSize);

            var model = model1.Skip(index).Take(loadCount);

            ViewBag.ItemDistinctCount = Count;
            ViewBag.CurrentPageNumberTop = firstPage;
            ViewBag.CurrentPageNumberBottom = lastPage;
            // True only when a full page was loaded, meaning more rows may follow.
            ViewBag.ActiveRetrieving = loadCount < PageSize ? false : true;
            ViewBag.AutomaticMode = UserLockServer.AgentDistributionProperties.AutoMode;


            // Collects each organisational unit once, taken from the query before it is grouped by
            // machine, and sorts the names for the view.
            var uniqueHolidayTypesCollection = query.GroupBy(s => s.OrganisationalUnit).Select(s => s.First()).AsQueryable();

            List<string> OU = new List<string>();
            foreach (var item in uniqueHolidayTypesCollection)
            {
                OU.Add(item.OrganisationalUnit);
            }
            OU.Sort();
            var tuple = new Tuple<IQueryable<MachineState>, GridViewModel, List<string>>(model, modelDeclarativeGridView, OU);

            // Ajax requests past the first page return only the rows partial, so the client can
            // append them to the rows already shown.
            if (Request.IsAjaxRequest() && lastPage > 1)
            {
                return PartialView("ListPartial", model);
            }
            return View(tuple);
        }

		#region FILTER

		/// <summary>
		/// Request validation is turned off for this action, so the search string is accepted
		/// whatever characters it contains.
		/// </summary>
		[ValidateInput(false)]
		public ActionResult SetGridViewAgentDistributionListPager(int pageSize, string search)
		{
			var gridView = GridViewExtension.GetViewModel("dxGridView");

			// Starts from the saved filter, so a request that only sets the page size keeps the
			// other filter parts.
			var filterResult = LoadFilter(_FileName);
			if (filterResult == null)
			{ 
				filterResult = new FilterResult();
			}

			// The page size is stored in the PageNumber field.
			if (pageSize > 0)
				filterResult.PageNumber = pageSize;

			if (!string.IsNullOrWhiteSpace(search))
			{
				// A non-empty search replaces all six filter parts at once, each read from its
				// tag.
				filterResult.PredefinedFilter = GetDetailFilter(search, "FILTER:");
				filterResult.Type = GetDetailFilter(search, "TYPE:");
				filterResult.Status = GetDetailFilter(search, "STATUS:");
				filterResult.Roles = GetDetailFilter(search, "ROLES:");
				filterResult.Ou = GetDetailFilter(search, "OU:");
				filterResult.Search = GetDetailFilter(search, "SEARCH:");
			}

			// The rebuilt string goes through ApplyFilter, which applies it to the grid and saves
			// it again.
			string filterText = LoadFilterToString(filterResult);
			ApplyFilter(ref gridView, filterText);

			// With neither a page size nor a search, the grid's filter expression is cleared.
			if (pageSize <= 0 && string.IsNullOrWhiteSpace(search))
				gridView.FilterExpression = "";

			return PartialView("GridViewAgentDistributionListPartial", GridViewModelCustomActionCore(gridView, "GridViewAgentDistributionList"));
		}

		/// <summary>
		/// Each non-empty part becomes one criterion, and all of them are joined with And.
		/// Comma-separated values within a part are joined with Or, e.g. TYPE "a,b" matches
		/// AgentType containing a or b, ignoring case.
		/// </summary>
		void ApplyFilter(ref GridViewModel gridViewModel, string search)
		{

			if (!string.IsNullOrWhiteSpace(search))
			{
				// Cleared first, so a search string that yields no criteria leaves the grid
				// unfiltered instead of keeping an older expression.
				gridViewModel.FilterExpression = "";

				var filter = GetDetailFilter(search, "FILTER:");
				var type = GetDetailFilter(search, "TYPE:");
				var status = GetDetailFilter(search, "STATUS:");
				var roles = GetDetailFilter(search, "ROLES:");
				var ou = GetDetailFilter(search, "OU:");
				var searchText = GetDetailFilter(search, "SEARCH:");
				int pageSize = Convert.ToInt32(GetDetailFilter(search, "PAGES:"));

				List<CriteriaOperator> criterias = new List<CriteriaOperator>();

				// Only a positive PAGES value changes the pager size; otherwise the grid keeps its
				// current size.
				if (pageSize > 0)
				{
					GridViewPagerState state = new GridViewPagerState();
					state.PageSize = pageSize;
					gridViewModel.Pager.Assign(state);
				}

				if (!string.IsNullOrWhiteSpace(filter))
				{
					switch (filter)
					{
						// Domain controllers only: Roles must contain "DC" and must not contain
						// "Unknown".
						case "AgentDistributionDCOnly":
							var Andcrit = new List<CriteriaOperator>();
							Andcrit.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "Roles"), "DC"));
							Andcrit.Add(CriteriaOperator.Parse(string.Format("Not Contains(Upper([{0}]), Upper(?))", "Roles"), "Unknown"));
							criterias.Add(CriteriaOperator.And(Andcrit.ToArray()));
							break;
						case "AgentDistributionUnavailable":
							// Compared with the enum's integer value.
							criterias.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "LastCheckStatus"),
								(int)MachineState.CheckStatus.Unavailable));
							break;
						case "AgentDistributionWithoutAgent":
							criterias.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "AgentStatus"), "NotInstalled"));
							break;
					}
					// The chosen values go back to the view through ViewBag, so its filter
					// controls can show them.
					ViewBag.Filter = filter;
				}

				if (!string.IsNullOrWhiteSpace(type))
				{
					var typesCrit = new List<CriteriaOperator>();
					var fieldName = string.Format("Contains(Upper([{0}]), Upper(?))", "AgentType");
					// Type values are deduplicated; for status and roles a repeated value only
					// adds the same Or branch twice.
					foreach (var item in type.Split(',').Distinct())
					{
						typesCrit.Add(CriteriaOperator.Parse(fieldName, item));
					}
					criterias.Add(CriteriaOperator.Or(typesCrit.ToArray()));
					ViewBag.Type = type;
				}

				if (!string.IsNullOrWhiteSpace(status))
				{
					var typesCrit = new List<CriteriaOperator>();
					var fieldName = string.Format("Contains(Upper([{0}]), Upper(?))", "AgentStatus");
					foreach (var item in status.Split(','))
					{
						typesCrit.Add(CriteriaOperator.Parse(fieldName, item));
					}
					criterias.Add(CriteriaOperator.Or(typesCrit.ToArray()));
					ViewBag.Status = status;
				}

				if (!string.IsNullOrWhiteSpace(roles))
				{
					var typesCrit = new List<CriteriaOperator>();
					var fieldName = string.Format("Contains(Upper([{0}]), Upper(?))", "Roles");
					foreach (var item in roles.Split(','))
					{
						typesCrit.Add(CriteriaOperator.Parse(fieldName, item));
					}
					criterias.Add(CriteriaOperator.Or(typesCrit.ToArray()));
					ViewBag.Roles = roles;
				}

				// "empty" is treated as no unit selected; otherwise the unit must match exactly,
				// not as a substring.
				if (ou != null && !ou.Equals("empty") && !string.IsNullOrWhiteSpace(ou))
				{
					criterias.Add(CriteriaOperator.Parse(string.Format("[{0}] = ?", "OrganisationalUnit"), ou));
					ViewBag.OU = ou;
				}

				if (!string.IsNullOrWhiteSpace(searchText))
				{
					var hostCrit = new List<CriteriaOperator>();

					// Matches machine names that contain the search text, ignoring case.
					hostCrit.Add(CriteriaOperator.Parse(string.Format("Contains(Upper([{0}]), Upper(?))", "MachineName"), searchText));
					criterias.Add(CriteriaOperator.Or(hostCrit.ToArray()));
				}

				if (criterias.Count > 0)
				{
					gridViewModel.FilterExpression = CriteriaOperator.And(criterias).ToString();
				}
				// The filter is saved even when it produced no criteria; the search text is not
				// among the saved values.
				SaveFilter(_FileName, pageSize, filter, type, status, roles, ou);
			}
		}

		public ActionResult GridViewAgentDistributionListPagingAction(GridViewPagerState pager)
		{
			var gridView = GridViewExtension.GetViewModel("dxGridView");
			// On phones the grid stays on the first page and grows by 50 rows per call, so rows
			// pile up instead of being replaced.
			if (_DeviceType == DeviceTypeEnum.Phone)
			{
				pager.PageIndex = 0;
				pager.PageSize += 50;
				gridView.Pager.Assign(pager);
			}
			else
			{
				gridView.Pager.Assign(pager);
			}
			return PartialView("GridViewAgentDistributionListPartial", GridViewModelCustomActionCore(gridView, "GridViewAgentDistributionList"));
		}

		public ActionResult GridViewAgentDistributionListSortingAction(GridViewColumnState column, bool reset)
		{
			var gridView = GridViewExtension.GetViewModel("dxGridView");
			// The posted column state and the reset flag are handed to the grid's SortBy.
			gridView.SortBy(column, reset);
			return PartialView("GridViewAgentDistributionListPartial", GridViewModelCustomActionCore(gridView, "GridViewAgentDistributionList"));
		}

		public ActionResult GridViewAgentDistributionListGroupingAction(GridViewColumnState column)
		{
			var gridView = GridViewExtension.GetViewModel("dxGridView");
			// Copies the posted column state onto the grid column with the same field name.
			gridView.Columns[column.FieldName].Assign(column);
			return PartialView("GridViewAgentDistributionListPartial", GridViewModelCustomActionCore(gridView, "GridViewAgentDistributionList"));
		}

		public ActionResult GridViewAgentDistributionListFilteringAction(GridViewColumnState column)
		{
			var gridView = GridViewExtension.GetViewModel("dxGridView");
			gridView.Columns[column.FieldName].Assign(column);
			return PartialView("GridViewAgentDistributionListPartial", GridViewModelCustomActionCore(gridView, "GridViewAgentDistributionList"));
		}

		#endregion

        public ActionResult AutomaticMode(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "", string option3 = "", string direction = "")
        {
            // Flips the flag, writes only the AutoMode property back to the server, and returns
            // the new value as JSON.
            _UserLockServer.AgentDistributionProperties.AutoMode = !_UserLockServer.AgentDistributionProperties.AutoMode;
            _UserLockServer.AgentDistributionProperties.SetInfo(AgentDistributionProperties.PropertyList.AutoMode);
            return Json(_UserLockServer.AgentDistributionProperties.AutoMode);
        }

        public ActionResult Properties(bool refresh = false, int widthBrowser = 0, string option = "", string option2 = "")
        {
            // Reloads the distribution properties from the server when a refresh is due, before
            // the view is built.
            refresh = IsRefreshBrowser(refresh, widthBrowser, option, option2);
            if (refresh)
            {
                UserLockServer.Refresh(ServerDataElement.AgentDistributionProperties);
            }

            Tuple<AgentDistributionProperties> model = new Tuple<AgentDistributionProperties>(UserLockServer.AgentDistributionProperties);
            return View(model);
        }

        [HttpPost]
        public ActionResult ApplyProperties(FormCollection collection)
        {
            if (Request.IsAjaxRequest())
            {
                try
                {
                    AgentDistributionProperties properties = UserLockServer.AgentDistributionProperties;

                    // Form keys are matched by reflection to property names of the same name; keys
                    // with no such property, or whose value is "value", are skipped.
                    foreach (string name in collection.AllKeys)
                    {
                        var property = properties.GetType().GetProperty(name);
                        if (property != null && collection[name] != "value")
                        {
                            // These two settings are stored as the opposite of the checkbox value.
                            if (name == "DisplayErrors" || name == "ProtectConsole")
                            {
                                property.SetValue(properties, !ParseCheckbox(collection[name]), null);
                            }
                            else if (property.PropertyType == typeof(bool))
                                property.SetValue(properties, ParseCheckbox(collection[name]), null);
                            else if (property.PropertyType.BaseType == typeof(Enum))
                                property.SetValue(properties, Convert.ChangeType(collection[name], typeof(int)), null);
                            else
                                property.SetValue(properties, Convert.ChangeType(collection[name], property.PropertyType), null);
                        }
                    }
                    // All changed properties are written back in one call after the loop; any
                    // exception is caught and its message returned as the JSON data.
                    properties.SetInfo(AgentDistributionProperties.PropertyList.All);
                    return Json(new { data = "Success apply" }, JsonRequestBehavior.AllowGet);
                }
                catch (Exception ex)
                {
                    return Json(new { data = ex.Message }, JsonRequestBehavior.AllowGet);
                }
            }
            else
            {
                // Requests that are not Ajax change nothing and get false.
                return Json(false);
            }
        }
    }
}
