using System;
using System.Windows.Forms;
using System.Xml;

namespace ObtaTia.DocumentLibrary.Forms
{
	/// <summary>
	/// Scheduled Report Wizard Form.
	/// </summary>
	public class ScheduledReportWizardForm : DialogFormBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ObtaTia.DocumentLibrary.Controls.CustomWizardControl wizardScheduledReport;
		private DevExpress.XtraWizard.WelcomeWizardPage welcomePageDocumentGeneration;
		private DevExpress.XtraWizard.WizardPage wizardPageEmailNotification;
		private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
		private DevExpress.XtraEditors.LabelControl labelControlRecordingNote;
		private DevExpress.XtraEditors.LabelControl labelControlRecordingInfo;
		private DevExpress.XtraEditors.SimpleButton simpleButtonBrowse;
		private DevExpress.XtraEditors.TextEdit textEditPath;
		private DevExpress.XtraEditors.LabelControl labelControlRecording;
		private DevExpress.XtraEditors.LabelControl labelControlResume;
		private DevExpress.XtraEditors.LabelControl labelControlSmtp;
		private DevExpress.XtraEditors.LabelControl labelControlEmail;
		private DevExpress.XtraEditors.LabelControl labelControlGenDoc;
		private DevExpress.XtraEditors.LabelControl labelControlScheduled;
		private System.Windows.Forms.PictureBox pictureBoxSmtp;
		private System.Windows.Forms.PictureBox pictureBoxEmail;
		private System.Windows.Forms.PictureBox pictureBoxGenDoc;
		private System.Windows.Forms.PictureBox pictureBoxScheduled;
		private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditSMTP;
		private System.Windows.Forms.CheckBox chkSendEmail;
		private System.Windows.Forms.CheckBox chkClearList;
		private DevExpress.XtraEditors.LabelControl labelSubject;
		private DevExpress.XtraEditors.TextEdit textEditSubject;
		private DevExpress.XtraEditors.LabelControl labelBcc;
		private DevExpress.XtraEditors.TextEdit textEditBcc;
		private DevExpress.XtraEditors.LabelControl labelCc;
		private DevExpress.XtraEditors.TextEdit textEditCc;
		private DevExpress.XtraEditors.LabelControl labelTo;
		private DevExpress.XtraEditors.TextEdit textEditTo;
		private System.Windows.Forms.PictureBox pictureBoxInfo;
		private System.Windows.Forms.CheckBox chkLastNotification;

		/// <summary>
		/// Gets or sets the path of the file to generate.
		/// </summary>
		public string FileToGenerate
		{
			get
			{
				return this.textEditPath.Text;
			}
			set
			{
				this.textEditPath.Text = value;
			}
		}

