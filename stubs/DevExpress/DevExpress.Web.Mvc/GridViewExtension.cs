// Stand-in for the DevExpress MVC grid extension (not served here): GridViewSettings (the grid's options, set in
// code), MVCxGridView (the ASPx grid rendered by MVC), GridViewExtension (Html.DevExpress().GridView(settings)
// .Bind(data) / .BindToCustomData(model) .GetHtml(); it runs the model's custom-binding handlers for the page
// it shows and renders the rows with the settings' row and cell events), and GetViewModel, which reads back
// the state the rendered grid sent with its links.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Web.ASPxGridView;

namespace DevExpress.Web.Mvc
{
    /// <summary>The route values of the actions that run each grid operation.</summary>
    public class GridViewCustomBindingRouteValuesCollection : Dictionary<GridViewOperationType, object>
    {
        public new void Add(GridViewOperationType operation, object routeValues)
        {
            this[operation] = routeValues;
        }
    }

    public class MVCxGridViewColumnCollection : GridViewColumnCollection
    {
    }

    public class GridViewSettings
    {
        public GridViewSettings()
        {
            Settings = new ASPxGridViewSettings();
            SettingsBehavior = new ASPxGridViewBehaviorSettings();
            SettingsDetail = new ASPxGridViewDetailSettings();
            SettingsLoadingPanel = new ASPxGridViewLoadingPanelSettings();
            SettingsPager = new ASPxGridViewPagerSettings();
            SettingsEditing = new ASPxGridViewEditingSettings();
            SettingsText = new ASPxGridViewTextSettings();
            Styles = new GridViewStyles();
            TotalSummary = new ASPxSummaryItemCollection();
            Columns = new MVCxGridViewColumnCollection();
            CommandColumn = new GridViewCommandColumn { Visible = false };
            ControlStyle = new Style();
            CustomBindingRouteValuesCollection = new GridViewCustomBindingRouteValuesCollection();
            Width = Unit.Empty;
        }

        public string Name { get; set; } = string.Empty;
        public string KeyFieldName { get; set; } = string.Empty;
        public string ClientInstanceName { get; set; } = string.Empty;
        public Unit Width { get; set; }

        /// <summary>The route values of the action that renders the grid again.</summary>
        public object CallbackRouteValues { get; set; }

        public GridViewCustomBindingRouteValuesCollection CustomBindingRouteValuesCollection { get; private set; }

        public Style ControlStyle { get; private set; }
        public ASPxGridViewSettings Settings { get; private set; }
        public ASPxGridViewBehaviorSettings SettingsBehavior { get; private set; }
        public ASPxGridViewDetailSettings SettingsDetail { get; private set; }
        public ASPxGridViewLoadingPanelSettings SettingsLoadingPanel { get; private set; }
        public ASPxGridViewPagerSettings SettingsPager { get; private set; }
        public ASPxGridViewEditingSettings SettingsEditing { get; private set; }
        public ASPxGridViewTextSettings SettingsText { get; private set; }
        public GridViewStyles Styles { get; private set; }
        public ASPxSummaryItemCollection TotalSummary { get; private set; }
        public MVCxGridViewColumnCollection Columns { get; private set; }
        public GridViewCommandColumn CommandColumn { get; private set; }

        public ASPxGridViewTableRowEventHandler HtmlRowCreated { get; set; }
        public ASPxGridViewTableRowEventHandler HtmlRowPrepared { get; set; }
        public ASPxGridViewTableDataCellEventHandler HtmlDataCellPrepared { get; set; }
        public ASPxGridViewTableCommandCellEventHandler HtmlCommandCellPrepared { get; set; }
        public ASPxGridViewColumnDisplayTextEventHandler CustomColumnDisplayText { get; set; }
        public EventHandler DataBound { get; set; }
        public EventHandler DataBinding { get; set; }
    }

    /// <summary>The grid an MVC view renders: an ASPxGridView whose rows come from a model's custom binding (the
    /// current page only) or from bound data, and whose links call the actions of the settings' routes.</summary>
    public class MVCxGridView : ASPxGridView.ASPxGridView
    {
        List<object> customRows;
        int customStart;
        int customTotal;
        ArrayList summaryValues;

