/*
 * Main window of the administration console, specialising a shared base form through overrides. On
 * load it starts a background version check that sets the new-version caption, while About,
 * Options and manual update checks run on the UI thread. The tree-list overrides treat a fixed set
 * of group-node keys as non-selectable headings. Function keys open data folders, log files,
 * helper executables or the advanced settings dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Forms;
using DevExpress.XtraTreeList;
using System.Threading;
using DevExpress.XtraTreeList.ViewInfo;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.UserLockLibrary.DocumentConfigurations;

namespace ObtaTia.UserLockAdmin
{
	public class MainForm : DocumentLibrary.Forms.MainFormBase
	{
		public MainForm()
		{
			InitializeComponent();
			base.ActiveNavigation = true;

			// Routes the shared StartShell event to the library's PowerShell launcher.
			Global.StartShell += UserLockGlobal.StartPowerShell;
		}

		#region Overrides of MainFormBase

		public override string DefaultNodeName
		{
			get
			{
		        // The dashboard configuration's full type name is the default node key;
		        // OnBeforeColapse also selects this node.
		        return  typeof (DashBoardConfig).FullName;
			}
		}

		protected override void MainFormBase_Load(object sender, EventArgs e)
		{
			base.MainFormBase_Load(sender, e);
            // The check runs on its own thread so it does not delay the form; as a background
            // thread it cannot keep the process alive after the window closes.
            Thread t = new Thread(CheckNewVersion);
            t.IsBackground = true;
            t.Start();		    
		}

        #region Auto updates

        private void CheckNewVersion()
        {
            try
            {
                NewVersionStatus status = UserLockGlobal.CheckForNewVersion();

                // A result reporting a newer version sets the caption text; any other result
                // clears it to an empty string.
                if (status.IsNewVersionExisting)
                {
                    ControlNewVersion = Resources.NewVersionAvailable;
                }
                else
                {
                    ControlNewVersion = "";
                }
            }
            catch (ThreadAbortException)
            {
                // A thread abort is rethrown untouched so the handler below does not report it to
                // the user as an error.
                throw;
            }
            catch (Exception ex)
            {
                // Other failures are shown but never escape the worker thread, where an unhandled
                // exception would end the process.
                Global.DisplayException(ex);
            }
        }

        protected override void barStaticItemNewVersion_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DisplayCheckUpdates();
        }

        protected override void DisplayCheckUpdates()
        {
            try
            {
                // Unlike the load-time check, this one runs synchronously on the UI thread and
                // passes the result to the shared display method, whatever it says.
                NewVersionStatus status = UserLockGlobal.CheckForNewVersion();
				Global.DisplayNewVersion(Global.MainForm, status);
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }		    
        }

	    protected override void DisplayAbout()
	    {
		    // The survey hook fires before the About dialog opens, whereas Options fires it only
		    // after its dialog closes.
		    Global.LaunchPluginSurvey("UL_ABOUT_DISPLAY");

			AboutForm about = new AboutForm();
			about.ShowDialog();
	    }

        #endregion

		public override DialogResult DisplayOptions()
		{
			var result = DialogResult.None;
	        OptionsForm options = new OptionsForm(new OptionsConfig());
			result = options.ShowDialog(this);
			Global.LaunchPluginSurvey("UL_OPTIONS_DISPLAY");
			return result;
		}

		#region TreeList

		protected override void OnBeforeColapse(BeforeCollapseEventArgs e)
		{
			// The application root can never be collapsed; collapsing one of the listed group
			// nodes moves the selection to the dashboard node.
			string key = e.Node.GetValue("Key").ToString();

			if (key == Global.ApplicationName)
			{
				e.CanCollapse = false;
			}
			else if (key == "UserLockReporter" ||
					key == "UserLockReports" ||
					key == "UserLockReportsDatabase" ||
					key == "UserLockReportsServer" ||
					key == "UserLockAdvanced" ||
					key == typeof(ServersConfig).FullName)
			{
				DocumentTreeHelper.SelectListNode(DocumentTreeHelper.ConfigurationTree, typeof(DashBoardConfig).FullName);
			}

		}

		protected override void OnBeforeFocusNode(BeforeFocusNodeEventArgs e)
		{
			if (e.Node == null)
			{
				e.CanFocus = false;
				return;
			}
			
			// The root and the group keys from OnBeforeColapse refuse focus and the old node is
			// refocused, so clicking a heading keeps the current selection.
			if (e.Node.GetValue("Key").ToString() == Global.ApplicationName ||
				e.Node.GetValue("Key").ToString() == "UserLockReporter" ||
				e.Node.GetValue("Key").ToString() == "UserLockReports" ||
				e.Node.GetValue("Key").ToString() == "UserLockReportsDatabase" ||
				e.Node.GetValue("Key").ToString() == "UserLockReportsServer" ||
				e.Node.GetValue("Key").ToString() == "UserLockAdvanced" ||
				e.Node.GetValue("Key").ToString() == typeof(ServersConfig).FullName)
			{
				e.CanFocus = false;
				e.Node.TreeList.SetFocusedNode(e.OldNode);
			}
		}

		protected override void OnNodeCellStyle(GetCustomNodeCellStyleEventArgs e)
		{
			if (e.Node == null)
				return;

			string key = e.Node.GetValue("Key").ToString();

			// Nodes for these query and report configurations return early and keep the tree's
			// default style; every other node is styled by the base class.
			if (key == typeof(SQLQueryConfig).FullName ||
                key == typeof(UserLogonEventsConfig).FullName ||
                key == typeof(UserStatusConfig).FullName ||
                key == typeof(UserLockLibrary.DatabaseHelper.LogonCleanerConfig).FullName ||
                key == typeof(SessionHistoryConfig).FullName ||
                key == typeof(UserStatusHistoryConfig).FullName ||
                key == typeof(SessionStatisticsConfig).FullName ||
                key == typeof(SessionEvolutionConfig).FullName ||
                key == typeof(RasSessionHistoryConfig).FullName ||
                key == typeof(RasSessionStatisticsConfig).FullName ||
                key == typeof(RasSessionStatisticsEvolutionConfig).FullName) 
				return;

			base.OnNodeCellStyle(e);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Components definition

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
			this.SuspendLayout();
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 730);
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "MainForm";
			this.Text = "Form1";
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Overrides of MainFormBase

		protected override void OnPageAdded()
		{
		}

	    protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
	    {
            try
            {
                // F6 to F12 each map to an action; any other key goes to the base handler, whose
                // result is returned.
                if (keyData == Keys.F8)
                {
                    Show(Global.CommonApplicationDataFolder);
                }
                else if (keyData == Keys.F9)
                {
                    Show(Global.ApplicationDataFolder);
                }
                else if (keyData == Keys.F10)
                {
                    // Log paths are built from the data folders, e.g. the common folder joined
                    // with Logs\ServiceLog.txt.
                    Show(System.IO.Path.Combine(Global.CommonApplicationDataFolder, "Logs\\ServiceLog.txt"));
                }
				else if (keyData == Keys.F11)
				{
					Show(System.IO.Path.Combine(Global.ApplicationDataFolder, "Log.txt"));
				}
				else if (keyData == Keys.F12)
				{
					Show(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "UserLockDiag.exe"));
				}
				else if (keyData == Keys.F6)
				{
					Show(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "ulterm.exe"));
				}
				else if (keyData == Keys.F7)
				{
					AdvancedSettingsForm detail = new AdvancedSettingsForm();
					detail.ShowDialog(this);
				}				
				else
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch (Exception exception)
            {
                // An error in any handled action is shown as a message and the key still counts as
                // handled, since execution falls through to return true.
                Global.DisplayError(exception.Message);
            }

	        return true;
	    }

	    protected override void LoadIntegratedConfigurations(TreeListNode ApplicationRootNode, ref List<DocumentLibrary.DocumentConfigurations.IContainerConfiguration> containers)
		{
			// Loads the configurations from the UserLock library assembly under the application
			// root. It then maps the email notification configuration's full type name to that
			// type's own assembly, so lookups by that name resolve there; Program's command-line
			// path registers the same entry.
			LoadDocumentConfigurations(typeof (UserLockLibrary.DocumentConfigurations.UserLockFolderEnumeration).Assembly, ApplicationRootNode, ref containers);
	        DocumentTreeHelper.DocumentTree[typeof(DocumentConfigurations.DocumentConfigurations.EmailNotificationConfiguration).FullName] =
	            typeof(DocumentConfigurations.DocumentConfigurations.EmailNotificationConfiguration).Assembly;

		}

		#endregion
	}
}
