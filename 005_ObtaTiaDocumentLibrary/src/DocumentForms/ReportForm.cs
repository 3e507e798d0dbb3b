/*
 * Builds a configuration's XtraReport on the worker thread and shows it as 96-dpi page images
 * stacked in a scrolling panel. ShowDocument reloads settings, tells a ReportConfiguration which
 * form it serves, and calls Start. Execute builds the report and its pages, then OnCompleted
 * renders the pages and fills the table of contents. _PageBoxes holds one picture per page in page
 * order, and the tree nodes keep page indexes into it, so the two are rebuilt together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraNavBar;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.DocumentLibrary.DocumentForms
{
    /// <summary>
    /// Shows the report of a configuration, built on the worker thread, as its pages one under the
    /// other. The main window lends its table of contents tree (TreeList) to the selected report,
    /// which lists the report's bookmarks there; choosing one scrolls to its page.
    /// </summary>
    public class ReportForm : DocumentForm
    {
        private FlowLayoutPanel panelPages;
        private XtraReport _Report;
        private TreeList _TreeList;
        private readonly List<PictureBox> _PageBoxes = new List<PictureBox>();

        public ReportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The report shown, null until it is built.
        /// </summary>
        public XtraReport Report
        {
            get { return _Report; }
        }

        /// <summary>
        /// The table of contents tree; it is filled with the bookmarks of the report while set.
        /// </summary>
        public TreeList TreeList
        {
            get { return _TreeList; }
            set
            {
                if (_TreeList != null)
                {
                    // Unhooking and clearing before taking the new tree stops a tree this form no
                    // longer holds from scrolling it or keeping its bookmarks.
                    _TreeList.FocusedNodeChanged -= TreeList_FocusedNodeChanged;
                    _TreeList.ClearNodes();
                }
                _TreeList = value;
                if (_TreeList != null)
                {
                    // A report already built is listed straight away; otherwise the tree stays
                    // empty until OnCompleted.
                    FillTableOfContents();
                    _TreeList.FocusedNodeChanged += TreeList_FocusedNodeChanged;
                }
            }
        }

        public override void ShowDocument(XmlDocument documentConfig)
        {
            // A request while busy is dropped here, before the configuration is reloaded.
            if (m_DocConfig == null || IsBusy)
                return;

            if (documentConfig != null)
                m_DocConfig.Load(documentConfig);

            Text = string.Format("{0} - {1}", m_DocConfig.Title, Properties.Resources.Loading);
            barStaticItemDocumentName.Caption = m_DocConfig.Title;
            ReportConfiguration reportConfiguration = m_DocConfig as ReportConfiguration;
            // A ReportConfiguration such as CustomConfiguration passes this form on to the report
            // it builds.
            if (reportConfiguration != null)
                reportConfiguration.DocumentForm = this;
            Start();
        }

        protected override void Execute()
        {
            XtraReport report = m_DocConfig.GetDocument() as XtraReport;
            // CreateDocument lays out the pages on the worker, so OnCompleted only has to render
            // them.
            if (report != null)
                report.CreateDocument();
            _Report = report;
        }

        protected override void OnCompleted()
        {
            Text = m_DocConfig.Title;
            ShowPages();
            FillTableOfContents();
        }

        protected override void OnFailed(Exception ex)
        {
            Text = m_DocConfig.Title;
            Global.DisplayException(ex);
        }

        /// <summary>
        /// The report gives its progress in percent.
        /// </summary>
        protected override void ProcessNotification(int message, object sender, object data)
        {
            // Only int data is shown, so a value of 42 reads "42 %"; other notifications are
            // ignored.
            if (data is int)
                barStaticItemStats.Caption = string.Format("{0} %", data);
        }

        private void ShowPages()
        {
            panelPages.SuspendLayout();
            // Each old page image and box is disposed before the controls are cleared, because
            // clearing alone does not dispose them.
            foreach (PictureBox box in _PageBoxes)
            {
                if (box.Image != null)
                    box.Image.Dispose();
                box.Dispose();
            }
            _PageBoxes.Clear();
            panelPages.Controls.Clear();

            if (_Report != null)
            {
                ReportDocument document = _Report.Document;
                for (int i = 0; i < document.PageCount; i++)
                {
                    // Each page becomes a bitmap at 96 dpi; the box sizes itself to the bitmap and
                    // keeps a 10-pixel gap below.
                    Bitmap page = document.CreatePageImage(i, 96F);
                    PictureBox box = new PictureBox
                    {
                        Image = page,
                        SizeMode = PictureBoxSizeMode.AutoSize,
                        BorderStyle = BorderStyle.FixedSingle,
                        Margin = new Padding(0, 0, 0, 10)
                    };
                    _PageBoxes.Add(box);
                    panelPages.Controls.Add(box);
                }
                barStaticItemStats.Caption = string.Format("{0} {1}", document.PageCount, Properties.Resources.Items);
            }
            panelPages.ResumeLayout();
        }

        private void FillTableOfContents()
        {
            if (_TreeList == null)
                return;

            // Clearing first keeps a rebuild from repeating the earlier bookmarks.
            _TreeList.ClearNodes();
            if (_Report == null)
                return;

            ReportDocument document = _Report.Document;
            for (int i = 0; i < document.PageCount; i++)
            {
                foreach (ReportBrick brick in document.Pages[i].Bricks)
                {
                    // Each bookmark becomes a root node with the page index as both text and Tag.
                    // A bookmark "Totals" on the second page gives the node ("1", "Totals") with
                    // Tag 1.
                    if (!string.IsNullOrEmpty(brick.Bookmark))
                        _TreeList.AppendNode(new object[] { i.ToString(), brick.Bookmark }, (TreeListNode)null, i);
                }
            }
        }

        private void TreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node == null || !(e.Node.Tag is int))
                return;

            int pageIndex = (int)e.Node.Tag;
            // The range check skips nodes whose page has no picture, such as a page of a rebuilt
            // report that has not been rendered yet.
            if (pageIndex >= 0 && pageIndex < _PageBoxes.Count)
                panelPages.ScrollControlIntoView(_PageBoxes[pageIndex]);
        }

        public override void PrepareActionItems()
        {
            if (ActionPanelHelper.NavBarControl == null || m_DocConfig == null)
                return;

            NavBarGroup group = ActionPanelHelper.AddActionGroup(m_DocConfig.Title);
            ActionPanelHelper.AddActionItem(group, Properties.Resources.Refresh, OnRefresh, -1);
            ActionPanelHelper.AddActionItem(group, Properties.Resources.Print, OnPrint, -1);
            m_DocConfig.PrepareConfigActions(group);
        }

        private void OnRefresh(object sender, NavBarLinkEventArgs e)
        {
            // Rebuilds the report from the current settings.
            ShowDocument(null);
        }

        private void OnPrint(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Before the report is built there is nothing to preview.
                if (_Report != null)
                    _Report.ShowPreviewDialog();
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Releasing the tree first unhooks the focus handler and empties the shared tree
            // before the report it lists is disposed.
            TreeList = null;
            if (_Report != null)
                _Report.Dispose();
            _Report = null;
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.panelPages = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // panelPages
            // 
            this.panelPages.AutoScroll = true;
            this.panelPages.BackColor = Color.FromArgb(128, 128, 128);
            this.panelPages.Dock = DockStyle.Fill;
            this.panelPages.FlowDirection = FlowDirection.TopDown;
            this.panelPages.Name = "panelPages";
            this.panelPages.Padding = new Padding(10);
            this.panelPages.WrapContents = false;
            // 
            // ReportForm
            // 
            this.splitContainerControlDoc.Panel1.Controls.Add(this.panelPages);
            this.Name = "ReportForm";
            this.ResumeLayout(false);
        }
    }
}
