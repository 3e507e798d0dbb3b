/*
 * Banner control with a title, a message and two buttons. The auto-install button's clicks and
 * enabled state are exposed to the host, while the guide button opens a help page and reports its
 * own errors. A static helper reads a per-server flag from the user configuration. Painting draws
 * a border round the first table row, and resizing re-centres the message vertically.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace ObtaTia.DocumentLibrary.Controls
{
    public class HeadbandNoAgentControl : XtraUserControl
    {
        #region Constructors

        public HeadbandNoAgentControl()
        {
            InitializeComponent();
            ChangeFont();
        }

        private void ChangeFont()
        {
            // Fonts are set only at run time, so the designer keeps the resource fonts; both use
            // the default appearance font family, at 9 pt and at 9.75 pt bold.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                styleControllerSmall.Appearance.Font = new Font( AppearanceObject.DefaultFont.FontFamily, 9 );
                styleControllerBold.Appearance.Font = new Font( AppearanceObject.DefaultFont.FontFamily, 9.75f, FontStyle.Bold );
            }
        }

        #endregion

        #region Private Attributes

        private IContainer components = null;
        protected StyleController styleControllerBold;
        protected StyleController styleControllerSmall;
        private TableLayoutPanel tableLayoutPanel3;
        private LabelControl labelControlTitle;
        private SimpleButton simpleButtonAutoInstall;
        private SimpleButton simpleButtonOpenGuide;
        private Panel panelBase;
        private FlowLayoutPanel flowLayoutPanelTitle;
        private FlowLayoutPanel flowLayoutPanelMessage;
        private FlowLayoutPanel flowLayoutPanelButtons;
        private Label labelControlMessage;

        #endregion

        #region Properties

        public bool AutoInstallButtonEnabled
        {
            get { return simpleButtonAutoInstall.Enabled; }
            set { simpleButtonAutoInstall.Enabled = value; }
        }

        /// <summary>
        /// Reads the "InstallOrStartAutomaticMode" flag of the server's element under
        /// "AgentAlreadyUsed" in the user configuration, defaulting to false; nodes are obtained
        /// through XmlDataHelper.GetCreateNode.
        /// </summary>
        public static bool GetAgentAlreadyUsed(string serverName)
        {
            var serverNode = XmlDataHelper.GetCreateNode(Global.UserConfigNode, "AgentAlreadyUsed");
            var node = XmlDataHelper.GetCreateNode(serverNode, ReplaceInitialNumbersOnServerName(serverName));
            return XmlDataHelper.ReadBool(node, "InstallOrStartAutomaticMode", false);
        }

        private static string ReplaceInitialNumbersOnServerName(string serverName)
        {
            // The server name becomes an XML element name, which cannot start with a digit, so
            // e.g. "9box" becomes "_9box"; an empty name fails when index 0 is read.
            if (serverName[0] >= '0' && serverName[0] <= '9')
                return "_" + serverName;
            return serverName;
        }

        #endregion

        #region Events

        #endregion

        #region Private Methods

        /// <summary>
        /// Draws the border of the first row of the table layout panel.
        /// </summary>
        private void tableLayoutPanel1_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // Shrinks the cell by one pixel on each side so the border lines fall inside it.
            var rect = e.CellBounds;
            rect.Inflate(-1, -1);

            if (e.Row == 0)
            {
                // DrawBorder takes the left, top, right and bottom edges in turn: grey 1-pixel
                // sides and bottom with a coloured 6-pixel top.
                ControlPaint.DrawBorder(e.Graphics, rect, Color.FromArgb(203, 203, 203), 1,
                                       ButtonBorderStyle.Solid, Color.FromArgb(243, 201, 74), 6,
                                       ButtonBorderStyle.Solid, Color.FromArgb(203, 203, 203), 1,
                                       ButtonBorderStyle.Solid, Color.FromArgb(203, 203, 203), 1,
                                       ButtonBorderStyle.Solid);
            }
        }

        private void LabelControlLinkHelpPortal_Click(object sender, EventArgs e)
        {
            var fileToOpen = "getting-started-guide/agent-deployment.htm";
            try
            {                
                Global.DisplayHelpFile(fileToOpen);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, so a failing help file does not stop the
                // control.
                Global.DisplayError(ex.Message);
            }
        }

        private void HeadbandNoAgentControl_Resize(object sender, EventArgs e)
        {
            // Centres the label vertically, shifted 5 pixels up: panel height 60 and label height
            // 20 give a top margin of (60 − 20) / 2 − 5 = 15.
            labelControlMessage.Margin = new Padding( 0, ( flowLayoutPanelMessage.Height - labelControlMessage.Height)/2 - 5, 0, 0 );
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Handlers attach directly to the auto-install button's Click, so the sender they receive
        /// is the button, not this control.
        /// </summary>
        public event EventHandler OnClickButtonAutoInstall
        {
            add { simpleButtonAutoInstall.Click += value; }
            remove { simpleButtonAutoInstall.Click -= value; }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HeadbandNoAgentControl));
            this.styleControllerBold = new StyleController(this.components);
            this.styleControllerSmall = new StyleController(this.components);
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.panelBase = new Panel();
            this.flowLayoutPanelButtons = new FlowLayoutPanel();
            this.simpleButtonAutoInstall = new SimpleButton();
            this.simpleButtonOpenGuide = new SimpleButton();
            this.flowLayoutPanelTitle = new FlowLayoutPanel();
            this.labelControlTitle = new LabelControl();
            this.flowLayoutPanelMessage = new FlowLayoutPanel();
            this.labelControlMessage = new Label();
            ((ISupportInitialize)(this.styleControllerBold)).BeginInit();
            ((ISupportInitialize)(this.styleControllerSmall)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.panelBase.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.flowLayoutPanelTitle.SuspendLayout();
            this.flowLayoutPanelMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panelBase, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.CellPaint += new TableLayoutCellPaintEventHandler(this.tableLayoutPanel1_CellPaint);
            // 
            // panelBase
            // 
            resources.ApplyResources(this.panelBase, "panelBase");
            this.panelBase.Controls.Add(this.flowLayoutPanelButtons);
            this.panelBase.Controls.Add(this.flowLayoutPanelTitle);
            this.panelBase.Controls.Add(this.flowLayoutPanelMessage);
            this.panelBase.Name = "panelBase";
            // 
            // flowLayoutPanelButtons
            // 
            resources.ApplyResources(this.flowLayoutPanelButtons, "flowLayoutPanelButtons");
            this.flowLayoutPanelButtons.Controls.Add(this.simpleButtonAutoInstall);
            this.flowLayoutPanelButtons.Controls.Add(this.simpleButtonOpenGuide);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            // 
            // simpleButtonAutoInstall
            // 
            resources.ApplyResources(this.simpleButtonAutoInstall, "simpleButtonAutoInstall");
            this.simpleButtonAutoInstall.Cursor = Cursors.Hand;
            this.simpleButtonAutoInstall.Name = "simpleButtonAutoInstall";
            // 
            // simpleButtonOpenGuide
            // 
            resources.ApplyResources(this.simpleButtonOpenGuide, "simpleButtonOpenGuide");
            this.simpleButtonOpenGuide.Cursor = Cursors.Hand;
            this.simpleButtonOpenGuide.Name = "simpleButtonOpenGuide";
            this.simpleButtonOpenGuide.Click += new EventHandler(this.LabelControlLinkHelpPortal_Click);
            // 
            // flowLayoutPanelTitle
            // 
            resources.ApplyResources(this.flowLayoutPanelTitle, "flowLayoutPanelTitle");
            this.flowLayoutPanelTitle.Controls.Add(this.labelControlTitle);
            this.flowLayoutPanelTitle.Name = "flowLayoutPanelTitle";
            // 
            // labelControlTitle
            // 
            resources.ApplyResources(this.labelControlTitle, "labelControlTitle");
            this.labelControlTitle.Appearance.DisabledImage = ((Image)(resources.GetObject("labelControlTitle.Appearance.DisabledImage")));
            this.labelControlTitle.Appearance.ForeColor = ((Color)(resources.GetObject("labelControlTitle.Appearance.ForeColor")));
            this.labelControlTitle.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("labelControlTitle.Appearance.GradientMode")));
            this.labelControlTitle.Appearance.HoverImage = ((Image)(resources.GetObject("labelControlTitle.Appearance.HoverImage")));
            this.labelControlTitle.Appearance.Image = ((Image)(resources.GetObject("labelControlTitle.Appearance.Image")));
            this.labelControlTitle.Appearance.PressedImage = ((Image)(resources.GetObject("labelControlTitle.Appearance.PressedImage")));
            this.labelControlTitle.Name = "labelControlTitle";
            this.labelControlTitle.StyleController = this.styleControllerBold;
            // 
            // flowLayoutPanelMessage
            // 
            resources.ApplyResources(this.flowLayoutPanelMessage, "flowLayoutPanelMessage");
            this.flowLayoutPanelMessage.BackColor = Color.Transparent;
            this.flowLayoutPanelMessage.Controls.Add(this.labelControlMessage);
            this.flowLayoutPanelMessage.Name = "flowLayoutPanelMessage";
            // 
            // labelControlMessage
            // 
            resources.ApplyResources(this.labelControlMessage, "labelControlMessage");
            this.labelControlMessage.Name = "labelControlMessage";
            // 
            // HeadbandNoAgentControl
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((Color)(resources.GetObject("HeadbandNoAgentControl.Appearance.BackColor")));
            this.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("HeadbandNoAgentControl.Appearance.GradientMode")));
            this.Appearance.Image = ((Image)(resources.GetObject("HeadbandNoAgentControl.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Name = "HeadbandNoAgentControl";
            this.Resize += new EventHandler(this.HeadbandNoAgentControl_Resize);
            ((ISupportInitialize)(this.styleControllerBold)).EndInit();
            ((ISupportInitialize)(this.styleControllerSmall)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panelBase.ResumeLayout(false);
            this.panelBase.PerformLayout();
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.flowLayoutPanelTitle.ResumeLayout(false);
            this.flowLayoutPanelTitle.PerformLayout();
            this.flowLayoutPanelMessage.ResumeLayout(false);
            this.flowLayoutPanelMessage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
