/*
 * Lets users maintain a list of commands that can be launched against a named computer, and
 * defines the command model. The list lives in one static field shared by every panel instance and
 * by the static Commands property. That property loads the list on first use from Default.xml, and
 * falls back to a single Remote Desktop entry. LoadConfig rebuilds the list from the section's XML
 * and binds it to the grid, and SaveConfig writes it back. The add, edit, delete and clear actions
 * change that same list in place, then refresh the grid and call UpdateButtons;
 * ComputerCommand.Execute fills in the {ComputerName} placeholder and starts a process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Forms;
using ConfigurationSection = ObtaTia.DocumentLibrary.ConfigurationControls.ConfigurationSection;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Global = ObtaTia.DocumentLibrary.Global;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    /// <summary>
    /// Configuration panel that shows the shared command list in a read-only grid and overrides
    /// LoadConfig and SaveConfig to move the list to and from XML.
    /// </summary>
    public class CommandSection : ConfigurationSection
    {
        /// <summary>
        /// Static, so every CommandSection instance and every caller of Commands see the same list.
        /// It is null until the Commands getter or LoadConfig creates it, and AddDefaultCommands
        /// writes to it directly, so it must already exist when that method runs.
        /// </summary>
        private static List<ComputerCommand> _Commands;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraGrid.GridControl gridControlCommands;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCommands;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnExecutable;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnParameters;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.SimpleButton buttonClearAll;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnWorkingFolder;

        public CommandSection()
        {
            InitializeComponent();

            // Stops the user from hiding any of the four bound columns through the grid's column
            // menu.
            foreach (GridColumn column in gridViewCommands.Columns)
            {
                column.OptionsColumn.AllowShowHide = false;
            }

            // The first menu entry opens an empty CommandForm. Each following entry is a preset,
            // and its Tag holds the enum value so that one shared handler knows which preset to
            // build.
            BarButtonItem item = new BarButtonItem(barManager1, Resources.Command_New);
            item.ItemClick += barButtonItemNew_ItemClick;
            popupMenuCommand.AddItem(item);

            // Enum.GetValues returns values in numeric order, so the presets appear in the order
            // they are declared in DefaultCommand.
            foreach (ComputerCommand.DefaultCommand defaultCommand in Enum.GetValues(typeof(ComputerCommand.DefaultCommand)))
            {
                item = new BarButtonItem(barManager1, ComputerCommand.Translate(defaultCommand));
                item.Tag = defaultCommand;
                item.ItemClick += barButtonItemDefaultCommands_ItemClick;
                popupMenuCommand.AddItem(item);
            }
        }

        /// <summary>
        /// Creates a command only when the dialog returns OK. UpdateToComputerCommand copies the
        /// form's fields into the new object before it is appended, so Cancel leaves the list
        /// untouched.
        /// </summary>
        private void Add()
        {
            CommandForm form = new CommandForm(_Commands);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                ComputerCommand newComputerCommand = new ComputerCommand();
                form.UpdateToComputerCommand(newComputerCommand);
                Commands.Add(newComputerCommand);
                gridControlCommands.RefreshDataSource();
                UpdateButtons();
            }
        }

        /// <summary>
        /// Works on the focused row, not the whole selection. The object is changed in place, so
        /// the grid only needs a refresh and no reinsert. UpdateButtons runs even when no row is
        /// focused.
        /// </summary>
        private void Edit()
        {
            ComputerCommand computerCommand = gridViewCommands.GetFocusedRow() as ComputerCommand;
            if (computerCommand != null)
            {
                CommandForm form = new CommandForm(_Commands);
                form.UpdateFromComputerCommand(computerCommand);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    form.UpdateToComputerCommand(computerCommand);
                    gridControlCommands.RefreshDataSource();
                }
            }
            UpdateButtons();
        }

        private DevExpress.XtraBars.PopupMenu popupMenuCommand;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// The designer sets popupMenuCommand as this button's drop-down, so the New and preset
        /// items open from it.
        /// </summary>
        private DropDownButton dropDownButtonAdd;

        private void barButtonItemNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            Add();
        }

        private void simpleButtonEdit_Click(object sender, EventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// Retrieves all the commands, sets default commands if none exists
        /// </summary>
        public static List<ComputerCommand> Commands
        {
            // Reads the file only while _Commands is null. After that, the same instance is
            // returned until LoadConfig replaces it.
            get
            {
                if (_Commands == null)
                {
                    _Commands = new List<ComputerCommand>();
                    string file = Global.CommonApplicationDataFolder + "\\Default.xml";
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(file);
                        // The path is resolved from the document root, so the file must have
                        // Configuration, then CommandSection, then Commands.
                        XmlNode node = doc.SelectSingleNode("Configuration/CommandSection/Commands");
                        if (node != null)
                        {
                            ConfigurationBase.Load(node, _Commands);
                        }
                        else
                        {
                            // A file without a Commands node gives a list with just the Remote
                            // Desktop preset.
                            AddDefaultCommands(ComputerCommand.DefaultCommand.RemoteDesktop);
                        }

                    }
                    catch
                    {
                        // Any failure, such as a missing file, malformed XML or a load error, also
                        // falls back to the Remote Desktop preset instead of throwing.
                        AddDefaultCommands(ComputerCommand.DefaultCommand.RemoteDesktop);
                    }
                }
                return _Commands;
            }
        }

        /// <summary>
        /// The Tag was set in the constructor. The list has no duplicate check, so picking the same
        /// preset twice adds two identical entries.
        /// </summary>
        private void barButtonItemDefaultCommands_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDefaultCommands((ComputerCommand.DefaultCommand)e.Item.Tag);
            gridControlCommands.RefreshDataSource();
        }

        /// <summary>
        /// Appends one preset command to the shared list.
        /// </summary>
        private static void AddDefaultCommands(ComputerCommand.DefaultCommand defaultCommand)
        {
            _Commands.Add(new ComputerCommand(defaultCommand));
        }

        /// <summary>
        /// Always starts from a new empty list, which discards anything loaded earlier, including
        /// entries from Default.xml.
        /// </summary>
        public override void LoadConfig(XmlNode xmlConfiguration)
        {
            _Commands = new List<ComputerCommand>();

            XmlNode commandSectionNode = GetCreateMyNode(xmlConfiguration);
            XmlNode commandNode = commandSectionNode.SelectSingleNode("Commands");

            // If the Commands child is missing, one Remote Desktop entry is created; otherwise the
            // stored entries are deserialised into the new list.
            if (commandNode == null)
            {
                AddDefaultCommands(ComputerCommand.DefaultCommand.RemoteDesktop);
            }
            else
            {
                ConfigurationBase.Load(commandNode, _Commands);
            }

            // Binds the grid to the same list instance, so later in-place changes show up after
            // RefreshDataSource.
            gridControlCommands.DataSource = Commands;
            UpdateButtons();
        }

        public override void SaveConfig(XmlNode xmlConfiguration)
        {
            // Goes through the Commands getter, so if LoadConfig never ran, the list that gets
            // written comes from Default.xml or from the default entry.
            ConfigurationBase.Save(XmlDataHelper.GetCreateNode(GetCreateMyNode(xmlConfiguration), "Commands"), Commands);
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            DialogResult res = XtraMessageBox.Show(Resources.RemoveCommandConfirm, Global.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                // The selected command objects are collected first and removed afterwards, so row
                // handles are never read from a list that is already shrinking.
                int[] rows = this.gridViewCommands.GetSelectedRows();
                List<ComputerCommand> selectedCommands = new List<ComputerCommand>();
                foreach (int i in rows)
                {
                    ComputerCommand computerCommand = gridViewCommands.GetRow(i) as ComputerCommand;
                    // GetRow can return something other than a ComputerCommand for handles that
                    // are not data rows; those are skipped.
                    if (computerCommand != null)
                    {
                        selectedCommands.Add(computerCommand);
                    }
                }
                foreach (ComputerCommand computerCommand in selectedCommands)
                {
                    Commands.Remove(computerCommand);
                }

                gridControlCommands.RefreshDataSource();
                UpdateButtons();
            }
        }

        /// <summary>
        /// A double-click on the grid edits the focused row, the same as the Edit button.
        /// </summary>
        private void gridViewCommands_DoubleClick(object sender, EventArgs e)
        {
            Edit();
        }

        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            DialogResult res = XtraMessageBox.Show(Resources.RemoveAllCommandConfirm, Global.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                // Removes items by index from the end, so the indices still to come stay valid.
                // The list is emptied in place, so the grid's data source still points at it.
                for (int i = Commands.Count - 1; i >= 0; i--)
                {
                    Commands.RemoveAt(i);
                }

                gridControlCommands.RefreshDataSource();
                UpdateButtons();
            }
        }

        /// <summary>
        /// Edit and Delete need at least one selected row; Clear All needs at least one row. For
        /// example, an empty list disables all three buttons.
        /// </summary>
        private void UpdateButtons()
        {
            simpleButtonEdit.Enabled = gridViewCommands.SelectedRowsCount > 0;
            simpleButtonDelete.Enabled = gridViewCommands.SelectedRowsCount > 0;
            buttonClearAll.Enabled = gridViewCommands.RowCount > 0;
        }

        #region Designer

        /// <summary>
        /// Disposes the designer's component container, which holds the popup menu and the bar
        /// manager, before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The grid is read-only and its columns bind by FieldName to
        /// CommandName, Executable, Arguments and WorkingFolder.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandSection));
            this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlCommands = new DevExpress.XtraGrid.GridControl();
            this.gridViewCommands = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnExecutable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnParameters = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnWorkingFolder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonClearAll = new DevExpress.XtraEditors.SimpleButton();
            this.dropDownButtonAdd = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuCommand = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonEdit
            // 
            resources.ApplyResources(this.simpleButtonEdit, "simpleButtonEdit");
            this.simpleButtonEdit.Name = "simpleButtonEdit";
            this.simpleButtonEdit.Click += new System.EventHandler(this.simpleButtonEdit_Click);
            // 
            // simpleButtonDelete
            // 
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // gridControlCommands
            // 
            resources.ApplyResources(this.gridControlCommands, "gridControlCommands");
            this.gridControlCommands.MainView = this.gridViewCommands;
            this.gridControlCommands.Name = "gridControlCommands";
            this.gridControlCommands.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControlCommands.TabStop = false;
            this.gridControlCommands.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCommands,
            this.gridView2});
            // 
            // gridViewCommands
            // 
            this.gridViewCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.gridViewCommands.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnName,
            this.gridColumnExecutable,
            this.gridColumnParameters,
            this.gridColumnWorkingFolder});
            this.gridViewCommands.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewCommands.GridControl = this.gridControlCommands;
            this.gridViewCommands.Name = "gridViewCommands";
            this.gridViewCommands.OptionsBehavior.Editable = false;
            this.gridViewCommands.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewCommands.OptionsCustomization.AllowFilter = false;
            this.gridViewCommands.OptionsCustomization.AllowGroup = false;
            this.gridViewCommands.OptionsCustomization.AllowSort = false;
            this.gridViewCommands.OptionsDetail.ShowDetailTabs = false;
            this.gridViewCommands.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewCommands.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewCommands.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewCommands.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewCommands.OptionsView.ColumnAutoWidth = false;
            this.gridViewCommands.OptionsView.ShowDetailButtons = false;
            this.gridViewCommands.OptionsView.ShowGroupPanel = false;
            this.gridViewCommands.OptionsView.ShowIndicator = false;
            this.gridViewCommands.DoubleClick += new System.EventHandler(this.gridViewCommands_DoubleClick);
            // 
            // gridColumnName
            // 
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.FieldName = "CommandName";
            this.gridColumnName.Name = "gridColumnName";
            // 
            // gridColumnExecutable
            // 
            resources.ApplyResources(this.gridColumnExecutable, "gridColumnExecutable");
            this.gridColumnExecutable.FieldName = "Executable";
            this.gridColumnExecutable.Name = "gridColumnExecutable";
            // 
            // gridColumnParameters
            // 
            resources.ApplyResources(this.gridColumnParameters, "gridColumnParameters");
            this.gridColumnParameters.FieldName = "Arguments";
            this.gridColumnParameters.Name = "gridColumnParameters";
            // 
            // gridColumnWorkingFolder
            // 
            resources.ApplyResources(this.gridColumnWorkingFolder, "gridColumnWorkingFolder");
            this.gridColumnWorkingFolder.FieldName = "WorkingFolder";
            this.gridColumnWorkingFolder.Name = "gridColumnWorkingFolder";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControlCommands;
            this.gridView2.Name = "gridView2";
            // 
            // buttonClearAll
            // 
            resources.ApplyResources(this.buttonClearAll, "buttonClearAll");
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // dropDownButtonAdd
            // 
            resources.ApplyResources(this.dropDownButtonAdd, "dropDownButtonAdd");
            this.dropDownButtonAdd.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.ShowFocusBorder;
            this.dropDownButtonAdd.DropDownControl = this.popupMenuCommand;
            this.dropDownButtonAdd.Name = "dropDownButtonAdd";
            // 
            // popupMenuCommand
            // 
            this.popupMenuCommand.Manager = this.barManager1;
            this.popupMenuCommand.Name = "popupMenuCommand";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 5;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.Visible = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // CommandSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("CommandSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.gridControlCommands);
            this.Controls.Add(this.dropDownButtonAdd);
            this.Controls.Add(this.simpleButtonDelete);
            this.Controls.Add(this.buttonClearAll);
            this.Controls.Add(this.simpleButtonEdit);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CommandSection";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer
    }


    /// <summary>
    /// Defines a command applied to a computer by its name.
    /// </summary>
    public class ComputerCommand
    {
        /// <summary>
        /// Defines commands that are provided to the user by default.
        /// </summary>
        public enum DefaultCommand
        {
            /// <summary>
            /// Declaration order sets the order of the preset items in the add menu.
            /// </summary>
            RemoteDesktop,
            ComputerManagement,
            DisplayWindowsfolder,
            AgentErrorLogSys32,
            AgentErrorLogSys64,
            /// <summary>
            /// Preset that pings the target with -t, which keeps pinging until it is stopped.
            /// </summary>
            Ping
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the name of the command
        /// </summary>
        [SerializeProperty]
        public string CommandName { get; set; }

        /// <summary>
        /// Gets or sets the path to the executable.  Can be just the name of the executable if it is supposed to be found on the windows path, but not necessarily the desktop path.
        /// </summary>
        [SerializeProperty]
        public string Executable { get; set; }

        /// <summary>
        /// Gets or sets the executables working folder
        /// </summary>
        [SerializeProperty]
        public string WorkingFolder { get; set; }

        /// <summary>
        /// Gets or sets the arguments to be run with the executable.
        /// </summary>
        [SerializeProperty]
        public string Arguments { get; set; }

        #endregion Public Properties

        /// <summary>
        /// Leaves all four properties null; at run time, ReplaceComputerName turns a null into an
        /// empty string.
        /// </summary>
        public ComputerCommand()
        {
        }

        /// <summary>
        /// Creates a new instance using the provided instance of command
        /// </summary>
        /// <param name="defaultCommand"></param>
        public ComputerCommand(DefaultCommand defaultCommand)
        {
            // The preset's display name comes from Translate, so it matches the text of its menu
            // item.
            CommandName = Translate(defaultCommand);

            switch (defaultCommand)
            {
                case DefaultCommand.RemoteDesktop:
                    Executable = "mstsc.exe";
                    // {ComputerName} is left in the text as written; Execute swaps in the real
                    // name at launch.
                    Arguments = "/v:{ComputerName}";
                    break;

                case DefaultCommand.ComputerManagement:
                    Executable = "CompMgmt.msc";
                    Arguments = @"/computer={ComputerName}";
                    break;

                case DefaultCommand.DisplayWindowsfolder:
                    // Only Executable is set, to an administrative share path, and Arguments stays
                    // null.
                    Executable = @"\\{ComputerName}\ADMIN$";
                    break;

                case DefaultCommand.AgentErrorLogSys32:
                    Executable = @"notepad.exe";
                    Arguments = @"\\{ComputerName}\ADMIN$\System32\UlAgent.err";
                    break;

                case DefaultCommand.AgentErrorLogSys64:
                    Executable = @"notepad.exe";
                    // This preset differs from the 32-bit one only in the Syswow64 folder of its
                    // log path.
                    Arguments = @"\\{ComputerName}\ADMIN$\Syswow64\UlAgent.err";
                    break;

                case DefaultCommand.Ping:
                    Executable = @"ping";
                    Arguments = @"-t {ComputerName}";
                    break;

                // An undeclared value leaves only CommandName set, so the command has no
                // executable.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the friendly name of the command
        /// </summary>
        /// <param name="defaultCommand"></param>
        /// <returns></returns>
        public static string Translate(DefaultCommand defaultCommand)
        {
            switch (defaultCommand)
            {
                case DefaultCommand.RemoteDesktop:
                    return Resources.Command_RemoteDesktop;

                case DefaultCommand.ComputerManagement:
                    return Resources.Command_ComputerManagement;

                case DefaultCommand.DisplayWindowsfolder:
                    return Resources.Command_DisplayWindowsFolder;

                case DefaultCommand.AgentErrorLogSys32:
                    return Resources.Command_AgentErrorLogSys32;

                case DefaultCommand.AgentErrorLogSys64:
                    return Resources.Command_AgentErrorLogSys64;

                case DefaultCommand.Ping:
                    return Resources.Command_Ping;

                // Values outside the named cases fall back to the enum's ToString; for example,
                // (DefaultCommand)99 gives "99".
                default:
                    return defaultCommand.ToString();
            }
        }

        /// <summary>
        /// Replaces the computername placeholder with the provided computername
        /// </summary>
        /// <param name="computerName">The computername to be inserted</param>
        /// <param name="value">The original value</param>
        /// <returns>A new string is returned</returns>
        private static string ReplaceComputerName(string computerName, string value)
        {
            // A null field becomes an empty string, and a null computer name removes the
            // placeholder. For example, "/v:{ComputerName}" with "PC1" gives "/v:PC1", and with
            // null gives "/v:". String.Replace is case-sensitive, so "{computername}" is left
            // unchanged.
            if (value == null)
            {
                return String.Empty;
            }
            return value.Replace("{ComputerName}", computerName ?? String.Empty);
        }

        /// <summary>
        /// Calls the command line program using the configured parameters and executable path
        /// </summary>
        /// <param name="computerName"></param>
        public void Execute(string computerName)
        {
            // Each of the three fields is substituted on its own. For example, the Remote Desktop
            // preset with "PC1" starts mstsc.exe with arguments "/v:PC1" and an empty working
            // folder.
            StartProcess(ReplaceComputerName(computerName, Executable), ReplaceComputerName(computerName, WorkingFolder), ReplaceComputerName(computerName, Arguments));
        }

        /// <summary>
        /// Starts a process with the provided arguments
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="workingFolder"></param>
        /// <param name="arguments"></param>
        private static void StartProcess(string fileName, string workingFolder, string arguments)
        {
            // Any exception from starting the process is shown through Global.DisplayError with
            // its message and does not reach the caller.
            try
            {
                Process process = new Process
                {
                    StartInfo = {
						FileName = fileName, 
						Arguments = arguments,
						WorkingDirectory = workingFolder
					}
                };
                // Returns once the process has started; this code does not wait for it or check
                // its exit.
                process.Start();
            }
            catch (Exception ex)
            {
                Global.DisplayError(ex.Message);
            }
        }
    }
}
