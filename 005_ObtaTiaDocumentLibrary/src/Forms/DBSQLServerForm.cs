/*
 * Builds a SQL Server connection string through an ODBC, OLE DB or SqlClient helper, chosen by the
 * provider type given to the constructor. On Load, Resolve creates that helper, parses the
 * incoming ConnectionString with a helper for PreviousProviderType, and prefills server, database
 * and login when both server and database were found. The server list is refreshed through a
 * BackgroundWorker whose work is marshalled back onto the UI thread. The database list is rebuilt
 * each time its dropdown opens, using the current server and credentials. OK returns a connection
 * string with a masked password, and the real password separately in Password.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using static ObtaTia.DocumentLibrary.DatabaseHelper.DatabaseWizard;
using ObtaTia.DocumentLibrary.Properties;

#endregion

namespace ObtaTia.DocumentLibrary.Forms {
public class DBSQLServerForm : DialogFormBase
{
	#region Fields

	/// <summary>
	/// Recreated on every refresh click, with both handlers attached each time.
	/// </summary>
	private BackgroundWorker m_serverThread;
	private IContainer components = null;
	private SimpleButton simpleButtonTest;
	private ComboBoxEdit comboBoxEditServerName;
	private LabelControl labelControlServerName;
	private LabelControl labelControlDatabase;
	private ComboBoxEdit comboBoxEditDatabase;
	private LabelControl labelControlAuthentication;
	private ComboBoxEdit comboBoxEditAuthentication;
	private LabelControl labelControlLogin;
	private TextEdit textEditLogin;
	private LabelControl labelControlPassword;
	private TextEdit textEditPassword;
	private SimpleButton simpleButtonRefreshServer;
	private TableLayoutPanel tableLayoutPanel1;

	#endregion

	#region Constructors

	public DBSQLServerForm()
	{
		InitializeComponent();
	}

	public DBSQLServerForm(ProviderTypeEnumeration providerType)
		: this()
	{
		m_providerType = providerType;
		// Defaults to the new provider; because the field is public, a caller can reassign it
		// before the form loads so the existing string is parsed in its own format.
		PreviousProviderType = providerType;
		Text = Resources.SQLProperties;
	}

	#endregion

	#region Public Methods
	public ProviderTypeEnumeration PreviousProviderType;
	public string ConnectionString { get; set; }
	/// <summary>
	/// Holds the real SQL password, since ConnectionString carries only a mask.
	/// </summary>
	public string Password { get; set; }

	#endregion

	#region Private Methods

	private ProviderTypeEnumeration m_providerType;
	private void comboBoxEditAuthentication_SelectedIndexChanged(object e, EventArgs f)
	{
		var isSqlAuthentication = comboBoxEditAuthentication.SelectedIndex != 0;
		var userId = comboBoxEditAuthentication.SelectedIndex == 0 ? Environment.UserDomainName + @"\" + Environment.UserName : "sa";

		textEditLogin.Enabled = isSqlAuthentication;
		textEditLogin.Text = userId;
		textEditPassword.Enabled = isSqlAuthentication;
		textEditPassword.Text = string.Empty;
	}
	/// <summary>
	/// Null until Resolve runs on Load, and it stays null for a provider type the switch does not
	/// list.
	/// </summary>
	private DBCommonInformation m_sqlDatabase;
	private void Resolve(object e, EventArgs f)
	{
	    switch (m_providerType) {
            case ProviderTypeEnumeration.Odbc:
				m_sqlDatabase = new ODBCInformation(DbSourceEnumeration.SQLServer);
				break;

			case ProviderTypeEnumeration.OleDb:
				m_sqlDatabase = new OLEDBInformation(DbSourceEnumeration.SQLServer);
				break;

			case ProviderTypeEnumeration.SqlClient:
				m_sqlDatabase = new SQLClientInformation();
				break;
		}

	    DBCommonInformation previousProvider = null;
		switch (PreviousProviderType) {
			case ProviderTypeEnumeration.Odbc:
				previousProvider = new ODBCInformation(DbSourceEnumeration.SQLServer);
				break;

			case ProviderTypeEnumeration.OleDb:
				previousProvider = new OLEDBInformation(DbSourceEnumeration.SQLServer);
				break;

			case ProviderTypeEnumeration.SqlClient:
				previousProvider = new SQLClientInformation();
				break;
		}
		string serverName = null;
		string databaseName = null;
		string userID = null;

		// With an unlisted previous type, all three names stay null and the else branch just
		// resets the login fields.
		if (previousProvider != null) {
			previousProvider.ParseConnectionString(ConnectionString, out serverName, out databaseName, out userID);
		}
		if (!string.IsNullOrWhiteSpace(serverName) && !string.IsNullOrWhiteSpace(databaseName)) {
			comboBoxEditServerName.Text = serverName;
			comboBoxEditDatabase.Text = databaseName;
		    // An empty user ID marks Windows authentication; for example, a string with user "bob"
		    // selects index 1, then login becomes "bob" and the password comes from Password.
		    var isWindowsAuthentication = string.IsNullOrWhiteSpace(userID);
		    comboBoxEditAuthentication.SelectedIndex = isWindowsAuthentication ? 0 : 1;

		    // Runs before login and password are restored because it overwrites both fields.
		    comboBoxEditAuthentication_SelectedIndexChanged(e, f);
		    if (!isWindowsAuthentication) {
				textEditLogin.Text = userID;
				textEditPassword.Text = Password;
			}
		} else {
			comboBoxEditAuthentication_SelectedIndexChanged(e, f);
		}
	}
	private void simpleButtonRefreshServer_Click(object e, EventArgs f)
	{
		// Re-enabled by the completion handler, which also enables the test, OK and cancel
		// buttons.
		comboBoxEditServerName.Enabled = false;
		comboBoxEditDatabase.Enabled = false;

		m_serverThread = new BackgroundWorker();
		m_serverThread.DoWork += ServerThread_DoWork;
		m_serverThread.RunWorkerCompleted += ServerThread_RunWorkerCompleted;
		m_serverThread.RunWorkerAsync();
	}
	/// <summary>
	/// Invoke runs the whole listing on the UI thread, so this worker only waits. Exceptions are
	/// reported through Global.DisplayException instead of reaching RunWorkerCompleted.
	/// </summary>
	private void ServerThread_DoWork(object e, DoWorkEventArgs f)
	{
		MethodInvoker invoker = null;
		try {
			if (invoker == null) {
				invoker = () => RefreshDatabaseComoboBox(comboBoxEditServerName);
			}
			Invoke(invoker);
		} catch (Exception ex) {
			Global.DisplayException(ex);
		}
	}
	private void ServerThread_RunWorkerCompleted(object e, RunWorkerCompletedEventArgs f)
	{
		comboBoxEditServerName.Enabled = true;
		comboBoxEditDatabase.Enabled = true;
		simpleButtonTest.Enabled = true;
		simpleButtonOk.Enabled = true;
		simpleButtonCancel.Enabled = true;
	}
	private void comboBoxEditDatabase_QueryPopUp(object e, CancelEventArgs f)
	{
		RefreshDatabaseComoboBox(comboBoxEditDatabase);
	}

	/// <summary>
	/// Selects the first entry after sorting. Refilling the server list also empties the database
	/// list, since those names belonged to the previous server.
	/// </summary>
	private void RefreshDatabaseComoboBox(ComboBoxEdit combo)
	{
		using (new HourGlass()) {
			combo.Properties.Items.Clear();
			combo.Properties.Items.AddRange(combo == comboBoxEditServerName ? GetAllServers() : GetAllDatabases());
			combo.Properties.Sorted = true;
			combo.SelectedIndex = 0;
			if (combo == comboBoxEditServerName) {
				comboBoxEditDatabase.Properties.Items.Clear();
				comboBoxEditDatabase.Text = "";
			}
		}
	}
	private List<string> GetAllServers()
	{
		return m_sqlDatabase.ListSQLServerName();
	}
	private List<string> GetAllDatabases()
	{
		// Index 0 lists databases with integrated credentials; otherwise the typed login and
		// password are passed.
		return comboBoxEditAuthentication.SelectedIndex == 0 ? m_sqlDatabase.ListSqlDatabase(comboBoxEditServerName.Text) : m_sqlDatabase.ListSqlDatabase(comboBoxEditServerName.Text, textEditLogin.Text, textEditPassword.Text);
	}
	private void simpleButtonTest_Click(object e, EventArgs f)
	{
		if (comboBoxEditAuthentication.SelectedIndex == 0) {
			// Windows authentication passes empty login and password.
			m_sqlDatabase.TestConnectionString(comboBoxEditServerName.Text, string.Empty, string.Empty, comboBoxEditDatabase.Text);
		} else {
			m_sqlDatabase.TestConnectionString(comboBoxEditServerName.Text, textEditLogin.Text, textEditPassword.Text, comboBoxEditDatabase.Text);
		}
		// The outcome of the test is shown to the user by the helper's message box.
		m_sqlDatabase.GetErrorMessageBox(true);
	}
	private void simpleButtonOk_Click(object e, EventArgs f)
	{
		if (comboBoxEditAuthentication.SelectedIndex == 0) {
			ConnectionString = m_sqlDatabase.CreateConnectionString(comboBoxEditServerName.Text, string.Empty, string.Empty, comboBoxEditDatabase.Text);
		} else {
			// Only a literal mask goes into the string; the real password is exposed through
			// Password.
			ConnectionString = m_sqlDatabase.CreateConnectionString(comboBoxEditServerName.Text, textEditLogin.Text, @"********", comboBoxEditDatabase.Text);
			Password = textEditPassword.Text;
		}
	}

	#endregion

	#region Xml Config

	/// <summary>
	/// Reads ServerName, Database and Authentication (default 0) from this form's node. Assigning
	/// the index can raise the authentication handler, which resets login and password.
	/// </summary>
	public override void LoadConfig(XmlNode nodeConfiguration)
	{
		base.LoadConfig(nodeConfiguration);
		var nodeDB = GetMyNode(nodeConfiguration);
		comboBoxEditServerName.Text = XmlDataHelper.ReadString(nodeDB, "ServerName", string.Empty);
		comboBoxEditDatabase.Text = XmlDataHelper.ReadString(nodeDB, "Database", string.Empty);
		comboBoxEditAuthentication.SelectedIndex = XmlDataHelper.ReadInt(nodeDB, "Authentication", 0);
	}

	/// <summary>
	/// Writes the same three keys; login and password are never persisted.
	/// </summary>
	public override void SaveConfig(XmlNode nodeConfiguration)
	{
		base.SaveConfig(nodeConfiguration);
		var nodeDB = GetCreateMyNode(nodeConfiguration);
		XmlDataHelper.WriteString(nodeDB, "ServerName", comboBoxEditServerName.Text);
		XmlDataHelper.WriteString(nodeDB, "Database", comboBoxEditDatabase.Text);
		XmlDataHelper.WriteInt(nodeDB, "Authentication", comboBoxEditAuthentication.SelectedIndex);
	}

	#endregion

	#region Dispose

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#endregion

	#region Designer

	/// <summary>
	/// Lays out the controls from resources and wires Load to Resolve, so prefilling waits until
	/// the form is shown. The caller must set ConnectionString and Password before showing the
	/// form.
	/// </summary>
	private void InitializeComponent()
	{
		var resources = new ComponentResourceManager(typeof(DBSQLServerForm));
		simpleButtonTest = new SimpleButton();
		comboBoxEditServerName = new ComboBoxEdit();
		labelControlServerName = new LabelControl();
		labelControlDatabase = new LabelControl();
		comboBoxEditDatabase = new ComboBoxEdit();
		labelControlAuthentication = new LabelControl();
		comboBoxEditAuthentication = new ComboBoxEdit();
		labelControlLogin = new LabelControl();
		textEditLogin = new TextEdit();
		labelControlPassword = new LabelControl();
		textEditPassword = new TextEdit();
		simpleButtonRefreshServer = new SimpleButton();
		tableLayoutPanel1 = new TableLayoutPanel();
		((ISupportInitialize)comboBoxEditServerName.Properties).BeginInit();
		((ISupportInitialize)comboBoxEditDatabase.Properties).BeginInit();
		((ISupportInitialize)comboBoxEditAuthentication.Properties).BeginInit();
		((ISupportInitialize)textEditLogin.Properties).BeginInit();
		((ISupportInitialize)textEditPassword.Properties).BeginInit();
		tableLayoutPanel1.SuspendLayout();
		SuspendLayout();
		// 
		// simpleButtonCancel
		// 
		resources.ApplyResources(simpleButtonCancel, "simpleButtonCancel");
		// 
		// simpleButtonOk
		// 
		resources.ApplyResources(simpleButtonOk, "simpleButtonOk");
		simpleButtonOk.Click += simpleButtonOk_Click;
		// 
		// simpleButtonTest
		// 
		resources.ApplyResources(simpleButtonTest, "simpleButtonTest");
		simpleButtonTest.Name = "simpleButtonTest";
		simpleButtonTest.Click += simpleButtonTest_Click;
		// 
		// comboBoxEditServerName
		// 
		resources.ApplyResources(comboBoxEditServerName, "comboBoxEditServerName");
		comboBoxEditServerName.Name = "comboBoxEditServerName";
		comboBoxEditServerName.Properties.Buttons.AddRange(new[] {
			new EditorButton((ButtonPredefines)resources.GetObject("comboBoxEditServerName.Properties.Buttons"))
		});
		// 
		// labelControlServerName
		// 
		resources.ApplyResources(labelControlServerName, "labelControlServerName");
		labelControlServerName.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
		labelControlServerName.Appearance.TextOptions.VAlignment = VertAlignment.Center;
		labelControlServerName.Name = "labelControlServerName";
		// 
		// labelControlDatabase
		// 
		resources.ApplyResources(labelControlDatabase, "labelControlDatabase");
		labelControlDatabase.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
		labelControlDatabase.Appearance.TextOptions.VAlignment = VertAlignment.Center;
		labelControlDatabase.Name = "labelControlDatabase";
		// 
		// comboBoxEditDatabase
		// 
		resources.ApplyResources(comboBoxEditDatabase, "comboBoxEditDatabase");
		comboBoxEditDatabase.Name = "comboBoxEditDatabase";
		comboBoxEditDatabase.Properties.Buttons.AddRange(new[] {
			new EditorButton((ButtonPredefines)resources.GetObject("comboBoxEditDatabase.Properties.Buttons"))
		});
		comboBoxEditDatabase.QueryPopUp += comboBoxEditDatabase_QueryPopUp;
		// 
		// labelControlAuthentication
		// 
		resources.ApplyResources(labelControlAuthentication, "labelControlAuthentication");
		labelControlAuthentication.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
		labelControlAuthentication.Appearance.TextOptions.VAlignment = VertAlignment.Center;
		labelControlAuthentication.Name = "labelControlAuthentication";
		// 
		// comboBoxEditAuthentication
		// 
		resources.ApplyResources(comboBoxEditAuthentication, "comboBoxEditAuthentication");
		comboBoxEditAuthentication.Cursor = Cursors.Arrow;
		comboBoxEditAuthentication.Name = "comboBoxEditAuthentication";
		comboBoxEditAuthentication.Properties.Appearance.BackColor = (Color)resources.GetObject("comboBoxEditAuthentication.Properties.Appearance.BackColor");
		comboBoxEditAuthentication.Properties.Appearance.Options.UseBackColor = true;
		comboBoxEditAuthentication.Properties.Buttons.AddRange(new[] {
			new EditorButton((ButtonPredefines)resources.GetObject("comboBoxEditAuthentication.Properties.Buttons"))
		});
		comboBoxEditAuthentication.Properties.Items.AddRange(new object[] {
			resources.GetString("comboBoxEditAuthentication.Properties.Items"),
			resources.GetString("comboBoxEditAuthentication.Properties.Items1")
		});
		comboBoxEditAuthentication.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
		comboBoxEditAuthentication.SelectedIndexChanged += comboBoxEditAuthentication_SelectedIndexChanged;
		// 
		// labelControlLogin
		// 
		resources.ApplyResources(labelControlLogin, "labelControlLogin");
		labelControlLogin.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
		labelControlLogin.Appearance.TextOptions.VAlignment = VertAlignment.Center;
		labelControlLogin.Name = "labelControlLogin";
		// 
		// textEditLogin
		// 
		resources.ApplyResources(textEditLogin, "textEditLogin");
		textEditLogin.Name = "textEditLogin";
		// 
		// labelControlPassword
		// 
		resources.ApplyResources(labelControlPassword, "labelControlPassword");
		labelControlPassword.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
		labelControlPassword.Appearance.TextOptions.VAlignment = VertAlignment.Center;
		labelControlPassword.Name = "labelControlPassword";
		// 
		// textEditPassword
		// 
		resources.ApplyResources(textEditPassword, "textEditPassword");
		textEditPassword.Name = "textEditPassword";
		textEditPassword.Properties.PasswordChar = '*';
		// 
		// simpleButtonRefreshServer
		// 
		resources.ApplyResources(simpleButtonRefreshServer, "simpleButtonRefreshServer");
		simpleButtonRefreshServer.Name = "simpleButtonRefreshServer";
		simpleButtonRefreshServer.Click += simpleButtonRefreshServer_Click;
		// 
		// tableLayoutPanel1
		// 
		resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
		tableLayoutPanel1.Controls.Add(labelControlPassword, 0, 3);
		tableLayoutPanel1.Controls.Add(textEditPassword, 1, 3);
		tableLayoutPanel1.Controls.Add(comboBoxEditDatabase, 1, 4);
		tableLayoutPanel1.Controls.Add(textEditLogin, 1, 2);
		tableLayoutPanel1.Controls.Add(labelControlDatabase, 0, 4);
		tableLayoutPanel1.Controls.Add(comboBoxEditAuthentication, 1, 1);
		tableLayoutPanel1.Controls.Add(labelControlServerName, 0, 0);
		tableLayoutPanel1.Controls.Add(labelControlAuthentication, 0, 1);
		tableLayoutPanel1.Controls.Add(comboBoxEditServerName, 1, 0);
		tableLayoutPanel1.Controls.Add(labelControlLogin, 0, 2);
		tableLayoutPanel1.Name = "tableLayoutPanel1";
		// 
		// DBSQLServerForm
		// 
		resources.ApplyResources(this, "$this");
		Controls.Add(tableLayoutPanel1);
		Controls.Add(simpleButtonRefreshServer);
		Controls.Add(simpleButtonTest);
		FormBorderStyle = FormBorderStyle.FixedSingle;
		Name = "DBSQLServerForm";
		Load += Resolve;
		Controls.SetChildIndex(simpleButtonTest, 0);
		Controls.SetChildIndex(simpleButtonOk, 0);
		Controls.SetChildIndex(simpleButtonCancel, 0);
		Controls.SetChildIndex(simpleButtonRefreshServer, 0);
		Controls.SetChildIndex(tableLayoutPanel1, 0);
		((ISupportInitialize)comboBoxEditServerName.Properties).EndInit();
		((ISupportInitialize)comboBoxEditDatabase.Properties).EndInit();
		((ISupportInitialize)comboBoxEditAuthentication.Properties).EndInit();
		((ISupportInitialize)textEditLogin.Properties).EndInit();
		((ISupportInitialize)textEditPassword.Properties).EndInit();
		tableLayoutPanel1.ResumeLayout(false);
		ResumeLayout(false);
	}

	#endregion
}
}
