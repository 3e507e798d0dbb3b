/*
 * Offers filters on computers by domain, AD container, subnet, OS level and name, with the choice
 * lists filled by SQL queries limited to one snapshot. The queries are built on Load and again
 * after change notifications that alter the snapshot or one of the domain, container or subnet
 * filters. The name list query is narrowed by whichever of those three filters are checked. A
 * database section notification only records the SQL dialect that is later used to encode the
 * selected values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DatabaseHelper;


namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
  [ToolboxItem(false)]
  public class ComputerFilterSection : ConfigurationSection
  {
    public ComputerFilterSection()
      : base()
    {
      InitializeComponent();

      // Queries use snapshot 1 until a snapshot notification supplies another id.
      id_snapshot = 1;
    }

    private int id_snapshot;
    /// <summary>
    /// Used only to encode the selected filter texts as SQL literals. It is set from a
    /// DatabaseSection notification; before that it holds the enum default.
    /// </summary>
    private SqlGenerator.DbImplementation _db_implementation;

    private IContainer components;
    private SplitContainer splitContainer1;
    private CheckListBoxConfig NameFilterList;
    private CheckComboConfig OSLevelFilter;
    private CheckComboConfig DomainFilter;
    private CheckComboConfig NameFilter;
    private CheckComboConfig ADContainerFilter;
    private CheckComboConfig SubnetFilter;

    private void FillFilterLists()
    {
      // m_query_add1 gathers extra FROM tables and m_query_add2 gathers extra WHERE conditions for
      // the name list query. Both start empty, so with no filter checked the query reads only
      // servers.
      string m_query_add1 = "";
      string m_query_add2 = "";
      
      if(DomainFilter.Checked)
      {
        m_query_add2 += " AND "
                     + String.Format("domain_name = {0}"
                                    ,  SqlGenerator.
                                         EncodeString(DomainFilter.SelectedText, _db_implementation));
      }
      if (ADContainerFilter.Checked)
      {
        m_query_add2 += " AND "
                     + String.Format("Container = {0}"
                                    , SqlGenerator.
                                         EncodeString(ADContainerFilter.SelectedText, _db_implementation));
      }

      if (SubnetFilter.Checked)
      {
        m_query_add2 += " AND "
          + String.Format("servers.server_name = ServersSubnets.server_name AND ServersSubnets.subnet = {0}"
                         , SqlGenerator.
                              EncodeString(SubnetFilter.SelectedText, _db_implementation));
        // The subnet condition joins servers to ServersSubnets, so that table must also be added
        // to the FROM list, or the query would name a table it never selects from.
        m_query_add1 += ", ServersSubnets";
      }

      // The domain, container and subnet lists depend only on the snapshot and not on each other's
      // selections.
      DomainFilter.Query = string.Format("SELECT DISTINCT domain_name " +
                                      "  FROM servers " +
                                      " WHERE id_snapshot = {0} " +
                                      " ORDER BY domain_name", id_snapshot);

      ADContainerFilter.Query = string.Format("SELECT DISTINCT Container " +
                                      "  FROM servers " +
                                      " WHERE id_snapshot = {0} " +
                                      " ORDER BY Container", id_snapshot);

      SubnetFilter.Query = string.Format("SELECT DISTINCT subnet " +
                                      "  FROM ServersSubnets " +
                                      " WHERE id_snapshot = {0} " +
                                      " ORDER BY subnet", id_snapshot);
      

      // Example: with snapshot 1 and only DomainFilter checked, the query reads "FROM servers
      // WHERE servers.id_snapshot = 1 AND domain_name = <encoded text>".
      NameFilterList.Query = string.Format("SELECT DISTINCT servers.server_name " +
                                      "  FROM servers{2} " +
                                      " WHERE servers.id_snapshot = {0}{1} " +
                                      " ORDER BY servers.server_name", id_snapshot, m_query_add2, m_query_add1);
    }

    public override void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
    {
      // Notifications that rebuild the queries are consumed here; all others, including
      // DatabaseSection, go on to the base class.
      bool updateQueries = false;

      switch (SourceItem)
      {
        case "Snapshot":
          ObtaTia.ConfigurationItems.SnapshotConfig snapCfg = configControl as ObtaTia.ConfigurationItems.SnapshotConfig;
          // If the cast fails, the old id is kept but the queries are still rebuilt.
          if (snapCfg != null)
            id_snapshot = snapCfg.Snapshot;

          updateQueries = true;
          break;

        case "SnapshotEvolutionSection":
          SnapshotEvolutionSection SnapEvolSect = configControl as SnapshotEvolutionSection;
          if (SnapEvolSect != null)
            id_snapshot = SnapEvolSect.LastSnapshot;

          updateQueries = true;
          break;

        case "DomainFilter":
        case "ADContainerFilter":
        // Changing any of these filters rebuilds the queries so the name list follows the new
        // selection.
        case "SubnetFilter":
          updateQueries = true;
          break;

        case "DatabaseSection":
          DatabaseSection dbSect = configControl as DatabaseSection;
          if (dbSect != null)
            _db_implementation = dbSect.DatabaseImplementation;
          break;
      }

      if (updateQueries)
        FillFilterLists();
      else
        base.ReceiveChangeNotification(SourceItem, configControl, param);
    }

    private void ComputerFilterSection_Load(object sender, EventArgs e)
    {
      // Builds the first set of queries once the control is loaded.
      FillFilterLists();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ComputerFilterSection));
      DatabaseConnectionSettings databaseConnectionSettings1 = new DatabaseConnectionSettings();
      DatabaseConnectionSettings databaseConnectionSettings2 = new DatabaseConnectionSettings();
      DatabaseConnectionSettings databaseConnectionSettings3 = new DatabaseConnectionSettings();
      DatabaseConnectionSettings databaseConnectionSettings4 = new DatabaseConnectionSettings();
      DatabaseConnectionSettings databaseConnectionSettings5 = new DatabaseConnectionSettings();
      DatabaseConnectionSettings databaseConnectionSettings6 = new DatabaseConnectionSettings();
      this.splitContainer1 = new SplitContainer();
      this.NameFilterList = new CheckListBoxConfig();
      this.OSLevelFilter = new CheckComboConfig();
      this.DomainFilter = new CheckComboConfig();
      this.NameFilter = new CheckComboConfig();
      this.ADContainerFilter = new CheckComboConfig();
      this.SubnetFilter = new CheckComboConfig();
      ((ISupportInitialize)(this.styleControllerSection)).BeginInit();
      ((ISupportInitialize)(this.styleControllerMedium)).BeginInit();
      ((ISupportInitialize)(this.styleControllerTitle)).BeginInit();
      ((ISupportInitialize)(this.styleControllerNormal)).BeginInit();
      ((ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      ((ISupportInitialize)(this.NameFilterList)).BeginInit();
      ((ISupportInitialize)(this.OSLevelFilter)).BeginInit();
      ((ISupportInitialize)(this.DomainFilter)).BeginInit();
      ((ISupportInitialize)(this.NameFilter)).BeginInit();
      ((ISupportInitialize)(this.ADContainerFilter)).BeginInit();
      ((ISupportInitialize)(this.SubnetFilter)).BeginInit();
      this.SuspendLayout();
      // 
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Panel1.Controls.Add(this.NameFilterList);
      this.splitContainer1.Panel1.Controls.Add(this.OSLevelFilter);
      this.splitContainer1.Panel1.Controls.Add(this.DomainFilter);
      this.splitContainer1.Panel2.Controls.Add(this.NameFilter);
      this.splitContainer1.Panel2.Controls.Add(this.ADContainerFilter);
      this.splitContainer1.Panel2.Controls.Add(this.SubnetFilter);
      this.splitContainer1.TabStop = false;
      // 
      // NameFilterList
      // 
      resources.ApplyResources(this.NameFilterList, "NameFilterList");
      this.NameFilterList.CheckBox = true;
      this.NameFilterList.Checked = false;
      this.NameFilterList.ComboBox = true;
      databaseConnectionSettings1.ConnectionString = null;
      databaseConnectionSettings1.DatabaseProvider = null;
      this.NameFilterList.DatabaseConfiguration = databaseConnectionSettings1;
      this.NameFilterList.DisplayMember = "server_name";
      this.NameFilterList.Name = "NameFilterList";
      this.NameFilterList.ParentDisplayName = null;
      this.NameFilterList.Query = null;
      this.NameFilterList.ReceiveNotifications = true;
      this.NameFilterList.SelectedEditValue = "";
      this.NameFilterList.SelectedItems = "";
      this.NameFilterList.SelectedText = "";
      this.NameFilterList.SendNotifications = true;
      this.NameFilterList.UseInternalValue = false;
      // 
      // OSLevelFilter
      // 
      resources.ApplyResources(this.OSLevelFilter, "OSLevelFilter");
      this.OSLevelFilter.CheckBox = true;
      this.OSLevelFilter.Checked = false;
      this.OSLevelFilter.ComboBox = true;
      this.OSLevelFilter.ComboBoxItems.AddRange(new object[] {
            resources.GetString("OSLevelFilter.ComboBoxItems"),
            resources.GetString("OSLevelFilter.ComboBoxItems1")});
      this.OSLevelFilter.ComboBoxItemsSorted = false;
      this.OSLevelFilter.ComboBoxSubstringChar = "\\";
      this.OSLevelFilter.ComboBoxSubstringItems = false;
      this.OSLevelFilter.ComboBoxSubstringLeftRemove = true;
      databaseConnectionSettings2.ConnectionString = null;
      databaseConnectionSettings2.DatabaseProvider = null;
      this.OSLevelFilter.DatabaseConfiguration = databaseConnectionSettings2;
      this.OSLevelFilter.DisplayMember = null;
      this.OSLevelFilter.IdValue = null;
      this.OSLevelFilter.Name = "OSLevelFilter";
      this.OSLevelFilter.ParentDisplayName = null;
      this.OSLevelFilter.Query = null;
      this.OSLevelFilter.ReceiveNotifications = false;
      this.OSLevelFilter.SelectedIndex = 0;
      this.OSLevelFilter.SelectedText = "Workstations";
      this.OSLevelFilter.SendNotifications = false;
      this.OSLevelFilter.TextEditDisabled = true;
      this.OSLevelFilter.UseInternalValue = false;
      // 
      // DomainFilter
      // 
      resources.ApplyResources(this.DomainFilter, "DomainFilter");
      this.DomainFilter.CheckBox = true;
      this.DomainFilter.Checked = false;
      this.DomainFilter.ComboBox = true;
      this.DomainFilter.ComboBoxItemsSorted = false;
      this.DomainFilter.ComboBoxSubstringChar = "\\";
      this.DomainFilter.ComboBoxSubstringItems = false;
      this.DomainFilter.ComboBoxSubstringLeftRemove = true;
      databaseConnectionSettings3.ConnectionString = null;
      databaseConnectionSettings3.DatabaseProvider = null;
      this.DomainFilter.DatabaseConfiguration = databaseConnectionSettings3;
      this.DomainFilter.DisplayMember = "domain_name";
      this.DomainFilter.IdValue = null;
      this.DomainFilter.Name = "DomainFilter";
      this.DomainFilter.ParentDisplayName = null;
      this.DomainFilter.Query = null;
      this.DomainFilter.ReceiveNotifications = true;
      this.DomainFilter.SelectedIndex = -1;
      this.DomainFilter.SelectedText = "";
      this.DomainFilter.SendNotifications = true;
      this.DomainFilter.TextEditDisabled = false;
      this.DomainFilter.UseInternalValue = false;
      // 
      // NameFilter
      // 
      resources.ApplyResources(this.NameFilter, "NameFilter");
      this.NameFilter.CheckBox = true;
      this.NameFilter.Checked = false;
      this.NameFilter.ComboBox = true;
      this.NameFilter.ComboBoxItemsSorted = false;
      this.NameFilter.ComboBoxSubstringChar = "\\";
      this.NameFilter.ComboBoxSubstringItems = false;
      this.NameFilter.ComboBoxSubstringLeftRemove = true;
      databaseConnectionSettings4.ConnectionString = null;
      databaseConnectionSettings4.DatabaseProvider = null;
      this.NameFilter.DatabaseConfiguration = databaseConnectionSettings4;
      this.NameFilter.DisplayMember = "server_name";
      this.NameFilter.IdValue = null;
      this.NameFilter.Name = "NameFilter";
      this.NameFilter.ParentDisplayName = null;
      this.NameFilter.Query = null;
      this.NameFilter.ReceiveNotifications = true;
      this.NameFilter.SelectedIndex = -1;
      this.NameFilter.SelectedText = "";
      this.NameFilter.SendNotifications = true;
      this.NameFilter.TextEditDisabled = false;
      this.NameFilter.UseInternalValue = false;
      // 
      // ADContainerFilter
      // 
      resources.ApplyResources(this.ADContainerFilter, "ADContainerFilter");
      this.ADContainerFilter.CheckBox = true;
      this.ADContainerFilter.Checked = false;
      this.ADContainerFilter.ComboBox = true;
      this.ADContainerFilter.ComboBoxItemsSorted = false;
      this.ADContainerFilter.ComboBoxSubstringChar = "\\";
      this.ADContainerFilter.ComboBoxSubstringItems = false;
      this.ADContainerFilter.ComboBoxSubstringLeftRemove = true;
      databaseConnectionSettings5.ConnectionString = null;
      databaseConnectionSettings5.DatabaseProvider = null;
      this.ADContainerFilter.DatabaseConfiguration = databaseConnectionSettings5;
      this.ADContainerFilter.DisplayMember = "Container";
      this.ADContainerFilter.IdValue = null;
      this.ADContainerFilter.Name = "ADContainerFilter";
      this.ADContainerFilter.ParentDisplayName = null;
      this.ADContainerFilter.Query = null;
      this.ADContainerFilter.ReceiveNotifications = true;
      this.ADContainerFilter.SelectedIndex = -1;
      this.ADContainerFilter.SelectedText = "";
      this.ADContainerFilter.SendNotifications = true;
      this.ADContainerFilter.TextEditDisabled = false;
      this.ADContainerFilter.UseInternalValue = false;
      // 
      // SubnetFilter
      // 
      resources.ApplyResources(this.SubnetFilter, "SubnetFilter");
      this.SubnetFilter.CheckBox = true;
      this.SubnetFilter.Checked = false;
      this.SubnetFilter.ComboBox = true;
      this.SubnetFilter.ComboBoxItemsSorted = false;
      this.SubnetFilter.ComboBoxSubstringChar = "\\";
      this.SubnetFilter.ComboBoxSubstringItems = false;
      this.SubnetFilter.ComboBoxSubstringLeftRemove = true;
      databaseConnectionSettings6.ConnectionString = null;
      databaseConnectionSettings6.DatabaseProvider = null;
      this.SubnetFilter.DatabaseConfiguration = databaseConnectionSettings6;
      this.SubnetFilter.DisplayMember = "subnet";
      this.SubnetFilter.IdValue = null;
      this.SubnetFilter.Name = "SubnetFilter";
      this.SubnetFilter.ParentDisplayName = null;
      this.SubnetFilter.Query = null;
      this.SubnetFilter.ReceiveNotifications = true;
      this.SubnetFilter.SelectedIndex = -1;
      this.SubnetFilter.SelectedText = "";
      this.SubnetFilter.SendNotifications = true;
      this.SubnetFilter.TextEditDisabled = false;
      this.SubnetFilter.UseInternalValue = false;
      // 
      // ComputerFilterSection
      // 
      this.Appearance.BackColor = ((Color)(resources.GetObject("ComputerFilterSection.Appearance.BackColor")));
      this.Appearance.Options.UseBackColor = true;
      this.ContextMenuStrip = null;
      this.Controls.Add(this.splitContainer1);
      this.Name = "ComputerFilterSection";
      this.ReceiveNotifications = true;
      this.SendNotifications = true;
      resources.ApplyResources(this, "$this");
      this.Load += new EventHandler(this.ComputerFilterSection_Load);
      ((ISupportInitialize)(this.styleControllerSection)).EndInit();
      ((ISupportInitialize)(this.styleControllerMedium)).EndInit();
      ((ISupportInitialize)(this.styleControllerTitle)).EndInit();
      ((ISupportInitialize)(this.styleControllerNormal)).EndInit();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      ((ISupportInitialize)(this.NameFilterList)).EndInit();
      ((ISupportInitialize)(this.OSLevelFilter)).EndInit();
      ((ISupportInitialize)(this.DomainFilter)).EndInit();
      ((ISupportInitialize)(this.NameFilter)).EndInit();
      ((ISupportInitialize)(this.ADContainerFilter)).EndInit();
      ((ISupportInitialize)(this.SubnetFilter)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