        internal GridViewSettings GridSettings { get; set; }
        internal GridViewModel Model { get; set; }

        /// <summary>The number of grouped columns (the grid shows no group rows).</summary>
        public int GroupCount
        {
            // This stub always gives 0 and never builds group rows, unlike the DevExpress grid,
            // which groups rows by the columns given a group index.
            get { return 0; }
        }

        /// <summary>The group level of a row: data rows are at GroupCount.</summary>
        public int GetRowLevel(int visibleIndex)
        {
            // The visibleIndex argument is ignored in this stub, and every row reports level 0;
            // DevExpress gives group rows their own levels.
            return GroupCount;
        }

        internal void SetCustomData(List<object> rows, int start, int total, ArrayList summaries)
        {
            customRows = rows;
            customStart = start;
            customTotal = total;
            summaryValues = summaries;
        }

        internal void UseSettings(GridViewSettings settings)
        {
            GridSettings = settings;
            AdoptSettings(settings.SettingsPager, settings.Settings, settings.SettingsBehavior, settings.SettingsDetail, settings.SettingsLoadingPanel,
                settings.SettingsEditing, settings.SettingsText, settings.Styles, settings.TotalSummary);
        }

        internal void RaiseDataBound()
        {
            OnDataBound(EventArgs.Empty);
        }

        protected override void PrepareRows()
        {
            if (RowsPrepared)
            {
                return;
            }
            if (customRows != null)
            {
                SetRows(customRows, customStart, customTotal);
                return;
            }
            base.PrepareRows();
        }

        protected override object GetTotalSummaryValue(ASPxSummaryItem item)
        {
            if (customRows == null || Model == null)
            {
                return base.GetTotalSummaryValue(item);
            }
            if (summaryValues == null)
            {
                return null;
            }
            List<GridViewSummaryItemState> states = Model.TotalSummary.ToList();
            int index = states.FindIndex(s => s.FieldName == item.FieldName && s.SummaryType == item.SummaryType);
            if (index < 0)
            {
                return null;
            }
            if (summaryValues.Count == states.Count)
            {
                return summaryValues[index];
            }
            // Handlers may give no value for some items (custom ones): the values then belong to the other items in order.
            int position = states.Take(index).Count(s => s.SummaryType != SummaryItemType.Custom);
            return item.SummaryType != SummaryItemType.Custom && position < summaryValues.Count ? summaryValues[position] : null;
        }

