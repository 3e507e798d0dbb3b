/*
 * Edits SMTP mail settings (server, port, sender, SSL, authentication mode and credentials) in the
 * two panels of a split container. The constructor builds the controls, marks the section not
 * ready and selects the first authentication entry, so user name and password start grayed. The
 * test button asks for a recipient and writes the current controls into a new XML configuration
 * node. It loads that node into SMTP settings, sends a test mail and reports success or the
 * chained error messages.
 */
namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
	using System;
	using System.Net;
	using System.IO;
    using System.Net.Sockets;
	using System.Net.Mail;
    using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;
	using DevExpress.XtraEditors;

	using ObtaTia.ConfigurationItems;

	using ObtaTia.DocumentConfigurations.DocumentConfigurations;

	using ObtaTia.DocumentLibrary;
	using ObtaTia.DocumentLibrary.Forms;
    using ObtaTia.DocumentLibrary.DocumentConfigurations;
    using ObtaTia.DocumentLibrary.ConfigurationControls;

    using ObtaTia.DocumentConfigurations.Properties;

	[ToolboxItem(false)]
	public class EmailSettingsSection : ConfigurationSection
	{
		private IContainer components = null;
		private CheckValueConfig Server;
		private CheckValueConfig Port;
		private CheckValueConfig From;
		private CheckBoxConfig NeedSsl;
		private CheckValueConfig UserName;
		private CheckValueConfig Password;
		private SplitContainer splitContainer1;
		private CheckComboConfig Authentication;
		private SimpleButton simpleButtonTest;

		public EmailSettingsSection()
			: base()
		{
			InitializeComponent();

			this._IsReady = false;

            Authentication.SelectedIndex = 0;
            // Called directly so the credential fields match index 0 even if setting the index
            // raises no change event.
            AfterAuthtenticationChanged();
		}

        private void AfterAuthtenticationChanged()
        {
            // Only the third entry (index 2) enables the credentials; indices 0 and 1 gray both
            // fields.
            this.UserName.Grayed = (this.Authentication.SelectedIndex != 2);
            this.Password.Grayed = (this.Authentication.SelectedIndex != 2);
        }

        private void Authentication_Changed(Object sender, EventArgs e)
        {
            this.AfterAuthtenticationChanged();
        }

		public override void LoadConfig(DocumentConfiguration configuration)
		{
			base.LoadConfig(configuration);
		}
		
		public override void SaveConfig(DocumentConfiguration configuration)
		{
			base.SaveConfig(configuration);
		}

		/// <summary>
		/// Recipient last confirmed in the test dialog, offered again as the default; null until
		/// the first confirmed dialog.
		/// </summary>
		private string Email = null;

		public virtual void simpleButtonTest_Click(object sender, EventArgs e)
		{
			try
			{
				var d = new EditValueFormBase() { Value = Email, ValueName = Resources.EMail, Text = Resources.SendTestMail, Width = 600 };
				if (d.ShowDialog(this) == DialogResult.OK)
				{
					this.Email = d.Value;

					var root = new XmlDocument();
					var parentNode = XmlDataHelper.GetCreateConfigurationNode(root);
					// The modified flag is restored after SaveConfig, so a test send leaves the
					// section's edit state unchanged.
					var m = this.IsModified;

					this.SaveConfig(parentNode);
					
                    this.IsModified = m;

					EmailSmtpSettings c = new EmailSmtpSettings();
					// Reads back the node just written, so the test uses the on-screen values even
					// if they are unsaved.
					c.Load(root);

					using (HourGlass h = new HourGlass())
					{
						EmailNotificationConfiguration.SendMail(
                            c,
                            this.Email,
                            Resources.TestMailSubject,
							String.Format(Resources.TestMailBody, Global.ApplicationName));
					}

					MessageBox.Show(this, Resources.TestMailSuccess, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
                var m = ex.Message;

				// An SmtpException wrapping a WebException or IOException adds that inner message
				// on a new line. A SocketException below that adds a third line.
				if (ex is System.Net.Mail.SmtpException)
                {
					if (ex.InnerException is WebException
						|| ex.InnerException is IOException)
                    {
						m += String.Format("\n{0}", ex.InnerException.Message);
						if (ex.InnerException.InnerException is SocketException)
						{
							m += String.Format("\n{0}", ex.InnerException.InnerException.Message);
						}
					}
				}
                Global.DisplayError(this, m);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Port starts at "25" as Int32, and Authentication loads three entries from resources.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EmailSettingsSection));
			DatabaseConnectionSettings databaseConnectionSettings1 = new DatabaseConnectionSettings();
			this.splitContainer1 = new SplitContainer();
			this.From = new CheckValueConfig();
			this.Server = new CheckValueConfig();
			this.NeedSsl = new CheckBoxConfig();
			this.Port = new CheckValueConfig();
			this.Authentication = new CheckComboConfig();
			this.UserName = new CheckValueConfig();
			this.Password = new CheckValueConfig();
			this.simpleButtonTest = new SimpleButton();
			((ISupportInitialize)(this.styleControllerSection)).BeginInit();
			((ISupportInitialize)(this.styleControllerMedium)).BeginInit();
			((ISupportInitialize)(this.styleControllerTitle)).BeginInit();
			((ISupportInitialize)(this.styleControllerNormal)).BeginInit();
			((ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((ISupportInitialize)(this.Authentication)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = FixedPanel.Panel1;
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.From);
			this.splitContainer1.Panel1.Controls.Add(this.Server);
			this.splitContainer1.Panel1.Controls.Add(this.NeedSsl);
			this.splitContainer1.Panel1.Controls.Add(this.Port);
			this.splitContainer1.Panel2.Controls.Add(this.simpleButtonTest);
			this.splitContainer1.Panel2.Controls.Add(this.Authentication);
			this.splitContainer1.Panel2.Controls.Add(this.UserName);
			this.splitContainer1.Panel2.Controls.Add(this.Password);
			this.splitContainer1.TabStop = false;
			// 
			// From
			// 
			resources.ApplyResources(this.From, "From");
			this.From.Appearance.BackColor = ((Color)(resources.GetObject("From.Appearance.BackColor")));
			this.From.Appearance.Options.UseBackColor = true;
			this.From.BrowseButton = false;
			this.From.CheckBox = false;
			this.From.Checked = true;
			this.From.ComboBox = true;
			this.From.MultiLine = false;
			this.From.Name = "From";
			this.From.ParentDisplayName = null;
			this.From.ReceiveNotifications = false;
			this.From.SendNotifications = false;
			this.From.TextValue = "";
			this.From.UseInternalValue = false;
			this.From.ValueType = TypeCode.String;
			// 
			// Server
			// 
			resources.ApplyResources(this.Server, "SmtpServer");
			this.Server.Appearance.BackColor = ((Color)(resources.GetObject("SmtpServer.Appearance.BackColor")));
			this.Server.Appearance.Options.UseBackColor = true;
			this.Server.BrowseButton = false;
			this.Server.CheckBox = false;
			this.Server.Checked = true;
			this.Server.ComboBox = true;
			this.Server.MultiLine = false;
			this.Server.Name = "SmtpServer";
			this.Server.ParentDisplayName = null;
			this.Server.ReceiveNotifications = false;
			this.Server.SendNotifications = false;
			this.Server.TextValue = "";
			this.Server.UseInternalValue = false;
			this.Server.ValueType = TypeCode.String;
			// 
			// NeedSsl
			// 
			resources.ApplyResources(this.NeedSsl, "EnableSsl");
			this.NeedSsl.Appearance.BackColor = ((Color)(resources.GetObject("EnableSsl.Appearance.BackColor")));
			this.NeedSsl.Appearance.Options.UseBackColor = true;
			this.NeedSsl.CheckBox = true;
			this.NeedSsl.Checked = false;
			this.NeedSsl.Name = "EnableSsl";
			this.NeedSsl.ParentDisplayName = null;
			this.NeedSsl.ReceiveNotifications = false;
			this.NeedSsl.SendNotifications = false;
			// 
			// Port
			// 
			this.Port.Appearance.BackColor = ((Color)(resources.GetObject("SmtpPort.Appearance.BackColor")));
			this.Port.Appearance.Options.UseBackColor = true;
			this.Port.BrowseButton = false;
			this.Port.CheckBox = false;
			resources.ApplyResources(this.Port, "SmtpPort");
			this.Port.Checked = true;
			this.Port.ComboBox = true;
			this.Port.MultiLine = false;
			this.Port.Name = "SmtpPort";
			this.Port.ParentDisplayName = null;
			this.Port.ReceiveNotifications = false;
			this.Port.SendNotifications = false;
			this.Port.TextValue = "25";
			this.Port.UseInternalValue = false;
			this.Port.ValueType = TypeCode.Int32;
			// 
			// Authentication
			// 
			resources.ApplyResources(this.Authentication, "Authentication");
			this.Authentication.Appearance.BackColor = ((Color)(resources.GetObject("Authentication.Appearance.BackColor")));
			this.Authentication.Appearance.Options.UseBackColor = true;
			this.Authentication.CheckBox = false;
			this.Authentication.Checked = true;
			this.Authentication.ComboBox = true;
			this.Authentication.ComboBoxItems.AddRange(new object[] {
				resources.GetString("Authentication.ComboBoxItems"),
				resources.GetString("Authentication.ComboBoxItems1"),
				resources.GetString("Authentication.ComboBoxItems2")});
			this.Authentication.ComboBoxItemsSorted = false;
			this.Authentication.ComboBoxSubstringChar = "\\";
			this.Authentication.ComboBoxSubstringItems = false;
			this.Authentication.ComboBoxSubstringLeftRemove = true;
			databaseConnectionSettings1.ConnectionString = null;
			databaseConnectionSettings1.DatabaseProvider = null;
			this.Authentication.DatabaseConfiguration = databaseConnectionSettings1;
			this.Authentication.DisplayMember = null;
			this.Authentication.IdValue = null;
			this.Authentication.Name = "Authentication";
			this.Authentication.ParentDisplayName = null;
			this.Authentication.Query = null;
			this.Authentication.ReceiveNotifications = false;
			this.Authentication.SelectedIndex = 0;
			this.Authentication.SelectedText = "No authentication";
			this.Authentication.SendNotifications = false;
			this.Authentication.TextEditDisabled = true;
			this.Authentication.UseInternalValue = false;
			this.Authentication.OnChanged += new EventHandler(this.Authentication_Changed);
			// 
			// UserName
			// 
			resources.ApplyResources(this.UserName, "UserName");
			this.UserName.Appearance.BackColor = ((Color)(resources.GetObject("UserName.Appearance.BackColor")));
			this.UserName.Appearance.Options.UseBackColor = true;
			this.UserName.BrowseButton = false;
			this.UserName.CheckBox = false;
			this.UserName.Checked = true;
			this.UserName.ComboBox = true;
			this.UserName.MultiLine = false;
			this.UserName.Name = "UserName";
			this.UserName.ParentDisplayName = null;
			this.UserName.ReceiveNotifications = false;
			this.UserName.SendNotifications = false;
			this.UserName.TextValue = "";
			this.UserName.UseInternalValue = false;
			this.UserName.ValueType = TypeCode.String;
			// 
			// Password
			// 
			resources.ApplyResources(this.Password, "Password");
			this.Password.Appearance.BackColor = ((Color)(resources.GetObject("Password.Appearance.BackColor")));
			this.Password.Appearance.Options.UseBackColor = true;
			this.Password.BrowseButton = false;
			this.Password.CheckBox = false;
			this.Password.Checked = true;
			this.Password.ComboBox = true;
			this.Password.IsPassword = true;
			this.Password.MultiLine = false;
			this.Password.Name = "Password";
			this.Password.ParentDisplayName = null;
			this.Password.ReceiveNotifications = false;
			this.Password.SendNotifications = false;
			this.Password.TextValue = "";
			this.Password.UseInternalValue = false;
			this.Password.ValueType = TypeCode.String;
			// 
			// simpleButtonTest
			// 
			resources.ApplyResources(this.simpleButtonTest, "simpleButtonTest");
			this.simpleButtonTest.Name = "simpleButtonTest";
			this.simpleButtonTest.Click += new EventHandler(this.simpleButtonTest_Click);
			// 
			// EmailSettingsSection
			// 
			this.Appearance.BackColor = ((Color)(resources.GetObject("EmailSettingsSection.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = AutoScaleMode.None;
			this.ContextMenuStrip = null;
			this.Controls.Add(this.splitContainer1);
			this.MinimumSize = new Size(600, 0);
			this.Name = "EmailSettingsSection";
			resources.ApplyResources(this, "$this");
			((ISupportInitialize)(this.styleControllerSection)).EndInit();
			((ISupportInitialize)(this.styleControllerMedium)).EndInit();
			((ISupportInitialize)(this.styleControllerTitle)).EndInit();
			((ISupportInitialize)(this.styleControllerNormal)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((ISupportInitialize)(this.Authentication)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
