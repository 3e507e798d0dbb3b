/*
 * Starts the console: it sets up exception routing and the shared Global state. With arguments it
 * runs them without a window; otherwise it configures skins, fonts and the splash screen and runs
 * the main form. Trace output is closed on both paths before returning.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Skins;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using DevExpress.UserSkins;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Customization;
using ObtaTia.UserLockLibrary.DocumentConfigurations;


namespace ObtaTia.UserLockAdmin 
{
	static class Program
	{
		static void MyThreadExceptionEventHandler(object sender, ThreadExceptionEventArgs e)
		{
			MessageBox.Show(e.Exception.ToString(), "UserLock", MessageBoxButtons.OK, MessageBoxIcon.Error);
			Application.Exit();
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				// Last-chance catch for anything Execute lets escape, including exceptions thrown
				// while displaying an earlier error.
				Execute(args);
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format("Unable initialize the console: {0}", ex),"UserLock", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		static void Execute(string[] args)
		{
			try
			{
				// These two calls come first because the exception mode has to be set before any
				// window is created; afterwards UI-thread exceptions reach UnhandledTheadException
				// instead of ending the process.
				Application.ThreadException += UnhandledTheadException;
				Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

				Global.ApplicationName = "UserLock";
				Global.InitEvenLog("UL2000");
				Global.ApplicationIcon = "ObtaTia.UserLockAdmin.Resources.WindowBarIcon.ico";
				Global.InitRegistryKeys();
				Global.InitCulture();
				Global.InitApplicationDataFolder();
				Global.InitCommonApplicationDataFolder(true);
				Global.InitLogFile(false, "Log", false);
				QueryDataSetBase.Manual = true;

				// Any argument selects headless mode: configurations and plugins are loaded and
				// the arguments are executed. A failure is only traced, and the method returns
				// without showing a window.
				if (args.Length > 0)
				{
					try
					{
						DocumentTreeHelper.LoadDocumentConfigurations(typeof(UserLockLibrary.DocumentConfigurations.UserLockFolderEnumeration).Assembly);
						DocumentTreeHelper.DocumentTree[typeof(DocumentConfigurations.DocumentConfigurations.EmailNotificationConfiguration).FullName] =
							typeof(DocumentConfigurations.DocumentConfigurations.EmailNotificationConfiguration).Assembly;
						DocumentTreeHelper.LoadPlugins();
						CommandLineBase c = new CommandLineBase(args);
						c.Execute();
					}
					catch (Exception ex)
					{
						Trace.TraceError(ex.Message);
					}

					Trace.Close();
					return;
				}

				// Skin assemblies are registered before form skins are enabled and before the
				// first form exists.
				SkinManager.Default.RegisterAssembly(typeof (ServerManager2012).Assembly);
				SkinManager.Default.RegisterAssembly(typeof (UlDockPanelNavBarSkin).Assembly);

				AsyncAdornerBootStrapper.RegisterAssembly(typeof (ServerManager2012).Assembly);
				AsyncAdornerBootStrapper.RegisterAssembly(typeof (UlDockPanelNavBarSkin).Assembly);

				SkinManager.EnableFormSkins();

				if (Thread.CurrentThread.CurrentUICulture.Name != "zh-CN")
				{
					AppearanceObject.DefaultFont = new System.Drawing.Font("Segoe UI", 9F); 
				}

				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				// The splash is skipped only when the machine key exists and its
				// DisableSplashScreen value is nonzero; a missing value reads as 0.
				if (Global.MachineApplicationKey == null ||
					(int)Global.MachineApplicationKey.GetValue("DisableSplashScreen", 0) == 0
					)
				{
					Splasher.Show(typeof(SplashScreen));
				}

				Application.Run(new MainForm());
			}
			catch (Exception ex)
			{
				Global.DisplayException(ex);
			}
			Trace.Close();
		}

		static void UnhandledTheadException(object sender, ThreadExceptionEventArgs e)
		{
			Global.DisplayException(e.Exception);
		}
	}
}