        /// <summary>The URL of the action that runs a grid operation, with the grid's state and the operation's values.</summary>
        protected override string CommandHref(string argument)
        {
            HttpContext context = HttpContext.Current;
            if (GridSettings == null || context == null)
            {
                return "#";
            }
            string[] parts = argument.Split(new char[] { '|' }, 2);
            int number;
            int.TryParse(parts.Length > 1 ? parts[1] : string.Empty, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
            GridViewOperationType operation;
            List<KeyValuePair<string, string>> query = new List<KeyValuePair<string, string>>();
            switch (parts[0])
            {
                case "PAGE":
                    operation = GridViewOperationType.Paging;
                    query.Add(Pair("PageIndex", number));
                    query.Add(Pair("PageSize", SettingsPager.PageSize));
                    break;
                case "PAGESIZE":
                    operation = GridViewOperationType.Paging;
                    query.Add(Pair("PageIndex", 0));
                    query.Add(Pair("PageSize", number));
                    break;
                case "SORT":
                    operation = GridViewOperationType.Sorting;
                    GridViewDataColumn column = number >= 0 && number < Columns.Count ? Columns[number] as GridViewDataColumn : null;
                    if (column == null)
                    {
                        return "#";
                    }
                    ColumnSortOrder next = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                    query.Add(new KeyValuePair<string, string>("FieldName", column.FieldName));
                    query.Add(new KeyValuePair<string, string>("SortOrder", next.ToString()));
                    query.Add(new KeyValuePair<string, string>("reset", "true"));
                    break;
                case "CLEARFILTER":
                case "APPLYFILTER":
                    operation = GridViewOperationType.Filtering;
                    break;
                default:
                    return "#";
            }
            object routeValues;
            if (!GridSettings.CustomBindingRouteValuesCollection.TryGetValue(operation, out routeValues))
            {
                routeValues = GridSettings.CallbackRouteValues;
            }
            if (routeValues == null)
            {
                return "#";
            }
            UrlHelper url = new UrlHelper(context.Request.RequestContext);
            string path = url.RouteUrl(new RouteValueDictionary(routeValues)) ?? "#";
            if (Model != null)
            {
                query.Add(new KeyValuePair<string, string>(GridViewExtension.StateKey(ID), GridViewExtension.EncodeState(Model)));
            }
            StringBuilder href = new StringBuilder(path);
            char separator = path.IndexOf('?') >= 0 ? '&' : '?';
            foreach (KeyValuePair<string, string> pair in query)
            {
                href.Append(separator).Append(HttpUtility.UrlEncode(pair.Key)).Append('=').Append(HttpUtility.UrlEncode(pair.Value));
                separator = '&';
            }
            return href.ToString();
        }

        static KeyValuePair<string, string> Pair(string name, int value)
        {
            return new KeyValuePair<string, string>(name, value.ToString(CultureInfo.InvariantCulture));
        }

        protected override void RenderHiddenFields(HtmlTextWriter writer)
        {
            base.RenderHiddenFields(writer);
            if (Model != null)
            {
                writer.Write("<input type=\"hidden\" name=\"" + HttpUtility.HtmlAttributeEncode(GridViewExtension.StateKey(ID)) + "\" value=\""
                    + HttpUtility.HtmlAttributeEncode(GridViewExtension.EncodeState(Model)) + "\" />");
            }
        }
    }

    public class GridViewExtension
    {
        readonly GridViewSettings settings;
        object boundData;
        GridViewModel model;

        public GridViewExtension(GridViewSettings settings, ViewContext viewContext)
        {
            // The viewContext argument is ignored in this stub; the grid reads the request through
            // HttpContext.Current instead.
            this.settings = settings;
        }

        internal static string StateKey(string name)
        {
            return name + "$State";
        }

        internal static string EncodeState(GridViewModel state)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(state.SaveState())).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        static GridViewModel DecodeState(string text)
        {
            string base64 = text.Replace('-', '+').Replace('_', '/');
            base64 += new string('=', (4 - base64.Length % 4) % 4);
            return GridViewModel.LoadState(Encoding.UTF8.GetString(Convert.FromBase64String(base64)));
        }

