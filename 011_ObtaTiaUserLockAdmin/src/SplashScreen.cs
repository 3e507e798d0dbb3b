using System.Diagnostics;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockAdmin
{
	/// <summary>
	/// The window shown by Splasher while the console starts: the application name, the version of
	/// the executable and the status line that MainFormBase reports through Splasher.Status.
	/// </summary>
	public partial class SplashScreen : Form, ISplashForm
	{
		public SplashScreen()
		{
			InitializeComponent();

			labelControlApplication.Text = Global.ApplicationName;
			labelControlVersion.Text = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion;
			labelControlStatus.Text = string.Empty;
		}

		#region ISplashForm

		public void SetStatusInfo(string NewStatusInfo)
		{
			labelControlStatus.Text = NewStatusInfo;
			labelControlStatus.Refresh();
		}

		#endregion
	}
}
