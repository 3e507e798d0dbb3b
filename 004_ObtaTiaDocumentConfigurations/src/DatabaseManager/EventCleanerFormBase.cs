/*
 * Runs an event cleaner against a single database and shows its progress in a one-row tree list.
 * ShowDocument loads the cleaner's configuration, clears the list, sets the title to the
 * processing state and calls Start. Execute hands that configuration to an EventCleanerEngineBase,
 * passing this form to StartOperation. ProcessNotification reacts to numbered messages: 1 adds the
 * database row, 2 fills in its outcome and 0 marks the run done. Message 2 writes to the first
 * row, so it needs message 1 to have come first after the list was cleared.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using ObtaTia.DocumentConfigurations.Properties;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;

namespace ObtaTia.DocumentConfigurations.DatabaseManager
{
    public class EventCleanerFormBase : ProgressForm
    {
        #region Fields

        /// <summary>
        /// Shown in the Table column of the progress row.
        /// </summary>
        private string    m_DatabaseName;
        /// <summary>
        /// Used as the prefix of the window title.
        /// </summary>
        private string    m_EventCleanerName;

        private IContainer components;
        private BarManager barManager1;
        private Bar bar1;
        private Bar bar2;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        private ImageList imageList1;
        private ImageCollection imageCollection1;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private TreeList treeListProgress;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumnSort;

        #endregion

        #region Constructors

        public EventCleanerFormBase()
        {
            InitializeComponent();
        }

        public EventCleanerFormBase(string databaseName, string eventCleanerName) : this()
        {
            m_DatabaseName = databaseName;
            m_EventCleanerName = eventCleanerName;
        }

        #endregion

        #region Protected methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// m_DocConfig must be an EventCleanerConfigBase, or the cast throws InvalidCastException.
        /// </summary>
        protected override void Execute()
        {
            var eventCleaner = new EventCleanerEngineBase((EventCleanerConfigBase)m_DocConfig);
            eventCleaner.StartOperation(this);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns without doing anything when no configuration object is set; a null document is
        /// first filled by SaveSections and then loaded.
        /// </summary>
        public override void ShowDocument(XmlDocument documentConfig)
        {
            if (m_DocConfig == null)
            {
                return;
            }

            if (documentConfig == null)
            {
                SaveSections(out documentConfig);
            }

            m_DocConfig.Load(documentConfig);

            // Clearing here lets the row added by message 1 become Nodes[0], the row message 2
            // updates.
            treeListProgress.Nodes.Clear();

            // For example, with the name "Cleanup" the title reads "Cleanup - " followed by the
            // Processing resource text.
            Text = String.Format("{0} - {1}", m_EventCleanerName, Resources.Processing);

            Start();
        }

        #endregion

        #region Private methods

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCleanerFormBase));
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            barButtonItem1 = new BarButtonItem();
            barButtonItem2 = new BarButtonItem();
            barButtonItem3 = new BarButtonItem();
            barButtonItem4 = new BarButtonItem();
            bar2 = new Bar();
            bar3 = new Bar();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            imageCollection1 = new ImageCollection(components);
            imageList1 = new ImageList(components);
            treeListProgress = new TreeList();
            treeListColumn1 = new TreeListColumn();
            treeListColumn2 = new TreeListColumn();
            treeListColumn3 = new TreeListColumn();
            treeListColumnSort = new TreeListColumn();
            ((ISupportInitialize)(this.panelControlProgress)).BeginInit();
            this.panelControlProgress.SuspendLayout();
            ((ISupportInitialize)(this.splitContainerControlDoc)).BeginInit();
            this.splitContainerControlDoc.SuspendLayout();
            ((ISupportInitialize)(barManager1)).BeginInit();
            ((ISupportInitialize)(imageCollection1)).BeginInit();
            ((ISupportInitialize)(treeListProgress)).BeginInit();
            SuspendLayout();
            // 
            // panelControlProgress
            // 
            this.panelControlProgress.AccessibleDescription = null;
            this.panelControlProgress.AccessibleName = null;
            resources.ApplyResources(this.panelControlProgress, "panelControlProgress");
            this.panelControlProgress.Controls.Add(this.treeListProgress);
            // 
            // splitContainerControlDoc
            // 
            this.splitContainerControlDoc.AccessibleDescription = null;
            this.splitContainerControlDoc.AccessibleName = null;
            resources.ApplyResources(this.splitContainerControlDoc, "splitContainerControlDoc");
            resources.ApplyResources(this.splitContainerControlDoc.Panel1, "splitContainerControlDoc.Panel1");
            resources.ApplyResources(this.splitContainerControlDoc.Panel2, "splitContainerControlDoc.Panel2");
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new[] { bar1, bar2, bar3 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = imageCollection1;
            barManager1.Items.AddRange(new BarItem[] { barButtonItem1, barButtonItem2, barButtonItem3, barButtonItem4 });
            barManager1.MainMenu = bar2;
            barManager1.MaxItemId = 4;
            barManager1.StatusBar = bar3;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 1;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(barButtonItem1), new LinkPersistInfo(barButtonItem2), new LinkPersistInfo(barButtonItem3), new LinkPersistInfo(barButtonItem4) });
            resources.ApplyResources(bar1, "bar1");
            bar1.Visible = false;
            // 
            // barButtonItem1
            // 
            barButtonItem1.AccessibleDescription = null;
            barButtonItem1.AccessibleName = null;
            barButtonItem1.ButtonStyle = BarButtonStyle.Check;
            resources.ApplyResources(barButtonItem1, "barButtonItem1");
            barButtonItem1.Enabled = false;
            barButtonItem1.Id = 0;
            barButtonItem1.ImageIndex = 0;
            barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            barButtonItem2.AccessibleDescription = null;
            barButtonItem2.AccessibleName = null;
            resources.ApplyResources(barButtonItem2, "barButtonItem2");
            barButtonItem2.Enabled = false;
            barButtonItem2.Id = 1;
            barButtonItem2.ImageIndex = 1;
            barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            barButtonItem3.AccessibleDescription = null;
            barButtonItem3.AccessibleName = null;
            barButtonItem3.ButtonStyle = BarButtonStyle.Check;
            resources.ApplyResources(barButtonItem3, "barButtonItem3");
            barButtonItem3.Enabled = false;
            barButtonItem3.Id = 2;
            barButtonItem3.ImageIndex = 2;
            barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            barButtonItem4.AccessibleDescription = null;
            barButtonItem4.AccessibleName = null;
            resources.ApplyResources(barButtonItem4, "barButtonItem4");
            barButtonItem4.Enabled = false;
            barButtonItem4.Id = 3;
            barButtonItem4.ImageIndex = 3;
            barButtonItem4.Name = "barButtonItem4";
            // 
            // bar2
            // 
            bar2.BarName = "Main menu";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = BarDockStyle.Top;
            bar2.OptionsBar.MultiLine = true;
            bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar2, "bar2");
            // 
            // bar3
            // 
            bar3.BarName = "Status bar";
            bar3.CanDockStyle = BarCanDockStyle.Bottom;
            bar3.DockCol = 0;
            bar3.DockRow = 0;
            bar3.DockStyle = BarDockStyle.Bottom;
            bar3.OptionsBar.AllowQuickCustomization = false;
            bar3.OptionsBar.DrawDragBorder = false;
            bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar3, "bar3");
            // 
            // barDockControlTop
            // 
            barDockControlTop.AccessibleDescription = null;
            barDockControlTop.AccessibleName = null;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Font = null;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.AccessibleDescription = null;
            barDockControlBottom.AccessibleName = null;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Font = null;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.AccessibleDescription = null;
            barDockControlLeft.AccessibleName = null;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Font = null;
            // 
            // barDockControlRight
            // 
            barDockControlRight.AccessibleDescription = null;
            barDockControlRight.AccessibleName = null;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Font = null;
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream"));
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "Information.ico");
            imageList1.Images.SetKeyName(1, "Error.ico");
            // 
            // treeListProgress
            // 
            treeListProgress.AccessibleDescription = null;
            treeListProgress.AccessibleName = null;
            resources.ApplyResources(treeListProgress, "treeListProgress");
            treeListProgress.BackgroundImage = null;
            treeListProgress.Columns.AddRange(new[] { treeListColumn1, treeListColumn2, treeListColumn3, treeListColumnSort });
            treeListProgress.Font = null;
            treeListProgress.Name = "treeListProgress";
            treeListProgress.OptionsBehavior.Editable = false;
            treeListProgress.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeListProgress.OptionsView.ShowIndicator = false;
            treeListProgress.OptionsView.ShowRoot = false;
            treeListProgress.SelectImageList = imageList1;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(treeListColumn1, "treeListColumn1");
            treeListColumn1.FieldName = "Table";
            treeListColumn1.Name = "treeListColumn1";
            treeListColumn1.OptionsColumn.AllowSort = false;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(treeListColumn2, "treeListColumn2");
            treeListColumn2.FieldName = "Status";
            treeListColumn2.Name = "treeListColumn2";
            treeListColumn2.OptionsColumn.AllowSort = false;
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(treeListColumn3, "treeListColumn3");
            treeListColumn3.FieldName = "Information";
            treeListColumn3.Name = "treeListColumn3";
            treeListColumn3.OptionsColumn.AllowSort = false;
            // 
            // treeListColumnSort
            // 
            resources.ApplyResources(treeListColumnSort, "treeListColumnSort");
            treeListColumnSort.FieldName = "Sort";
            treeListColumnSort.Name = "treeListColumnSort";
            // 
            // EventCleanerFormBase
            // 
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Icon = null;
            Name = "EventCleanerFormBase";
            Controls.SetChildIndex(this.barDockControlTop, 0);
            Controls.SetChildIndex(this.barDockControlBottom, 0);
            Controls.SetChildIndex(this.barDockControlRight, 0);
            Controls.SetChildIndex(this.barDockControlLeft, 0);
            Controls.SetChildIndex(this.splitContainerControlDoc, 0);
            ((ISupportInitialize)(this.panelControlProgress)).EndInit();
            this.panelControlProgress.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainerControlDoc)).EndInit();
            this.splitContainerControlDoc.ResumeLayout(false);
            ((ISupportInitialize)(barManager1)).EndInit();
            ((ISupportInitialize)(imageCollection1)).EndInit();
            ((ISupportInitialize)(treeListProgress)).EndInit();
            ResumeLayout(false);
        }

        #endregion
        
        #region Protected methods

        protected override void ProcessNotification(int message, object sender, object data)
        {
            switch (message)
            {
                case 0:
                    Text = String.Format("{0} - {1}", m_EventCleanerName, Resources.Done);

                    if (NotifyCompleted != null)
                    {
                        NotifyCompleted(this);
                    }
                    break;
                case 1:
                    // Values follow the column order Table, Status, Information, Sort; the image
                    // index 0 maps to the Information.ico key.
                    treeListProgress.AppendNode(new object[] { m_DatabaseName, Resources.Processing, String.Empty, 0 }, -1, 0, 0, 0);
                    break;
                case 2:
                    // An empty data string means success: Status becomes Succeeded and image 0 is
                    // used. Any text means failure: Status becomes Failed, the text goes to
                    // Information and image 1 (Error.ico) is used.
                    treeListProgress.Nodes[0].SetValue("Status", String.IsNullOrEmpty(data.ToString()) ? Resources.Succeeded : Resources.Failed);
                    treeListProgress.Nodes[0].SetValue("Information", data.ToString());
                    treeListProgress.Nodes[0].SelectImageIndex = String.IsNullOrEmpty(data.ToString()) ? 0 : 1;
                    treeListProgress.Nodes[0].ImageIndex = String.IsNullOrEmpty(data.ToString()) ? 0 : 1;
                    break;
            }
        }

        #endregion


    }
}