        /// <summary>The state of the grid <paramref name="name"/> that the request carries (sent by the rendered
        /// grid's form field or links), or null when the request has none.</summary>
        public static GridViewModel GetViewModel(string name)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                return null;
            }
            string text = context.Request.Form[StateKey(name)] ?? context.Request.QueryString[StateKey(name)];
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            try
            {
                return DecodeState(text);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>Shows the rows of <paramref name="dataObject"/> (an enumerable, a DataTable ...); the grid pages
        /// and sorts them itself.</summary>
        public GridViewExtension Bind(object dataObject)
        {
            boundData = dataObject;
            return this;
        }

        /// <summary>Shows the page of rows the model's custom-binding handlers give.</summary>
        public GridViewExtension BindToCustomData(GridViewModel viewModel)
        {
            model = viewModel;
            return this;
        }

        internal MVCxGridView CreateGrid()
        {
            MVCxGridView grid = new MVCxGridView();
            grid.ID = string.IsNullOrEmpty(settings.Name) ? "gridView" : settings.Name;
            grid.UseSettings(settings);
            grid.ClientInstanceName = settings.ClientInstanceName;
            grid.ControlStyle.CopyFrom(settings.ControlStyle);
            grid.Width = settings.Width;
            grid.KeyFieldName = !string.IsNullOrEmpty(settings.KeyFieldName) ? settings.KeyFieldName : model == null ? string.Empty : model.KeyFieldName;

            if (settings.CommandColumn.Visible)
            {
                grid.Columns.Add(settings.CommandColumn);
            }
            foreach (GridViewColumn column in settings.Columns.ToList())
            {
                grid.Columns.Add(column);
            }
            if (settings.Columns.Count == 0 && model != null)
            {
                foreach (GridViewColumnState state in model.Columns)
                {
                    grid.Columns.Add(state.FieldName);
                }
            }

            if (settings.HtmlRowCreated != null) grid.HtmlRowCreated += settings.HtmlRowCreated;
            if (settings.HtmlRowPrepared != null) grid.HtmlRowPrepared += settings.HtmlRowPrepared;
            if (settings.HtmlDataCellPrepared != null) grid.HtmlDataCellPrepared += settings.HtmlDataCellPrepared;
            if (settings.HtmlCommandCellPrepared != null) grid.HtmlCommandCellPrepared += settings.HtmlCommandCellPrepared;
            if (settings.CustomColumnDisplayText != null) grid.CustomColumnDisplayText += settings.CustomColumnDisplayText;
            if (settings.DataBinding != null) grid.DataBinding += settings.DataBinding;
            if (settings.DataBound != null) grid.DataBound += settings.DataBound;

            if (model != null)
            {
                BindModel(grid);
            }
            else
            {
                GridViewModel posted = GetViewModel(grid.ID);
                if (posted != null)
                {
                    grid.PageIndex = posted.Pager.PageIndex;
                    ApplySorting(grid, posted);
                }
                if (boundData != null)
                {
                    grid.DataSource = boundData;
                    grid.DataBind();
                    if (grid.Columns.Count == 0)
                    {
                        AddColumnsOf(grid);
                    }
                }
                else
                {
                    grid.RaiseDataBound();
                }
            }
            return grid;
        }

        static void AddColumnsOf(MVCxGridView grid)
        {
            object first = grid.GetRow(0);
            if (first == null)
            {
                return;
            }
            foreach (System.ComponentModel.PropertyDescriptor property in System.ComponentModel.TypeDescriptor.GetProperties(first))
            {
                grid.Columns.Add(property.Name);
            }
        }

        static void ApplySorting(MVCxGridView grid, GridViewModel state)
        {
            foreach (GridViewColumnState column in state.Columns)
            {
                foreach (GridViewColumn gridColumn in grid.Columns)
                {
                    GridViewDataColumn data = gridColumn as GridViewDataColumn;
                    if (data != null && data.FieldName == column.FieldName)
                    {
                        data.SortIndex = column.SortIndex;
                        data.SortOrder = column.SortOrder;
                    }
                }
            }
        }

        /// <summary>Runs the model's custom-binding handlers for the rows the grid shows: the row count, then the
        /// rows of the current page (all rows when the pager shows all records), then the total summaries.</summary>
        void BindModel(MVCxGridView grid)
        {
            grid.Model = model;
            foreach (GridViewColumn column in grid.Columns)
            {
                GridViewDataColumn data = column as GridViewDataColumn;
                if (data != null && !string.IsNullOrEmpty(data.FieldName) && !model.Columns.Any(c => c.FieldName == data.FieldName))
                {
                    model.Columns.Add(data.FieldName);
                }
            }
            ApplySorting(grid, model);
            if (model.Pager.PageSize > 0)
            {
                grid.SettingsPager.PageSize = model.Pager.PageSize;
            }
            if (model.Pager.Paging)
            {
                grid.SettingsPager.Mode = GridViewPagerMode.ShowPager;
            }
            if (!model.IsCustomBinding)
            {
                grid.PageIndex = model.Pager.PageIndex;
                if (boundData != null)
                {
                    grid.DataSource = boundData;
                    grid.DataBind();
                }
                else
                {
                    grid.RaiseDataBound();
                }
                return;
            }
            if (settings.DataBinding != null)
            {
                settings.DataBinding(grid, EventArgs.Empty);
            }
            GridViewCustomBindingGetDataRowCountArgs countArgs = new GridViewCustomBindingGetDataRowCountArgs(model);
            model.GetDataRowCount(countArgs);
            int total = Math.Max(0, countArgs.DataRowCount);

            bool all = grid.SettingsPager.Mode == GridViewPagerMode.ShowAllRecords || grid.SettingsPager.PageSize <= 0;
            int pageSize = grid.SettingsPager.PageSize;
            int pageIndex = Math.Max(0, model.Pager.PageIndex);
            if (!all)
            {
                int pages = Math.Max(1, (total + pageSize - 1) / pageSize);
                if (pageIndex >= pages)
                {
                    pageIndex = pages - 1;
                }
            }
            else
            {
                pageIndex = 0;
            }
            model.Pager.PageIndex = pageIndex;
            grid.PageIndex = pageIndex;
            int start = all ? 0 : pageIndex * pageSize;
            int count = all ? total : Math.Min(pageSize, Math.Max(0, total - start));

            // In this stub the group list stays empty, so custom-binding handlers never receive
            // group information; DevExpress fills it when the grid is grouped.
            List<GridViewGroupInfo> groups = new List<GridViewGroupInfo>();
            GridViewCustomBindingGetDataArgs dataArgs = new GridViewCustomBindingGetDataArgs(model, groups, start, count);
            model.GetData(dataArgs);
            List<object> rows = new List<object>();
            if (dataArgs.Data != null)
            {
                foreach (object row in dataArgs.Data)
                {
                    rows.Add(row);
                }
            }

            ArrayList summaries = null;
            if (model.GetSummaryValues != null && model.TotalSummary.Count > 0)
            {
                GridViewCustomBindingGetSummaryValuesArgs summaryArgs = new GridViewCustomBindingGetSummaryValuesArgs(model, groups, model.TotalSummary.ToList());
                model.GetSummaryValues(summaryArgs);
                summaries = summaryArgs.Data;
            }
            grid.SetCustomData(rows, start, total, summaries);
            if (grid.Columns.Count == 0)
            {
                AddColumnsOf(grid);
            }
            grid.RaiseDataBound();
        }

        /// <summary>The grid's HTML.</summary>
        public MvcHtmlString GetHtml()
        {
            MVCxGridView grid = CreateGrid();
            if (!grid.Visible)
            {
                return MvcHtmlString.Empty;
            }
            using (StringWriter text = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (HtmlTextWriter writer = new HtmlTextWriter(text))
                {
                    grid.RenderControl(writer);
                }
                return MvcHtmlString.Create(text.ToString());
            }
        }

        public override string ToString()
        {
            return GetHtml().ToHtmlString();
        }
    }

