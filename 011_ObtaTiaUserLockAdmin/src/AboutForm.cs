using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Forms;

namespace ObtaTia.UserLockAdmin
{
	public partial class AboutForm : DocumentLibrary.Forms.DialogFormBase
	{
		public AboutForm()
		{
			InitializeComponent();
			// The update button is hidden only when the culture name is exactly zh-CN.
			simpleButtonCheckUpdate.Visible = DocumentLibrary.Global.Culture.Name != "zh-CN";

			labelCopyright.Text = string.Format("Copyright © IS Decisions 2000/{0}", DateTime.Today.Year);
		}

		private void hyperLinkEditMailLANRODEX_OpenLink(object sender, OpenLinkEventArgs e)
		{
			// The clicked link value X becomes "mailto:X?subject=" followed by the
			// support-question resource text before the link opens.
			e.EditValue = string.Format("mailto:{0}?subject={1}", e.EditValue, UserLockLibrary.Properties.Resources.ULSupportQuestion);
		}

		private void AboutForm_Load(object sender, EventArgs e)
		{
			var fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
			labelControlVersion.Text = DocumentLibrary.Global.ApplicationName + " " + fileVersionInfo.FileVersion.ToString(); 
		}

		private void simpleButtonCheckUpdate_Click(object sender, EventArgs e)
		{
			DocumentLibrary.Global.DisplayNewVersion(DocumentLibrary.Global.MainForm, UserLockGlobal.CheckForNewVersion());
		}
	}
}