		/// <summary>
		/// Controls if the email check box is cheked or not.
		/// </summary>
		public bool SendEmail
		{
			get
			{
				return this.chkSendEmail.Checked;
			}
			set
			{
				this.chkSendEmail.Checked = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the "to" text box.
		/// </summary>
		public string To
		{
			get
			{
				return this.textEditTo.Text;
			}
			set
			{
				this.textEditTo.Text = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the "cc" text box.
		/// </summary>
		public string Cc
		{
			get
			{
				return this.textEditCc.Text;
			}
			set
			{
				this.textEditCc.Text = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the "bcc" text box.
		/// </summary>
		public string Bcc
			{
				get
				{
					return this.textEditBcc.Text;
				}
				set
				{
					this.textEditBcc.Text = value;
				}
			}
		
		/// <summary>
		/// Gets or sets the "subject" text box.
		/// </summary>
		public string Subject
		{
			get
			{
				return this.textEditSubject.Text;
			}
			set
			{
				this.textEditSubject.Text = value;
			}
		}
		
		/// <summary>
		/// Controls if the clear list check box is checkend or not.
		/// </summary>
		public bool ClearList
		{
			get
			{
				return this.chkClearList.Checked;
			}
			set
			{
				this.chkClearList.Checked = value;
			}
		}
		
		/// <summary>
		/// Gets or sets whether the report node is to be moved.
		/// </summary>
		public bool MoveReportNode
		{
			get
			{
				return moveReportNode;
			}
			set
			{
				moveReportNode = value;
			}
		}
		#region Initialization
		/// <summary>
		/// Initializes a new instance of the <see cref="ScheduledReportWizardForm"/> class.
		/// </summary>
		public ScheduledReportWizardForm()
		{
			InitializeComponent();
			taskTargetNode = null;
			taskConfigurationFile = string.Empty;
			taskActionName = string.Empty;
			taskDocumentTitle = string.Empty;
			taskName = string.Empty;
			documentTitle = string.Empty;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ScheduledReportWizardForm"/> class.
		/// </summary>
		/// <param name="treeViewNode">The tree view node.</param>
		/// <param name="taskXmlConfigurationFile">The task configuration file.</param>
		/// <param name="actionName">The name of the action.</param>
		/// <param name="DocumentTitle">The document title.</param>
		/// <param name="taskName">The name of the task.</param>
		public ScheduledReportWizardForm(DevExpress.XtraTreeList.Nodes.TreeListNode treeViewNode, string taskXmlConfigurationFile, string actionName, string DocumentTitle, string taskName)
		{
			InitializeComponent();

			taskTargetNode = treeViewNode;
			taskConfigurationFile = taskXmlConfigurationFile;
			taskActionName = actionName;
			taskDocumentTitle = DocumentTitle;
			this.taskName = taskName;
			documentTitle = string.Empty;
			wizardScheduledReport.buttonAdvanced.Visible = false;
			ClearList = true;
			SendEmail = true;

			XmlDocument configDoc = new XmlDocument();
			configDoc.Load(taskConfigurationFile);
			XmlNode emailNotificationNode = configDoc.SelectSingleNode("/Configuration/*[starts-with(name(), 'Action')]/EmailNotificationSection");
			if (emailNotificationNode != null)
			{
				chkLastNotification.Enabled = true;
				chkLastNotification.Checked = true;
				chkSendEmail.Enabled = true;
				chkSendEmail.Checked = false;
			}
			else
			{
				chkLastNotification.Enabled = false;
				chkLastNotification.Checked = false;
				chkSendEmail.Enabled = true;
				chkSendEmail.Checked = true;
			}

			this.documentTitle = string.Format("{0}.{1}", DocumentTitle.Replace('/', '_'), FileExtention());
			this.textEditPath.Text = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), this.documentTitle);

			textEditSubject.Text = string.Format(Properties.Resources.ScheduleWizardReportTitle, Global.ApplicationName);

			this.pictureBoxSmtpPoint = pictureBoxSmtp.Location;
			this.labelControlSmtpPoint = labelControlSmtp.Location;
		}
		#endregion

		#region Document generation
		private void SaveFileButton_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();

			saveFileDialog.DefaultExt = FileExtention();
			saveFileDialog.Filter =
					"Comma delimited file (*.csv)|*.csv" +
					"|Acrobat Reader (*.pdf)|*.pdf" +
					"|Web Page (*.htm)|*.htm" +
					"|Web archive (single file) (*.mht)|*.mht" +
					"|Rich Text Format (*.rtf)|*.rtf" +
					"|Microsoft Excel (*.xls)|*.xls" +
					"|Text file (*.txt)|*.txt";

			SelectFilterByExtension(saveFileDialog);

			if (string.IsNullOrEmpty(textEditPath.Text))
			{
				saveFileDialog.FileName = documentTitle;
			}
			else
			{
				saveFileDialog.FileName = textEditPath.Text;
			}

			if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				textEditPath.Text = saveFileDialog.FileName;
				generateDocumentError = false;
				textEditPath.Refresh();
			}
		}

		// Selects the currently used file name extension in the filter control of a FileDialog.
		private void SelectFilterByExtension(System.Windows.Forms.FileDialog dialog)
		{
			string filter = "*." + dialog.DefaultExt;
			string filterText = dialog.Filter;
			string[] filterPairs = filterText.Split('|');

			for (int i = 1; i < filterPairs.Length; i += 2)
			{
				if (filterPairs[i] == filter)
				{
					dialog.FilterIndex = 1 + ((i - 1) / 2);
					break;
				}
			}
		}
		#endregion

		#region Email notification
		private void chkSendEmail_CheckedChanged(object sender, EventArgs e)
		{
			labelTo.Enabled = chkSendEmail.Checked;
			textEditTo.Enabled = chkSendEmail.Checked;
			labelCc.Enabled = chkSendEmail.Checked;
			textEditCc.Enabled = chkSendEmail.Checked;
			labelBcc.Enabled = chkSendEmail.Checked;
			textEditBcc.Enabled = chkSendEmail.Checked;
			labelSubject.Enabled = chkSendEmail.Checked;
			textEditSubject.Enabled = chkSendEmail.Checked;
			chkClearList.Enabled = chkSendEmail.Checked;
			if (!chkSendEmail.Checked)
			{
				chkSendEmail.Font = new System.Drawing.Font(chkSendEmail.Font, System.Drawing.FontStyle.Regular);
				this.toEMailError = false;
				textEditTo.Refresh();
				this.ccEMailError = false;
				textEditCc.Refresh();
				this.bccEMailError = false;
				textEditBcc.Refresh();
			}
			else
			{
				this.chkLastNotification.Checked = false;
				chkSendEmail.Font = new System.Drawing.Font(chkSendEmail.Font, System.Drawing.FontStyle.Bold);
				textEditTo.Select();
			}
		}

		private void chkLastNotification_CheckedChanged(object sender, EventArgs e)
		{
			if (chkLastNotification.Checked)
			{
				chkLastNotification.Font = new System.Drawing.Font(chkLastNotification.Font, System.Drawing.FontStyle.Bold);
				chkSendEmail.Checked = false;
			}
			else
			{
				chkLastNotification.Font = new System.Drawing.Font(chkLastNotification.Font, System.Drawing.FontStyle.Regular);
			}
		}
		#endregion

		private void OpenOptions(Object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			MainFormBase mainFormBase = (MainFormBase)Global.MainForm;
			if (mainFormBase.DisplayOptions() == System.Windows.Forms.DialogResult.OK)
			{
				SetCompletionMessage(true);
			}
		}
		#region
		private void welcomePageDocumentGeneration_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
		{
			e.Valid = this.ValidateFilePath();
			generateDocumentError = !e.Valid;
			this.textEditPath.Select();
			this.textEditPath.Refresh();

		}
		private bool ValidateFilePath()
		{
			bool valid = true;
			
			valid = !String.IsNullOrWhiteSpace(this.textEditPath.Text);

			if (valid)
			{
				valid = this.textEditPath.Text.ToLower().Contains(".") && this.textEditPath.Text.ToLower().Contains("\\");
			}

			return valid;
		}
		#endregion

		#region
		private void wizardPageEmailNotification_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
		{
			e.Valid = this.ValidateToEmails();
			
			toEMailError = !e.Valid;
			this.textEditTo.Select();
			this.textEditTo.Refresh();

			if (e.Valid && !string.IsNullOrWhiteSpace(textEditCc.Text))
			{
				e.Valid = this.ValidateCcEmails();
				ccEMailError = !e.Valid;
				this.textEditCc.Select();
				this.textEditCc.Refresh();
			}
			else
			{
				ccEMailError = false;
				this.textEditCc.Refresh();
			}
			if (e.Valid && !string.IsNullOrWhiteSpace(textEditBcc.Text))
			{
				e.Valid = ValidatebccEmails();
				bccEMailError = !e.Valid;
				this.textEditBcc.Select();
				this.textEditBcc.Refresh();
			}
			else
			{
				bccEMailError = false;
				this.textEditBcc.Refresh();
			}

		}
		private bool ValidateToEmails()
		{
			bool valid = true;
            if (pageChanging)
            {
                return valid;
            }
            if (chkSendEmail.Checked)
			{
				valid = !string.IsNullOrWhiteSpace(textEditTo.Text);

				if (valid)
				{
					try
					{
						if (textEditTo.Text.Contains(";") || textEditTo.Text.Contains(","))
						{
							foreach (string address in textEditTo.Text.Split(textEditTo.Text.Contains(";") ? ';' : ','))
							{
								if (!string.IsNullOrWhiteSpace(address))
								{
									System.Net.Mail.MailAddress to = new System.Net.Mail.MailAddress(address);
									valid = true;
								}
							}
						}
						else {
							System.Net.Mail.MailAddress to = new System.Net.Mail.MailAddress(textEditTo.Text);
							valid = true;
						}
					}
					catch
					{
						valid = false;
					}
				}

			}
			return valid;
		}
		private bool ValidateCcEmails()
		{
			bool valid = true;
            if (pageChanging)
            {
                return valid;
            }
            if (chkSendEmail.Checked && !string.IsNullOrWhiteSpace(textEditCc.Text))
			{
				try
				{
					if (textEditCc.Text.Contains(";") || textEditCc.Text.Contains(","))
					{
						foreach (string address in textEditCc.Text.Split(textEditCc.Text.Contains(";") ? ';' : ','))
						{
							if (!string.IsNullOrWhiteSpace(address))
							{
								System.Net.Mail.MailAddress to = new System.Net.Mail.MailAddress(address);
								valid = true;
							}
						}
					}
					else {
						System.Net.Mail.MailAddress to = new System.Net.Mail.MailAddress(textEditCc.Text);
						valid = true;
					}
				}
				catch
				{
					valid = false;
				}
			}
			
			return valid;
		}
		private bool ValidatebccEmails()
		{
			bool valid = true;
            if (pageChanging)
            {
                return valid;
            }
            if (chkSendEmail.Checked && !string.IsNullOrWhiteSpace(textEditBcc.Text))
			{
				try
				{
					if (textEditBcc.Text.Contains(";") || textEditBcc.Text.Contains(","))
					{
						foreach (string address in textEditBcc.Text.Split(textEditBcc.Text.Contains(";") ? ';' : ','))
						{
							if (!string.IsNullOrWhiteSpace(address))
							{
								System.Net.Mail.MailAddress to = new System.Net.Mail.MailAddress(address);
								valid = true;
							}
						}
					}
					else {
						System.Net.Mail.MailAddress to = new System.Net.Mail.MailAddress(textEditBcc.Text);
						valid = true;
					}
				}
				catch
				{
					valid = false;
				}
			}
			
			return valid;
		}
		/// <summary>
		/// Handles the Paint event of the textEditPath control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
		private void pictureBoxGenDocPath_Paint(object sender, PaintEventArgs e)
		{
			if (generateDocumentError)
			{
				DrawRedBorder(e);
			}
		}

		/// <summary>
		/// Handles the Paint event of the textEditTo control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
		private void textEditTo_Paint(object sender, PaintEventArgs e)
		{
			if (toEMailError)
			{
				DrawRedBorder(e);
			}
		}

		private void textEditCc_Paint(object sender, PaintEventArgs e)
		{
			if (ccEMailError)
			{
				DrawRedBorder(e);
			}
		}

		private void textEditBcc_Paint(object sender, PaintEventArgs e)
		{
			if (bccEMailError)
			{
				DrawRedBorder(e);
			}
		}

		private void DrawRedBorder(System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.RectangleF rc = e.Graphics.ClipBounds;
			rc.Inflate(-1.0f, -1.0f);
			e.Graphics.DrawRectangle(System.Drawing.Pens.Red, rc.Left, rc.Top, rc.Width, rc.Height);
		}
		#endregion

		private string FileExtention()
		{
			string extention = "pdf";

			if (taskDocumentTitle.ToLower().Contains("table"))
			{
				extention = "csv";
			}
			else
			{
				XmlDocument xdoc = new XmlDocument();
				xdoc.Load(taskConfigurationFile);
				XmlNode rawNode = xdoc.SelectSingleNode(string.Format("/Configuration/{0}/ReportLayoutSection/RawData", taskActionName));
				if (rawNode != null && string.Compare(rawNode.InnerText, "true", true) == 0)
				{
					extention = "csv";
				}
			}

			return extention;
		}

		private void simpleButtonPrevious_Click(object sender, EventArgs e)
		{
			this.pageChanging = true;
			if (this.wizardScheduledReport.SelectedPage == this.wizardPageEmailNotification)
			{
				this.wizardScheduledReport.SelectedPage = this.welcomePageDocumentGeneration;
			}
			else if (this.wizardScheduledReport.SelectedPage == this.completionWizardPage)
			{
				this.wizardScheduledReport.SelectedPage = this.wizardPageEmailNotification;
			}
		}
		#region Wizard Action
		private void wizardScheduledReport_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
		{
			if (e.Page == welcomePageDocumentGeneration)
			{
				this.textEditPath.Select();
			}

			if (e.Page == wizardPageEmailNotification && chkSendEmail.Checked)
			{
				this.textEditTo.Select();
			}
		}

		private void wizardScheduledReport_NextClick(Object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
		{
			this.pageChanging = false;
			if (this.wizardScheduledReport.SelectedPage == this.welcomePageDocumentGeneration)
			{
				this.SaveGenerateDocumentDataFromControls();
				chkSendEmail.Font = new System.Drawing.Font(chkSendEmail.Font, this.chkSendEmail.Checked ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
				chkLastNotification.Font = new System.Drawing.Font(chkLastNotification.Font, this.chkLastNotification.Checked ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
			}
			else if (this.wizardScheduledReport.SelectedPage == this.wizardPageEmailNotification && this.ValidateToEmails())
			{
				if (chkLastNotification.Checked)
				{
					this.pictureBoxEmail.Image = Properties.Resources.OK_Image;
					this.labelControlEmail.Text = Properties.Resources.ScheduleWizardEmailExisting;
					SetCompletionMessage(true);
				}
				else if (chkSendEmail.Checked)
				{
					this.pictureBoxEmail.Image = Properties.Resources.OK_Image;
					this.labelControlEmail.Text = Properties.Resources.ScheduleWizardEmailOK;
					SetCompletionMessage(true);
				}
				else {
					this.pictureBoxEmail.Image = Properties.Resources.Alert_Image;
					this.labelControlEmail.Text = Properties.Resources.ScheduleWizardEmailKO;
					SetCompletionMessage(false);
				}
            }
		}

		private void wizardScheduledReport_FinishClick(Object sender, EventArgs e)
		{
			SaveAllValues();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		#endregion
		private void SaveAllValues()
		{
			this.MoveReportNode = false;
			if (chkLastNotification.Checked)
			{
				this.CreateEmailNotification();
				this.MoveReportNode = true;
			}
			else if (chkSendEmail.Checked)
			{
				this.CreateExportData();
			}
		}

		private void CreateEmailNotification()
		{
			XmlDocument configDoc = new XmlDocument();
			configDoc.Load(taskConfigurationFile);
			XmlNode reportNode = configDoc.SelectSingleNode(string.Format("/Configuration/{0}", taskActionName));

			XmlNode lastEmailNode = configDoc.SelectSingleNode("(/Configuration/*[starts-with(name(), 'Action')]/EmailNotificationSection)[last()]").ParentNode;

			if (reportNode != null && lastEmailNode != null)
			{
				reportNode.ParentNode.InsertBefore(reportNode, lastEmailNode);
			}

			configDoc.Save(taskConfigurationFile);
		}

		private void SaveGenerateDocumentDataFromControls()
		{
			XmlDocument configDoc = new XmlDocument();
			configDoc.Load(taskConfigurationFile);
			XmlNode configurationNode = configDoc.SelectSingleNode(string.Format("Configuration/{0}", taskActionName));

			XmlNode fGenNode = XmlDataHelper.GetCreateNode(configurationNode, "DocumentGenerationSection");

			XmlNode fGenNode1 = XmlDataHelper.GetCreateNode(fGenNode, "FileToGenerate1");
			XmlDataHelper.WriteBool(fGenNode1, "Enabled", true);
			XmlDataHelper.WriteString(fGenNode1, "SelectedText", FileToGenerate);

			fGenNode1 = XmlDataHelper.GetCreateNode(fGenNode, "FileToGenerate2");
			XmlDataHelper.WriteBool(fGenNode1, "Enabled", false);
			XmlDataHelper.WriteString(fGenNode1, "SelectedText", string.Empty);

			fGenNode1 = XmlDataHelper.GetCreateNode(fGenNode, "FileToGenerate3");
			XmlDataHelper.WriteBool(fGenNode1, "Enabled", false);
			XmlDataHelper.WriteString(fGenNode1, "SelectedText", string.Empty);

			configDoc.Save(taskConfigurationFile);
		}

		private void CreateExportData()
		{
			XmlDocument configDoc = new XmlDocument();
			configDoc.Load(taskConfigurationFile);
			XmlNode rootNode = configDoc.SelectSingleNode("Configuration");

			string nodeName = string.Format("Action-{0}", Guid.NewGuid().ToString());
			XmlNode emailNotificationNode = configDoc.CreateElement(nodeName);
			rootNode.AppendChild(emailNotificationNode);

			XmlDataHelper.WriteString(emailNotificationNode, "SelectedDocument", "ObtaTia.DocumentConfigurations.DocumentConfigurations.EmailNotificationConfiguration");
			XmlDataHelper.WriteString(emailNotificationNode, "DisplayName", Properties.Resources.Notification);

			XmlNode emailValuesNode = XmlDataHelper.GetCreateNode(emailNotificationNode, "EmailNotificationSection");
			XmlDataHelper.WriteString(emailValuesNode, "Subject", this.Subject);
			XmlDataHelper.WriteString(emailValuesNode, "Bcc", this.Bcc);
			XmlDataHelper.WriteString(emailValuesNode, "Cc", this.Cc);
			XmlDataHelper.WriteString(emailValuesNode, "To", this.To);
			XmlDataHelper.WriteBool(emailValuesNode, "ClearList", this.ClearList);
			XmlDataHelper.WriteBool(emailValuesNode, "SendEmail", this.SendEmail);

			configDoc.Save(taskConfigurationFile);

            if (taskTargetNode != null)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode parentNode = null;
                DevExpress.XtraTreeList.TreeList trlHolder = taskTargetNode.TreeList;

                DocumentTreeHelper.FindListNode(trlHolder.Nodes.FirstNode, string.Format("Scheduler_{0}", taskName), ref parentNode);

                DevExpress.XtraTreeList.Nodes.TreeListNode treeViewNode = trlHolder.AppendNode(new object[] { Properties.Resources.Notification, nodeName }, parentNode);
                treeViewNode.Tag = new ObtaTia.DocumentLibrary.DocumentConfigurations.ActionConfigInfo(taskConfigurationFile, nodeName);
                treeViewNode.SetValue("Path", string.Format("{0}/{1}", parentNode.GetValue("Path"), Properties.Resources.Notification));

                treeViewNode.SelectImageIndex = 30;
                treeViewNode.ImageIndex = 30;
            }
		}

		private void SetCompletionMessage(bool activeNotification)
		{
			this.pictureBoxSmtp.Location = this.pictureBoxSmtpPoint;
			this.labelControlSmtp.Location = this.labelControlSmtpPoint;

			  if (chkLastNotification.Checked)
			{
				this.pictureBoxSmtp.Location = new System.Drawing.Point(this.pictureBoxSmtp.Location.X, this.pictureBoxSmtp.Location.Y + 20);
				this.labelControlSmtp.Location = new System.Drawing.Point(this.labelControlSmtp.Location.X, this.labelControlSmtp.Location.Y + 20);
			}

			if (activeNotification)
			{
				this.pictureBoxSmtp.Visible = true;
				this.labelControlSmtp.Visible = true;

				if (GetSmtpNodeData())
				{
					this.pictureBoxSmtp.Image = Properties.Resources.OK_Image;
					this.labelControlSmtp.Text = Properties.Resources.ScheduleWizardSMTPOK;
					this.hyperLinkEditSMTP.Visible = false;
				}
				else
				{
					this.pictureBoxSmtp.Image = Properties.Resources.Error_Image;
					this.labelControlSmtp.Text = Properties.Resources.ScheduleWizardSMTPKO;
					this.hyperLinkEditSMTP.Visible = true;
				}
			}
			else
			{
				this.pictureBoxSmtp.Visible = false;
				this.labelControlSmtp.Visible = false;
				this.hyperLinkEditSMTP.Visible = false;
			}
        }

		private bool GetSmtpNodeData()
		{
			string smtp = string.Empty;
			bool isConfigured = false;

			try
			{
				string settingsFile = Global.CommonApplicationDataFolder + @"\Default.xml";
				XmlDocument xdoc = new XmlDocument();
				xdoc.Load(settingsFile);

				XmlSection emailNotificationNode = new XmlSection(xdoc.SelectSingleNode("Configuration/EmailSettingsSection"));

				if (emailNotificationNode == null)
				{
					isConfigured = false;
				}
				else
				{
					smtp = emailNotificationNode.ReadString("SmtpServer", string.Empty);
					isConfigured = !string.IsNullOrWhiteSpace(smtp);
				}
			}
			catch (Exception)
			{
				isConfigured = false;
			}

			return isConfigured;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduledReportWizardForm));
			this.wizardScheduledReport = new Controls.CustomWizardControl();
			this.welcomePageDocumentGeneration = new DevExpress.XtraWizard.WelcomeWizardPage();
			this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
			this.labelControlRecordingNote = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonBrowse = new DevExpress.XtraEditors.SimpleButton();
			this.textEditPath = new DevExpress.XtraEditors.TextEdit();
			this.labelControlRecordingInfo = new DevExpress.XtraEditors.LabelControl();
			this.labelControlRecording = new DevExpress.XtraEditors.LabelControl();
			this.wizardPageEmailNotification = new DevExpress.XtraWizard.WizardPage();
			this.chkLastNotification = new System.Windows.Forms.CheckBox();
			this.chkClearList = new System.Windows.Forms.CheckBox();
			this.labelSubject = new DevExpress.XtraEditors.LabelControl();
			this.textEditSubject = new DevExpress.XtraEditors.TextEdit();
			this.labelBcc = new DevExpress.XtraEditors.LabelControl();
			this.textEditBcc = new DevExpress.XtraEditors.TextEdit();
			this.labelCc = new DevExpress.XtraEditors.LabelControl();
			this.textEditCc = new DevExpress.XtraEditors.TextEdit();
			this.labelTo = new DevExpress.XtraEditors.LabelControl();
			this.textEditTo = new DevExpress.XtraEditors.TextEdit();
			this.chkSendEmail = new System.Windows.Forms.CheckBox();
			this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
			this.hyperLinkEditSMTP = new DevExpress.XtraEditors.HyperLinkEdit();
			this.labelControlSmtp = new DevExpress.XtraEditors.LabelControl();
			this.labelControlEmail = new DevExpress.XtraEditors.LabelControl();
			this.labelControlGenDoc = new DevExpress.XtraEditors.LabelControl();
			this.labelControlScheduled = new DevExpress.XtraEditors.LabelControl();
			this.pictureBoxSmtp = new System.Windows.Forms.PictureBox();
			this.pictureBoxEmail = new System.Windows.Forms.PictureBox();
			this.pictureBoxGenDoc = new System.Windows.Forms.PictureBox();
			this.pictureBoxScheduled = new System.Windows.Forms.PictureBox();
			this.labelControlResume = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.wizardScheduledReport)).BeginInit();
			this.wizardScheduledReport.SuspendLayout();
			this.welcomePageDocumentGeneration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).BeginInit();
			this.wizardPageEmailNotification.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditSubject.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditBcc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditCc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTo.Properties)).BeginInit();
			this.completionWizardPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditSMTP.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmtp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEmail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxGenDoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxScheduled)).BeginInit();
			this.SuspendLayout();
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
			// 
			// simpleButtonOk
			// 
			resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
			// 
			// wizardScheduledReport
			// 
			this.wizardScheduledReport.AllowFinish = true;
			this.wizardScheduledReport.Controls.Add(this.welcomePageDocumentGeneration);
			this.wizardScheduledReport.Controls.Add(this.wizardPageEmailNotification);
			this.wizardScheduledReport.Controls.Add(this.completionWizardPage);
			resources.ApplyResources(this.wizardScheduledReport, "wizardScheduledReport");
			this.wizardScheduledReport.Name = "wizardScheduledReport";
			this.wizardScheduledReport.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomePageDocumentGeneration,
            this.wizardPageEmailNotification,
            this.completionWizardPage});
			this.wizardScheduledReport.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
			this.wizardScheduledReport.ButtonPreviousClick += new System.EventHandler(this.simpleButtonPrevious_Click);
			this.wizardScheduledReport.ButtonFinishClick += new System.EventHandler(this.wizardScheduledReport_FinishClick);
			this.wizardScheduledReport.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardScheduledReport_SelectedPageChanged);
			this.wizardScheduledReport.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardScheduledReport_NextClick);
			// 
			// welcomePageDocumentGeneration
			// 
			this.welcomePageDocumentGeneration.Controls.Add(this.pictureBoxInfo);
			this.welcomePageDocumentGeneration.Controls.Add(this.labelControlRecordingNote);
			this.welcomePageDocumentGeneration.Controls.Add(this.simpleButtonBrowse);
			this.welcomePageDocumentGeneration.Controls.Add(this.textEditPath);
			this.welcomePageDocumentGeneration.Controls.Add(this.labelControlRecordingInfo);
			this.welcomePageDocumentGeneration.Controls.Add(this.labelControlRecording);
			this.welcomePageDocumentGeneration.Name = "welcomePageDocumentGeneration";
			resources.ApplyResources(this.welcomePageDocumentGeneration, "welcomePageDocumentGeneration");
			this.welcomePageDocumentGeneration.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.welcomePageDocumentGeneration_PageValidating);
			// 
			// pictureBoxInfo
			// 
			this.pictureBoxInfo.Image = ObtaTia.DocumentLibrary.Properties.Resources.help_icon_2;
			resources.ApplyResources(this.pictureBoxInfo, "pictureBoxInfo");
			this.pictureBoxInfo.Name = "pictureBoxInfo";
			this.pictureBoxInfo.TabStop = false;
			// 
			// labelControlRecordingNote
			// 
			this.labelControlRecordingNote.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControlRecordingNote.Appearance.ForeColor")));
			this.labelControlRecordingNote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.labelControlRecordingNote, "labelControlRecordingNote");
			this.labelControlRecordingNote.Name = "labelControlRecordingNote";
			// 
			// simpleButtonBrowse
			// 
			resources.ApplyResources(this.simpleButtonBrowse, "simpleButtonBrowse");
			this.simpleButtonBrowse.Name = "simpleButtonBrowse";
			this.simpleButtonBrowse.Click += new System.EventHandler(this.SaveFileButton_Click);
			// 
			// textEditPath
			// 
			resources.ApplyResources(this.textEditPath, "textEditPath");
			this.textEditPath.Name = "textEditPath";
			this.textEditPath.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.textEditPath.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxGenDocPath_Paint);
			// 
			// labelControlRecordingInfo
			// 
			resources.ApplyResources(this.labelControlRecordingInfo, "labelControlRecordingInfo");
			this.labelControlRecordingInfo.Name = "labelControlRecordingInfo";
			// 
			// labelControlRecording
			// 
			this.labelControlRecording.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlRecording.Appearance.Font")));
			resources.ApplyResources(this.labelControlRecording, "labelControlRecording");
			this.labelControlRecording.Name = "labelControlRecording";
			// 
			// wizardPageEmailNotification
			// 
			this.wizardPageEmailNotification.Controls.Add(this.chkLastNotification);
			this.wizardPageEmailNotification.Controls.Add(this.chkClearList);
			this.wizardPageEmailNotification.Controls.Add(this.labelSubject);
			this.wizardPageEmailNotification.Controls.Add(this.textEditSubject);
			this.wizardPageEmailNotification.Controls.Add(this.labelBcc);
			this.wizardPageEmailNotification.Controls.Add(this.textEditBcc);
			this.wizardPageEmailNotification.Controls.Add(this.labelCc);
			this.wizardPageEmailNotification.Controls.Add(this.textEditCc);
			this.wizardPageEmailNotification.Controls.Add(this.labelTo);
			this.wizardPageEmailNotification.Controls.Add(this.textEditTo);
			this.wizardPageEmailNotification.Controls.Add(this.chkSendEmail);
			this.wizardPageEmailNotification.Name = "wizardPageEmailNotification";
			resources.ApplyResources(this.wizardPageEmailNotification, "wizardPageEmailNotification");
			this.wizardPageEmailNotification.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPageEmailNotification_PageValidating);
			// 
			// chkLastNotification
			// 
			resources.ApplyResources(this.chkLastNotification, "chkLastNotification");
			this.chkLastNotification.Name = "chkLastNotification";
			this.chkLastNotification.UseVisualStyleBackColor = true;
			this.chkLastNotification.CheckedChanged += new System.EventHandler(this.chkLastNotification_CheckedChanged);
			// 
			// chkClearList
			// 
			resources.ApplyResources(this.chkClearList, "chkClearList");
			this.chkClearList.Checked = true;
			this.chkClearList.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkClearList.Name = "chkClearList";
			this.chkClearList.UseVisualStyleBackColor = true;
			// 
			// labelSubject
			// 
			resources.ApplyResources(this.labelSubject, "labelSubject");
			this.labelSubject.Name = "labelSubject";
			// 
			// textEditSubject
			// 
			resources.ApplyResources(this.textEditSubject, "textEditSubject");
			this.textEditSubject.Name = "textEditSubject";
			// 
			// labelBcc
			// 
			resources.ApplyResources(this.labelBcc, "labelBcc");
			this.labelBcc.Name = "labelBcc";
			// 
			// textEditBcc
			// 
			resources.ApplyResources(this.textEditBcc, "textEditBcc");
			this.textEditBcc.Name = "textEditBcc";
			this.textEditBcc.Paint += new System.Windows.Forms.PaintEventHandler(this.textEditBcc_Paint);
			// 
			// labelCc
			// 
			resources.ApplyResources(this.labelCc, "labelCc");
			this.labelCc.Name = "labelCc";
			// 
			// textEditCc
			// 
			resources.ApplyResources(this.textEditCc, "textEditCc");
			this.textEditCc.Name = "textEditCc";
			this.textEditCc.Paint += new System.Windows.Forms.PaintEventHandler(this.textEditCc_Paint);
			// 
			// labelTo
			// 
			resources.ApplyResources(this.labelTo, "labelTo");
			this.labelTo.Name = "labelTo";
			// 
			// textEditTo
			// 
			resources.ApplyResources(this.textEditTo, "textEditTo");
			this.textEditTo.Name = "textEditTo";
			this.textEditTo.Paint += new System.Windows.Forms.PaintEventHandler(this.textEditTo_Paint);
			// 
			// chkSendEmail
			// 
			resources.ApplyResources(this.chkSendEmail, "chkSendEmail");
			this.chkSendEmail.Checked = true;
			this.chkSendEmail.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSendEmail.Name = "chkSendEmail";
			this.chkSendEmail.UseVisualStyleBackColor = true;
			this.chkSendEmail.CheckedChanged += new System.EventHandler(this.chkSendEmail_CheckedChanged);
			// 
			// completionWizardPage
			// 
			this.completionWizardPage.Controls.Add(this.hyperLinkEditSMTP);
			this.completionWizardPage.Controls.Add(this.labelControlSmtp);
			this.completionWizardPage.Controls.Add(this.labelControlEmail);
			this.completionWizardPage.Controls.Add(this.labelControlGenDoc);
			this.completionWizardPage.Controls.Add(this.labelControlScheduled);
			this.completionWizardPage.Controls.Add(this.pictureBoxSmtp);
			this.completionWizardPage.Controls.Add(this.pictureBoxEmail);
			this.completionWizardPage.Controls.Add(this.pictureBoxGenDoc);
			this.completionWizardPage.Controls.Add(this.pictureBoxScheduled);
			this.completionWizardPage.Controls.Add(this.labelControlResume);
			this.completionWizardPage.Name = "completionWizardPage";
			resources.ApplyResources(this.completionWizardPage, "completionWizardPage");
			// 
			// hyperLinkEditSMTP
			// 
			resources.ApplyResources(this.hyperLinkEditSMTP, "hyperLinkEditSMTP");
			this.hyperLinkEditSMTP.Name = "hyperLinkEditSMTP";
			this.hyperLinkEditSMTP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyperLinkEditSMTP.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OpenOptions);
			// 
			// labelControlSmtp
			// 
			this.labelControlSmtp.AllowHtmlString = true;
			this.labelControlSmtp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.labelControlSmtp, "labelControlSmtp");
			this.labelControlSmtp.Name = "labelControlSmtp";
			// 
			// labelControlEmail
			// 
			this.labelControlEmail.AllowHtmlString = true;
			this.labelControlEmail.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.labelControlEmail, "labelControlEmail");
			this.labelControlEmail.Name = "labelControlEmail";
			// 
			// labelControlGenDoc
			// 
			resources.ApplyResources(this.labelControlGenDoc, "labelControlGenDoc");
			this.labelControlGenDoc.Name = "labelControlGenDoc";
			// 
			// labelControlScheduled
			// 
			resources.ApplyResources(this.labelControlScheduled, "labelControlScheduled");
			this.labelControlScheduled.Name = "labelControlScheduled";
			// 
			// pictureBoxSmtp
			// 
			resources.ApplyResources(this.pictureBoxSmtp, "pictureBoxSmtp");
			this.pictureBoxSmtp.Name = "pictureBoxSmtp";
			this.pictureBoxSmtp.TabStop = false;
			// 
			// pictureBoxEmail
			// 
			resources.ApplyResources(this.pictureBoxEmail, "pictureBoxEmail");
			this.pictureBoxEmail.Name = "pictureBoxEmail";
			this.pictureBoxEmail.TabStop = false;
			// 
			// pictureBoxGenDoc
			// 
			this.pictureBoxGenDoc.Image = ObtaTia.DocumentLibrary.Properties.Resources.OK_Image;
			resources.ApplyResources(this.pictureBoxGenDoc, "pictureBoxGenDoc");
			this.pictureBoxGenDoc.Name = "pictureBoxGenDoc";
			this.pictureBoxGenDoc.TabStop = false;
			// 
			// pictureBoxScheduled
			// 
			this.pictureBoxScheduled.Image = ObtaTia.DocumentLibrary.Properties.Resources.OK_Image;
			resources.ApplyResources(this.pictureBoxScheduled, "pictureBoxScheduled");
			this.pictureBoxScheduled.Name = "pictureBoxScheduled";
			this.pictureBoxScheduled.TabStop = false;
			// 
			// labelControlResume
			// 
			this.labelControlResume.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlResume.Appearance.Font")));
			this.labelControlResume.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControlResume.Appearance.ForeColor")));
			resources.ApplyResources(this.labelControlResume, "labelControlResume");
			this.labelControlResume.Name = "labelControlResume";
			// 
			// ScheduledReportWizardForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.wizardScheduledReport);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ScheduledReportWizardForm";
			this.Controls.SetChildIndex(this.simpleButtonOk, 0);
			this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
			this.Controls.SetChildIndex(this.wizardScheduledReport, 0);
			((System.ComponentModel.ISupportInitialize)(this.wizardScheduledReport)).EndInit();
			this.wizardScheduledReport.ResumeLayout(false);
			this.welcomePageDocumentGeneration.ResumeLayout(false);
			this.welcomePageDocumentGeneration.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).EndInit();
			this.wizardPageEmailNotification.ResumeLayout(false);
			this.wizardPageEmailNotification.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditSubject.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditBcc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditCc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTo.Properties)).EndInit();
			this.completionWizardPage.ResumeLayout(false);
			this.completionWizardPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditSMTP.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmtp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEmail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxGenDoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxScheduled)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraTreeList.Nodes.TreeListNode taskTargetNode;

		private string taskConfigurationFile;

		private string taskActionName;

		private string taskDocumentTitle;

		private string taskName;

		private string documentTitle;

		private bool moveReportNode;

		private bool generateDocumentError;

		private bool toEMailError;

		private bool ccEMailError;

		private bool bccEMailError;

		private System.Drawing.Point pictureBoxSmtpPoint;

		private System.Drawing.Point labelControlSmtpPoint;

		private bool pageChanging;
	}
}