    /// <summary>The model binder of the DevExpress editors: besides the default binding, reads the check states
    /// that check boxes post ("on", "C" checked, "U" unchecked) into bool values.</summary>
    public class DevExpressEditorsBinder : DefaultModelBinder
    {
        public override object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            Type type = bindingContext.ModelType;
            if (type == typeof(bool) || type == typeof(bool?))
            {
                ValueProviderResult result = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
                if (result != null)
                {
                    string value = result.AttemptedValue;
                    if (string.Equals(value, "on", StringComparison.OrdinalIgnoreCase) || value == "C")
                    {
                        return true;
                    }
                    if (string.Equals(value, "off", StringComparison.OrdinalIgnoreCase) || value == "U")
                    {
                        return false;
                    }
                }
            }
            return base.BindModel(controllerContext, bindingContext);
        }
    }
}

namespace DevExpress.Web.Mvc.UI
{
    using global::DevExpress.Web.Mvc;

    /// <summary>What Html.DevExpress() returns: the factory of the DevExpress extensions.</summary>
    public class ExtensionsFactory
    {
        readonly HtmlHelper html;

        public ExtensionsFactory(HtmlHelper html)
        {
            this.html = html;
        }

        public GridViewExtension GridView(GridViewSettings settings)
        {
            return new GridViewExtension(settings, html == null ? null : html.ViewContext);
        }

        public GridViewExtension GridView(Action<GridViewSettings> method)
        {
            GridViewSettings settings = new GridViewSettings();
            method(settings);
            return GridView(settings);
        }
    }

    public static class HtmlHelperExtension
    {
        public static ExtensionsFactory DevExpress(this HtmlHelper html)
        {
            return new ExtensionsFactory(html);
        }
    }
}
