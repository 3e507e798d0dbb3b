/*
 * Hosts the editor control for a selected tree node and turns the edited settings into a shown
 * document, a saved file or a scheduled task action. DisplayControl swaps the control in the upper
 * split panel and records it in the static CurrentControl, which the save, load, refresh and
 * action-panel code then work through. DisplayDocument and the schedule handler both serialize
 * that control's sections to XML with SaveSections: the first feeds the XML to a new or reused MDI
 * document page, the second writes it into a task configuration file. ReadyNotification and
 * PrepareActionItems keep the toolbar buttons and navigation-bar actions in step with each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using ObtaTia.DocumentLibrary.DocumentConfigurations;
using DevExpress.Utils;
using ObtaTia.DocumentLibrary.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;


namespace ObtaTia.DocumentLibrary.DocumentForms
{
	public partial class ConfigForm : DocumentForm
	{
		/// <summary>
		/// Static, so one value is shared by every ConfigForm instance; whichever form last ran
		/// DisplayControl decides which control the others refresh, save and load through.
		/// </summary>
		public static NodeControl CurrentControl;
		protected TreeListNode _TreeViewNode;

		/// <summary>
		/// Navigation-bar links filled in by PrepareActionItems through ref; ReadyNotification
		/// copies the toolbar button states onto them when they exist.
		/// </summary>
		private NavBarItem navbarDocActions;
		private NavBarItem navbarLaunch;
		private NavBarItem navbarDocSchedule;

		public ConfigForm()
		{
			InitializeComponent();
			// Set after InitializeComponent so it replaces what the designer code set;
			// DisplayControl uses this value as the splitter position for controls that fill the
			// panel.
			_SplitterPositionBackup = 200;
		}

		/// <summary>
		/// Searches the open MDI pages for a non-busy form of the given type. The first match is
		/// kept as a fallback, and a later match whose caption equals the title replaces it and
		/// stops the search. The search is skipped when one page or none is open, so the result is
		/// then null and existingPageIndex stays -1.
		/// </summary>
		DocumentForm FindChildPageForm(Type configType, string title, out int existingPageIndex)
		{
			DocumentForm existingPageForm = null;
			existingPageIndex = -1;

			if (_MdiManager.Pages.Count > 1)
			{
				for (int i = 0; i < _MdiManager.Pages.Count; i++)
				{
					DocumentForm docForm = _MdiManager.Pages[i].MdiChild as DocumentForm;
					if (docForm.GetType() == configType && docForm.IsBusy == false)
					{
						if (existingPageForm == null)
						{
							existingPageIndex = i;
							existingPageForm = docForm;
						}
						else if (docForm.Text == title)
						{
							existingPageIndex = i;
							existingPageForm = docForm;
							break;
						}
					}
				}
			}

			return existingPageForm;
		}

		/// <summary>
		/// Serializes the current sections to XML, loads them into DocumentConfig and shows the
		/// result on a document page. With newTab false an existing matching page is reused and
		/// selected; otherwise the config creates a new form. Nothing is shown when DisplayWarning
		/// returns false.
		/// </summary>
		void DisplayDocument(bool newTab)
		{
			try
			{
				XmlDocument xmlDoc;

				// Builds a fresh XmlDocument from the sections; the later edits to the
				// Configuration node apply only to this copy.
				SaveSections(out xmlDoc, true);

				XmlNode configNode = xmlDoc.SelectSingleNode("Configuration");
				if (configNode != null)
				{
					// DocConfigInfo nodes keep the display name from the saved sections; other
					// nodes take it from the tree's Name column.
					if (!(TreeViewNode.Tag is DocConfigInfo))
					{
						XmlDataHelper.WriteString(configNode, "DisplayName", (string)TreeViewNode.GetDisplayText("Name"));
					}
					XmlDataHelper.WriteString(configNode, "InternalName", (string)TreeViewNode.GetDisplayText("Key"));
				}

				// try to find existing page first, if not found create new form

				if ((DocumentConfig == null) || (string.IsNullOrEmpty(DocumentConfig.ConfigurationFile)))
					DocumentConfig = DocumentTreeHelper.BuildDocumentConfig(XmlDataHelper.ReadString(configNode, "SelectedDocument"));

				// Loads the freshly built XML whether DocumentConfig was rebuilt just above or
				// already existed, so the shown document always reflects the current edits.
				DocumentConfig.Load(xmlDoc);

				if (!DocumentConfig.DisplayWarning())
					return;

				SendStatsToServer(true, DocumentConfig.GetType().Name);

				int existingPageIndex;
				DocumentForm existingPageForm = FindChildPageForm(DocumentConfig.GetDocumentFormType(), DocumentConfig.Title, out existingPageIndex);
				// A found page is reused only for a same-tab request; a new-tab request always
				// gets a new form even when a match exists.
				bool reuseForm = (!newTab && (existingPageForm != null));

				DocumentForm docForm = reuseForm ? existingPageForm : DocumentConfig.GetDocumentForm();

				docForm.DocumentConfig = DocumentConfig;
				docForm.MdiParent = MdiParent;

				docForm.FormViewMode = DocumentForm.ViewMode.DocOnly;

				docForm.Show();

				int imageIndex = DocumentConfig.IconIndex;
				// A non-negative icon index takes precedence; -1 means the config supplies an
				// image instead.
				if (imageIndex != -1)
					_MdiManager.Pages[docForm].ImageIndex = imageIndex;
				else
					_MdiManager.Pages[docForm].Image = DocumentConfig.Icon;

				if (reuseForm)
					_MdiManager.SelectedPage = _MdiManager.Pages[existingPageIndex];

				// Subscribing only for new forms keeps a reused form from getting the same
				// NotifyCompleted handler a second time on each launch.
				if (!reuseForm)
					docForm.NotifyCompleted += this.NotifyCompleted;
				docForm.ShowDocument(xmlDoc);

				NotifyStarted();

				return;
			}
			catch (Exception exc)
			{
				// Format errors show only their message in a plain box; any other exception goes
				// through the global exception display.
				if (exc is FormatException)
					XtraMessageBox.Show(exc.Message, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					Global.DisplayException(exc);
			}
		}

		/// <summary>
		/// Launches the document when the config has a document form type, otherwise refreshes the
		/// current control. A throw from GetDocumentFormType is swallowed and treated like a null
		/// type, so the refresh path is taken.
		/// </summary>
		protected override void barButtonItemDisplay_ItemClick(object sender, EventArgs e)
		{
			Type documentFormType = null;
			try
			{
				documentFormType = DocumentConfig.GetDocumentFormType(); //sometimes GetDocumentFormType throws exception
			}
			catch
			{ }

			if (documentFormType != null)
			{
				DisplayDocument(false);
			}
			else if (CurrentControl != null)
			{
				CurrentControl.RefreshView();
			}
		}

		protected override void barButtonItemDisplay_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The cast picks the EventArgs overload, so this forwards instead of calling itself.
			barButtonItemDisplay_ItemClick(sender, (EventArgs)e);
		}

		protected override void barButtonItemDisplayNew_ItemClick(object sender, EventArgs e)
		{
			DisplayDocument(true);
		}

		protected override void barButtonItemDisplayNew_ItemClick(object sender, ItemClickEventArgs e)
		{
			barButtonItemDisplayNew_ItemClick(sender, (EventArgs)e);
		}

		public void DisplayTitle()
		{
			barStaticItemDocumentName.Caption = (DocumentConfig != null) ? DocumentConfig.Title : string.Empty;
		}

		/// <summary>
		/// A form opened from a configuration file writes its sections back into that file's
		/// configuration node and saves the whole file. Otherwise the sections are exported to a
		/// file the user picks; cancelling the dialog drops the built XML.
		/// </summary>
		public override void barButtonMenuItemSave_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (IsConfigFile)
			{
				XmlNode outerXmlNode = ConfigurationNode;
				SaveSections(outerXmlNode);
				outerXmlNode.OwnerDocument.Save(_ConfigurationFile);
			}
			else
			{
				XmlDocument xmlDoc;
				SaveSections(out xmlDoc, true, true); //intentionally set this to true, since we are exporting the doc config

				if (saveConfigDialog.ShowDialog() == DialogResult.OK)
					xmlDoc.Save(saveConfigDialog.FileName);
			}
		}

		/// <summary>
		/// Passes straight through to the split container, letting callers hide or show either
		/// panel.
		/// </summary>
		public DevExpress.XtraEditors.SplitPanelVisibility PanelVisibility
		{
			get
			{
				return splitContainerControlDoc.PanelVisibility;
			}
			set
			{
				splitContainerControlDoc.PanelVisibility = value;
			}
		}

		/// <summary>
		/// Replaces whatever the upper panel holds with the given control, which may be null to
		/// just empty it. The previous NodeControl is uninitialised first, then each old child is
		/// hidden, given a message-pump pass and disposed. A fixed-height control keeps its own
		/// height and the splitter sits 2 pixels below it, e.g. height 60 gives SplitterPosition
		/// 62; a filling control uses _SplitterPositionBackup. The action panel is rebuilt at the
		/// end in both cases.
		/// </summary>
		public void DisplayControl(Control control, bool fixedHeight)
		{
			try
			{
				if (CurrentControl != null)
				{
					CurrentControl.UnInit();
				}
				CurrentControl = null;

				// Children are copied out before Clear so they can still be hidden and disposed
				// once they are detached from the panel.
				List<Control> controlsToRemove = new List<Control>();

				for (int iControl = splitContainerControlDoc.Panel1.Controls.Count - 1; iControl >= 0; iControl--)
				{
					if (splitContainerControlDoc.Panel1.Controls[iControl] != null)
					{
						controlsToRemove.Add(splitContainerControlDoc.Panel1.Controls[iControl]);
					}
				}
				splitContainerControlDoc.Panel1.Controls.Clear();

				foreach (Control aControl in controlsToRemove)
				{
					aControl.Visible = false;
					Application.DoEvents();
					aControl.Dispose();
				}

				if (control != null)
				{
					control.Dock = (fixedHeight ? DockStyle.None : DockStyle.Fill);
					if (fixedHeight)
					{
						control.Size = new Size(splitContainerControlDoc.Panel1.Width, control.Height);
						control.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
					}
					splitContainerControlDoc.Panel1.Controls.Add(control);
					SplitterPosition = fixedHeight ? (control.Height + 2) : _SplitterPositionBackup;

					//grrrr, the following hack sets the color of the splitter... otherwise it is white
					System.Reflection.FieldInfo fld = typeof(SplitContainerControl).GetField("containerInfo",
								System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
					// Reads the split container's non-public layout info by reflection; this
					// depends on the library keeping a field named containerInfo of this type.
					DevExpress.XtraEditors.Drawing.SplitContainerViewInfo info = fld.GetValue(splitContainerControlDoc) as DevExpress.XtraEditors.Drawing.SplitContainerViewInfo;
					splitContainerControlDoc.Appearance.BackColor = Color.FromArgb(123, 171, 19);
					info.Splitter.Bounds = Rectangle.Empty;			// have to reset this, because the info.Update function doesn't move it elsewhere
					info.Splitter.Update();

					CurrentControl = control as NodeControl;
					barButtonItemDisplay.Enabled = CurrentControl.SupportRefresh;
				}

				PrepareActionItems();
			}
			catch (Exception exc)
			{
				Global.DisplayException(exc);
			}
		}

		/// <summary>
		/// Child sections are saved only when the current control is a NodeContainerControl; for
		/// any other control, or none, nothing is written.
		/// </summary>
		protected override void SaveChilds(XmlNode xmlConfigNode, bool generateId)
		{
			NodeContainerControl containerControl = (CurrentControl as NodeContainerControl);
			if (containerControl != null)
				containerControl.SaveChilds(xmlConfigNode, generateId);
		}

		/// <summary>
		/// Mirror of SaveChilds: loading does nothing unless the current control is a
		/// NodeContainerControl.
		/// </summary>
		protected override void LoadChilds(XmlNode xmlConfigNode)
		{
			NodeContainerControl containerControl = (CurrentControl as NodeContainerControl);
			if (containerControl != null)
				containerControl.LoadChilds(xmlConfigNode);
		}

		protected override void barButtonMenuItemSchedule_ItemClick(object sender, ItemClickEventArgs e)
		{
			barButtonItemSchedule_ItemClick(sender, e);
		}

		/// <summary>
		/// Adds the current settings as a new action of a scheduled task, creating the task first
		/// when the user asks for a new one. The action goes into the task's XML file under a key
		/// of the form Action-&lt;guid&gt; and, when both the source and scheduler tree nodes
		/// exist, into the tree. If the follow-up wizard is cancelled the work is rolled back: a
		/// new task is deleted with its node and file, while for an existing task only the added
		/// action node and XML element are removed.
		/// </summary>
		void barButtonItemSchedule_ItemClick(object sender, EventArgs e)
		{
			Forms.ScheduledReportWizardForm scheduleReportForm = null;
			string reportNode = string.Empty;

			try
			{
				Forms.ScheduleActionForm scheduleActionForm = new Forms.ScheduleActionForm();

				if (scheduleActionForm.ShowDialog() == DialogResult.OK)
				{
					TaskScheduler.ScheduledTasks st = new TaskScheduler.ScheduledTasks();
					if (scheduleActionForm.NewTask)
						SchedulerControl.GetCreateTask(scheduleActionForm.TaskName, DocumentTreeHelper.SchedulerNode, st, TaskSchedulerHelper.GetFolder());

					SendStatsToServer(false, DocumentConfig.GetType().Name);

					// The task file lives in the scheduler folder and is named after the task,
					// e.g. a task named Weekly gives <folder>\Weekly.xml.
					string taskConfigFile = string.Format(@"{1}\{0}.xml", scheduleActionForm.TaskName, TaskSchedulerHelper.GetFolder());
					XmlDocument taskConfigDoc = new XmlDocument();
					taskConfigDoc.Load(taskConfigFile);
					string actionNodeKey = string.Format("Action-{0}", Guid.NewGuid());
					XmlNode taskConfigNode = taskConfigDoc.SelectSingleNode("Configuration");
					string actionDisplayName = TreeViewNode != null ? ((string)TreeViewNode.GetDisplayText("Name")) : DocumentConfig.Title;
					XmlNode actionNode = XmlDataHelper.CreateActionNode(taskConfigNode, actionNodeKey, actionDisplayName, DocumentConfig.GetType().FullName);
					// The Id is a second GUID, separate from the one in the node key.
					XmlDataHelper.WriteString(actionNode, "Id", Guid.NewGuid().ToString());
					XmlDataHelper.WriteString(actionNode, "DisplayName", actionDisplayName);
					// The file is saved with the action before the wizard opens, since the wizard
					// is handed only the file path and action key.
					SaveSections(actionNode);
					taskConfigDoc.Save(taskConfigFile);

					TreeListNode actionTreeNode = null;
					TreeListNode schedulerNode = DocumentTreeHelper.FindNode(string.Format("Scheduler_{0}", scheduleActionForm.TaskName));
					if ((_TreeViewNode != null) && (schedulerNode != null))
					{
						reportNode = actionNodeKey;
						actionTreeNode = DocumentTreeHelper.AppendNode(schedulerNode, actionDisplayName, reportNode, actionNodeKey, _TreeViewNode.ImageIndex, new ActionConfigInfo(taskConfigFile, actionNodeKey));
					}

					XmlNode actionActionsNode = XmlDataHelper.GetCreateNode(actionNode, "MultipleActionsSection");
					string actionActionsPath = string.Format("Configuration/{0}/MultipleActionsSection", actionNodeKey);
					// Child sub-actions of the source tree node are copied under the new action's
					// MultipleActionsSection. Nothing is copied when there is no source tree node.
					if (_TreeViewNode != null)
					foreach (TreeListNode childNode in _TreeViewNode.Nodes)
					{
						SubActionConfigInfo childAction = childNode.Tag as SubActionConfigInfo;
						if (childAction != null)
						{
							SubActionConfigInfo subAction = childAction.TransferConfig(taskConfigFile, actionActionsPath, actionActionsNode, true);
							DocumentTreeHelper.AppendNode(actionTreeNode, childAction.DisplayName, subAction.ActionName, subAction.ActionName, childNode.ImageIndex, subAction);
						}
					}

					// For this one config type the wizard is skipped and the action is kept as
					// saved; the new tree node is only selected.
					if (DocumentConfig.GetType().FullName != "ObtaTia.UserLockLibrary.DatabaseHelper.LogonCleanerConfig")
					{
						scheduleReportForm = new Forms.ScheduledReportWizardForm(_TreeViewNode, taskConfigFile, actionNodeKey, actionDisplayName, scheduleActionForm.TaskName);
						if (scheduleReportForm.ShowDialog(this) == DialogResult.OK)
						{
							// Reloaded from disk so the save below writes the file's current
							// content, to which the wizard had the path, rather than the copy
							// taken before the wizard ran.
							taskConfigDoc.Load(taskConfigFile);
							if (scheduleReportForm.MoveReportNode && (actionTreeNode != null))
							{
								TreeListNode reportResultNode = null;
								// When several siblings are email notification actions, the last
								// one found wins.
								foreach (TreeListNode child in actionTreeNode.ParentNode.Nodes)
								{
									if (string.Compare(((ActionConfigInfo)child.Tag).ConfigTypeName, "ObtaTia.DocumentConfigurations.DocumentConfigurations.EmailNotificationConfiguration", true) == 0)
									{
										reportResultNode = child;
									}
								}
								if (reportResultNode != null)
								{
									// Moves the new action to the email node's position and pushes
									// the email node one after it, e.g. email at index 3 gives the
									// action 3 and email 4, so the action comes just before the
									// notification.
									int index = actionTreeNode.TreeList.GetNodeIndex(reportResultNode);
									actionTreeNode.TreeList.SetNodeIndex(actionTreeNode, index);
									actionTreeNode.TreeList.SetNodeIndex(reportResultNode, index + 1);
								}
							}
							taskConfigDoc.Save(taskConfigFile);

							if (actionTreeNode != null)
							{
								actionTreeNode.Selected = true;
								actionTreeNode.Expanded = true;
							}
						}
						else
						{
							if (scheduleActionForm.NewTask)
							{
								st.DeleteTask(scheduleActionForm.TaskName);
								DocumentTreeHelper.RemoveNode(string.Format("Scheduler_{0}", scheduleActionForm.TaskName));
								System.IO.File.Delete(taskConfigFile);
							}
							else
							{
								DocumentTreeHelper.RemoveNode(reportNode);
								taskConfigDoc.Load(taskConfigFile);
								XmlNode taskManagerNode = taskConfigDoc.SelectSingleNode("Configuration");
								XmlNode actionNodeToDelete = taskManagerNode.SelectSingleNode(actionNodeKey);
								taskManagerNode.RemoveChild(actionNodeToDelete);

								taskConfigDoc.Save(taskConfigFile);
							}
						}
					}
					else
					{
						if (actionTreeNode != null)
						{
							actionTreeNode.Selected = true;
							actionTreeNode.Expanded = true;
						}
					}
				}
			}
			catch (Exception exc)
			{
				Global.DisplayException(exc);
			}
		}

		/// <summary>
		/// Tree node whose settings this form edits; its Name and Key columns and its child
		/// sub-actions feed DisplayDocument and scheduling.
		/// </summary>
		public virtual TreeListNode TreeViewNode
		{
			get
			{
				return _TreeViewNode;
			}
			set
			{
				_TreeViewNode = value;
			}
		}

		/// <summary>
		/// Refresh-capable controls keep Display and Launch enabled even before the config reports
		/// ready; Launch in a new tab always waits for readiness. The navigation-bar links copy the
		/// matching toolbar states.
		/// </summary>
		public override void ReadyNotification()
		{
			base.ReadyNotification();

			bool isReady = IsReady;

			barButtonItemDisplay.Enabled = SupportRefresh ? true : isReady;
			if (navbarDocActions != null)
				navbarDocActions.Enabled = barButtonItemDisplay.Enabled;

			barButtonItemLaunch.Enabled = SupportRefresh ? true : isReady;
			barButtonItemLaunchNewTab.Enabled = isReady;
			if (navbarLaunch != null)
				navbarLaunch.Enabled = barButtonItemLaunchNewTab.Enabled;
		}

		private void ConfigForm_Load(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Rebuilds the action panel from scratch: a group titled after the config with Launch and
		/// Launch-new entries, plus Schedule only when no configuration file backs this form. The
		/// control in the panel may then add its own items.
		/// </summary>
		public override void PrepareActionItems()
		{
			ActionPanelHelper.Clear();

			if (DocumentConfig != null)
			{
				NavBarGroup navBarGroup;

				navBarGroup = ActionPanelHelper.AddActionGroup(DocumentConfig.Title);
				ActionPanelHelper.ReAddActionItem(navBarGroup, new ActionMenuItem("Launch", barButtonItemDisplay.Caption, barButtonItemDisplay_ItemClick, barButtonItemDisplay_ItemClick), ref navbarDocActions);
				ActionPanelHelper.ReAddActionItem(navBarGroup, new ActionMenuItem("LaunchNew", barButtonItemLaunchNewTab.Caption, barButtonItemDisplayNew_ItemClick, barButtonItemDisplayNew_ItemClick), ref navbarLaunch);

				if (string.IsNullOrEmpty(this.ConfigurationFile))
					ActionPanelHelper.ReAddActionItem(navBarGroup, new ActionMenuItem("Schedule", barButtonMenuItemSchedule.Caption.Replace("&", string.Empty), barButtonItemSchedule_ItemClick, barButtonItemSchedule_ItemClick), ref navbarDocSchedule);
			}

			if (this.splitContainerControlDoc.Panel1.Controls.Count == 0)
				return;

			NodeControl contConfig = this.splitContainerControlDoc.Panel1.Controls[0] as NodeControl;
			if (contConfig != null)
			{
                // A control with this name, compared without case, is refreshed instead of adding
                // its own action items, and the method returns.
                if (String.Compare(contConfig.Name, "protectedaccountscontrol", true) == 0)
                {
                    contConfig.RefreshView();
                    return;
                }

				contConfig.PrepareActionItems();
			}
		}

		/// <summary>
		/// False when no control is shown; otherwise whatever the current control reports.
		/// </summary>
		public bool SupportRefresh
		{
			get
			{
				if (CurrentControl == null)
					return false;
				return CurrentControl.SupportRefresh;
			}
		}

		/// <summary>
		/// Text of the status-bar mode item, set and read by code outside this form.
		/// </summary>
		public string ControlViewMode
		{
			get
			{
				return barStaticItemMode.Caption;
			}
			set
			{
				barStaticItemMode.Caption = value;
			}
		}

		public string ControlStatistics
		{
			get
			{
				return barStaticItemStats.Caption;
			}
			set
			{
				barStaticItemStats.Caption = value;
			}
		}

		/// <summary>
		/// Shows help for the loaded config, falling back to the general help file when no config
		/// is loaded.
		/// </summary>
		public override void ShowContextHelp()
		{
			if (DocumentConfig != null)
			{
				DocumentConfig.DisplayContextHelp();
			}
			else
			{
				Global.DisplayHelpFile();
			}
		}

		/// <summary>
		/// Maps the config type's class name, compared in lower case, to a pair of survey keys, one
		/// for launching and one for scheduling, and passes the chosen key to LaunchPluginSurvey.
		/// An empty name or a type not listed sends nothing.
		/// </summary>
		private void SendStatsToServer(bool isDisplay, string configType)
		{
			if (string.IsNullOrEmpty(configType))
				return;

			switch (configType.ToLower())
			{
				case "sessionhistoryconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_SESSION_HIST_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_SESSION_HIST_SCHEDULE");
					break;

				case "userstatushistoryconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_USER_STATUS_HIST_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_USER_STATUS_HIST_SCHEDULE");
					break;

				case "sessionstatisticsconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_SESSION_STAT_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_SESSION_STAT_SCHEDULE");
					break;

				case "sessionevolutionconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_SESSION_EVO_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_SESSION_EVO_SCHEDULE");
					break;

				case "rassessionhistoryconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_RAS_SESSION_HIST_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_RAS_SESSION_HIST_SCHEDULE");
					break;

				case "rassessionstatisticsconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_RAS_SESSION_STAT_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_RAS_SESSION_STAT_SCHEDULE");
					break;

				case "rassessionstatisticsevolutionconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_RAS_SESSION_STAT_EVO_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_RAS_SESSION_STAT_EVO_SCHEDULE");
					break;

				case "serverusersessionconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_SERVER_USER_SESSION_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_SERVER_USER_SESSION_SCHEDULE");
					break;

				case "serveragentdistributionconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_SERVER_AGENT_DIST_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_SERVER_AGENT_DIST_SCHEDULE");
					break;

				case "serverserverpiestatisticconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_SERVER_PIE_STAT_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_SERVER_PIE_STAT_SCHEDULE");
					break;

				case "userlogoneventsconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_USER_LOGON_EVENTS_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_USER_LOGON_EVENTS_SCHEDULE");
					break;

				case "userstatusconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_USER_STATUS_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_USER_STATUS_SCHEDULE");
					break;

				case "sqlqueryconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_SQL_QUERY_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_SQL_QUERY_SCHEDULE");
					break;

				case "logoncleanerconfig":
					if (isDisplay)
						Global.LaunchPluginSurvey("UL_LOGON_CLEANER_LAUNCH");
					else
						Global.LaunchPluginSurvey("UL_LOGON_CLEANER_SCHEDULE");
					break;
			}
		}
	}
}
