/*
 * Shows a server dashboard of four pie charts (users, sessions, machines, agent distribution) and
 * builds the side action panel that goes with it. On load, on refresh, on the Refresh action and
 * on a connection change, UpdateDashboard asks the server object for fresh session and agent data,
 * then DisplayPieStatistic fills each chart from the matching statistic array, picking the data by
 * the chart's Name. The server object is always read through _ServerConfig, so that field must be
 * set before any status, action or chart code runs. The action panel is rebuilt as a whole by
 * PrepareActionItems, and the selection group is swapped whenever the tree selection or focus
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraCharts;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.DocumentForms;

namespace ObtaTia.UserLockLibrary.Controls
{
    internal partial class ServerControl : ObtaTia.DocumentLibrary.Controls.NodeContainerControl
    {
        /// <summary>
        /// Holds the group added for a single Agent Distribution selection, or null when the
        /// selection does not qualify.
        /// </summary>
        private NavBarGroup _NavBarGroupSelected;
        private ServerConfig _ServerConfig;

        #region Constructors

        public ServerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// _ServerConfig is assigned before InitializeComponent and before the status text is set,
        /// because ServerConnection reads through it.
        /// </summary>
        public ServerControl(ServerConfig serverConfig)
        {
            _ServerConfig = serverConfig;

            InitializeComponent();
            
            labelControlStatus.Text = ServerConnection.Connected ? Properties.Resources.Connected : Properties.Resources.Disconnected;

            headerControl.LabelServerNameVisible = true;
            headerControl.LabelServerName = labelControlStatus.Text;
        }
        #endregion

        #region NodeControl Overrides
        /// <summary>
        /// Clears the panel, then adds the group named after the header label, its config actions
        /// and the selection group; View and Print groups are added only while connected, so a
        /// disconnected server offers no refresh or print.
        /// </summary>
        public override void PrepareActionItems()
        {
            ActionPanelHelper.Clear();

            NavBarGroup group = ActionPanelHelper.AddActionGroup(this.labelControlName.Text);
            PrepareConfigActions(group);
            AddActionsForSelectedObjects();

            if (UserLockServer.Connected)
            {
                NavBarGroup ogView = ActionPanelHelper.AddActionGroup(Properties.Resources.View);
                ActionPanelHelper.AddActionItem(ogView, Properties.Resources.Refresh, OnRefresh, -1);

                AddActionsForPrint();
            }
        }

        private void OnRefresh(object sender, EventArgs e)
        {
            UpdateDashboard();
        }

        public override void RefreshView()
        {
            UpdateDashboard();
        }

        private readonly List<ActionMenuItem> _PrintActions = new List<ActionMenuItem>();

        /// <summary>
        /// The list is cleared first so that each rebuild of the action panel registers exactly one
        /// print entry.
        /// </summary>
        private void AddActionsForPrint()
        {
            _PrintActions.Clear();
            _PrintActions.Add(new ActionMenuItem("Print graph", Properties.Resources.PrintDashboard, OnPrintDashboard, OnPrintDashboard));
            ActionPanelHelper.PrepareActionGroup(Properties.Resources.Print, _PrintActions);
        }

        /// <summary>
        /// The tree is hidden, the actions are built and the charts are drawn on every load.
        /// </summary>
        private void ServerControl_Load(object sender, EventArgs e)
        {
            Global.LaunchPluginSurvey("UL_SERVER_DASHBOARD_DISPLAY");
            treeListNodes.Visible = false; // No node display for this control.

            PrepareActionItems();
            UpdateDashboard();
        }
        #endregion

        /// <summary>
        /// The HourGlass is disposed on leaving the using block, including the early return when
        /// disconnected; any exception is reported instead of being raised.
        /// </summary>
        private void UpdateDashboard()
        {
			try
			{
				using (new HourGlass())
				{
					if (!UserLockServer.Connected)
					{
						tableLayoutPanelBase.Visible = false;
						return;
					}

					tableLayoutPanelBase.Visible = true;

					// Both data elements are requested in one call before any chart reads its
					// statistics.
					UserLockServer.Refresh(ServerDataElement.UserSessions | ServerDataElement.AgentDistribution);

					DisplayPieStatistic(chartControlUserStatistic);
					DisplayPieStatistic(chartControlSessionStatistic);

					// Row heights are percentages (set up in the designer), so 100/0 gives the
					// whole area to the user and session charts and collapses the machine and
					// agent row, whose charts are then left without new data.
					if (UserLockServer.ServerType == ServerMode.Backup || UserLockServer.ServerType == ServerMode.StandaloneTS)
					{
						tableLayoutPanelBase.RowStyles[0].Height = 100;
						tableLayoutPanelBase.RowStyles[1].Height = 0;
					}
					else
					{
						tableLayoutPanelBase.RowStyles[0].Height = 50;
						tableLayoutPanelBase.RowStyles[1].Height = 50;
						DisplayPieStatistic(chartControlMachineStatistic);
						DisplayPieStatistic(chartControlAgentStatistic);
					}
				}
			}
			catch (Exception e)
			{
				Global.DisplayException(e);
			}
        }

        /// <summary>
        /// The chart's Name selects the data source, title and unit; any exception hides the chart
        /// rather than reaching the caller.
        /// </summary>
        private void DisplayPieStatistic(ChartControl chartControl)
        {
            try
            {
                UserLockServer.Statistic[] statistics = null;
                string titleStatistic = string.Empty;
                string statUnit = string.Empty;

                if (UserLockServer.Connected)
                {
                    switch (chartControl.Name)
                    {
                        case "chartControlUserStatistic":
                            statistics = UserLockGlobal.TranslateStatistic(UserLockServer.UserStatistics);
                            titleStatistic = Properties.Resources.UserStatistic;
                            statUnit = Properties.Resources.Statistic_Users;
                            break;
                        case "chartControlSessionStatistic":
                            statistics = UserLockGlobal.TranslateStatistic(UserLockServer.SessionStatistics);
                            titleStatistic = Properties.Resources.SessionBreakdown.ToUpper();
                            statUnit = Properties.Resources.Statistic_Sessions;
                            break;
                        case "chartControlMachineStatistic":
                            statistics = UserLockGlobal.TranslateStatistic(UserLockServer.MachineStatistics);
                            titleStatistic = Properties.Resources.MachineStatistic;
                            statUnit = Properties.Resources.Statistic_Computers;
                            break;
                        case "chartControlAgentStatistic":
                            statistics = UserLockGlobal.TranslateStatistic(UserLockServer.AgentDistributionStatistics);
                            titleStatistic = Properties.Resources.AgentStatistic;
                            statUnit = Properties.Resources.Statistic_Computers;
                            break;
                        default:
                            statUnit = Properties.Resources.Statistic_Computers;
                            break;
                    }

                    // Entries 0 and 4 form the normal one-line title; all five entries, with blank
                    // lines around the no-data text, are used only when the total is zero.
                    string[] statTitles = new[]
				    {
					    titleStatistic.ToUpper(),
					    string.Empty,
					    string.Format("{0}", Properties.Resources.NoDataToDisplay),
					    string.Empty,
					    string.Format("{0}{3} {1} {2}", 
                            Properties.Resources.Total.ToUpper(), 
                            statistics[0].Total, 
                            statUnit.ToUpper(),
                            Properties.Resources.DoubleDot)
				    };

                    chartControl.Titles[0].Text = statTitles[0] + "  -  " + statTitles[4];
                    chartControl.Titles[0].Font = new Font(AppearanceObject.DefaultFont.FontFamily, 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
                    chartControl.Titles[0].TextColor = Color.FromArgb(83, 87, 90);
                    chartControl.Titles[0].WordWrap = true;

                    // Doubled braces survive string.Format as chart placeholders, so with 12 users
                    // the legend reads the argument, the DoubleDot text, then "12" and the users
                    // unit.
                    chartControl.Series[0].LegendPointOptions.Pattern = string.Format("{{A}}{1} {{V}} {0}", statUnit, Properties.Resources.DoubleDot);
                    
                    // An empty chart shows the multi-line title and returns early, skipping the
                    // point filtering and the label, legend and palette styling below.
                    if (statistics[0].Total == 0)
                    {
                        ((MultilineTitle)chartControl.Titles[0]).Lines = statTitles;
                        return;
                    }

                    // Points with a zero count are dropped so no empty slice or label is drawn;
                    // the filtered list replaces the designer's binding source as the data source.
                    List<UserLockServer.Statistic> statisticList = new List<UserLockServer.Statistic>();
                    foreach (UserLockServer.Statistic statistic in statistics)
                    {
                        if (statistic.Count != 0)
                        {
                            statisticList.Add(statistic);
                        }
                    }
                    
                    chartControl.DataSource = statisticList;

                    // Removes the series title that the designer attaches to the machine chart's
                    // pie view once real data is shown.
                    if (((PieSeriesView)chartControl.Series[0].View).Titles.Count > 0)
                    {
                        ((PieSeriesView)chartControl.Series[0].View).Titles.Clear();
                    }
                }
                
                chartControl.Legend.Visible = false;
                
                chartControl.Series[0].Label.Font = new Font(AppearanceObject.DefaultFont.FontFamily, 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
                chartControl.Series[0].Label.Antialiasing = true;
                chartControl.Series[0].Label.Border.Visible = false;
                chartControl.Series[0].Label.PointOptions.Pattern = "{A}: {V}";
                // Slices are ordered by value, largest first.
                chartControl.Series[0].SeriesPointsSorting = SortingMode.Descending;

                ((PieSeriesLabel)chartControl.Series[0].Label).Position = PieSeriesLabelPosition.TwoColumns;
                {
                    Palette myPalette = new Palette("MyPalette",
                        new PaletteEntry(Color.FromArgb(170, 205, 82), Color.FromArgb(115, 167, 30)), //170 205 82, 115 167 30
                        new PaletteEntry(Color.FromArgb(247, 224, 135), Color.FromArgb(232, 169, 38)), // 247 224 135, 232 169 38
                        new PaletteEntry(Color.FromArgb(209, 174, 140), Color.FromArgb(172, 121, 79)), //209 174 140, 172 121 79
                        new PaletteEntry(Color.FromArgb(176, 150, 126), Color.FromArgb(144, 114, 87)), //176 150 126, 144 114 87
                        new PaletteEntry(Color.FromArgb(126, 134, 166), Color.FromArgb(97, 106, 140)), //126 134 166, 97 106 140
                        new PaletteEntry(Color.FromArgb(161, 187, 210), Color.FromArgb(124, 157, 187)));  //161 187 210, 124 157 187

                    // The palette is registered only once per chart, since the name check stops a
                    // later refresh from adding it again.
                    if (Array.IndexOf(chartControl.PaletteRepository.RegisteredPaletteNames, "MyPalette") < 0)
                        chartControl.PaletteRepository.Add("MyPalette", myPalette);
                    chartControl.PaletteName = "MyPalette";

                    chartControl.ObjectHotTracked += chartControl_ObjectHotTracked;
                    // Visibility follows the connection state, so a disconnected server leaves
                    // every chart that reaches this line hidden.
                    chartControl.Visible = UserLockServer.Connected;
                }
            }
            catch (Exception)
            {
                chartControl.Visible = false;
            }
        }

        /// <summary>
        /// Shows a hint with the hovered slice's value as an integer plus a unit chosen from the
        /// chart's Name; machine and agent charts fall through to the computers unit, and leaving a
        /// slice hides the hint.
        /// </summary>
        private void chartControl_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {
            var point = e.AdditionalObject as SeriesPoint;
            if (point != null)
            {
                ChartControl cht = sender as ChartControl;
                string objName = string.Empty;
                switch (cht.Name)
                {
                    case "chartControlUserStatistic":
                        objName = Properties.Resources.Statistic_Users;
                        break;
                    case "chartControlSessionStatistic":
                        objName = Properties.Resources.Statistic_Sessions;
                        break;
                    default:
                        objName = Properties.Resources.Statistic_Computers;
                        break;
                }
                toolTipController.ShowHint(Convert.ToInt32(point.Values[0]).ToString() + " " + objName, Cursor.Position);
            }
            else
            {
                toolTipController.HideHint();
            }
        }

        /// <summary>
        /// Updates the label first, then rebuilds the actions (which depend on Connected), reloads
        /// the list and redraws the charts.
        /// </summary>
        public void UpdateConnectionStatus()
        {
            labelControlStatus.Text = ServerConnection.Connected ? Properties.Resources.Connected : Properties.Resources.Disconnected;
            PrepareActionItems();
			RefreshList();
            UpdateDashboard();
        }

        /// <summary>
        /// Any group at index 1 is removed first, so an earlier selection group is not left behind;
        /// a new one is added only when exactly one node is selected and its Name equals the Agent
        /// Distribution resource text.
        /// </summary>
        private void AddActionsForSelectedObjects()
        {
            if (ActionPanelHelper.NavBarControl.Groups.Count >= 2)
            {
                ActionPanelHelper.NavBarControl.Groups.Remove(ActionPanelHelper.NavBarControl.Groups[1]);
            }

            if (treeListNodes.Selection.Count == 1 && (string)treeListNodes.Selection[0].GetValue("Name") == Properties.Resources.AgentDistribution)
            {
                _NavBarGroupSelected = AddNavBarGroupSelected();
                ActionPanelHelper.AddActionItem(_NavBarGroupSelected, Properties.Resources.Properties, OnPropertiesServer, -1);
            }
            else
            {
                _NavBarGroupSelected = null;
            }
        }

        /// <summary>
        /// Prints this whole control through a custom report.
        /// </summary>
        private void OnPrintDashboard(object sender, EventArgs e)
        {
            Global.LaunchPluginSurvey("UL_SERVER_DASHBOARD_PRINT");
            PrintCustomHelper printObj = new PrintCustomHelper(this);
            printObj.PrintAllInCustomReport();
        }

        #region TreeListNodes
        protected override void treeListNodes_SelectionChanged(object sender, EventArgs e)
        {
            AddActionsForSelectedObjects();
        }

        protected override void treeListNodes_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            AddActionsForSelectedObjects();
        }
        #endregion
        
        #region Action List Events
        /// <summary>
        /// Opens the property sheet for the server held by the current configuration.
        /// </summary>
        private void OnPropertiesServer(object sender, NavBarLinkEventArgs e)
        {
            DisplayPropertySheet(new ServerPropertiesConfig(_ServerConfig.UserLockServer));
        }
        #endregion

        /// <summary>
        /// Returns null when there is no server object rather than reading its connection.
        /// </summary>
        public UlConnection ServerConnection
        {
            get { return UserLockServer == null ? null : UserLockServer.Connection; }
        }

        public UserLockServer UserLockServer
        {
            get { return _ServerConfig.UserLockServer; }
        }

        public ServerConfig ServerConfig
        {
            get { return _ServerConfig; }
            set { _ServerConfig = value; }
        }

        /// <summary>
        /// The document form is created by the item itself and given the item as its configuration
        /// before being shown.
        /// </summary>
        protected void DisplayPropertySheet(ServerItemConfigBase serverItem)
        {
            var documentForm = serverItem.GetDocumentForm();
            documentForm.DocumentConfig = (DocumentConfiguration)serverItem;
            documentForm.ShowDocument();
        }

		private void xtraScrollableControlBase_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the chart grid 17 pixels smaller than the scrollable area in each direction,
			// so an 800x600 area gives a 783x583 grid; the grid's minimum size of 680x480 still
			// applies.
			tableLayoutPanelBase.Size = new System.Drawing.Size(xtraScrollableControlBase.Width - 17, xtraScrollableControlBase.Height - 17);
		}
	}
}
