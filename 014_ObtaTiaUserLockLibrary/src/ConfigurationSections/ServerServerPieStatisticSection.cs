/*
 * Lets the user pick one server from a combo box and toggle four statistic checkboxes, and stores
 * the chosen server in XML. LoadConfig fills the combo from the shared server list and restores
 * the saved choice, and SaveConfig writes it back. Both change handlers overwrite IsReady, so
 * whichever runs last decides it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml;
using DevExpress.XtraCharts;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using System.Windows.Forms;
using ObtaTia.ConfigurationItems;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    public class ServerServerPieStatisticSection : EventReportSectionBase
    {
        private System.ComponentModel.IContainer components;
        private CheckComboConfig ServerName;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private CheckBoxConfig UserStatistics;
        private CheckBoxConfig AgentDistributionStatistics;
        private CheckBoxConfig SessionStatistics;
        private CheckBoxConfig MachineStatistics;

        public ServerServerPieStatisticSection()
        {
            InitializeComponent();

        }
        public override void LoadConfig(XmlNode xmlConfiguration)
        {
            base.LoadConfig(xmlConfiguration);
            XmlNode xmlReport = GetMyNode(xmlConfiguration);
            // The server list comes from the whole configuration, while the saved choice comes
            // from this section's own node.
            var serverList = xmlConfiguration.SelectSingleNode("UserLockServers").ReadStringList("ServerList", ';');
            string selectedServer = xmlReport.ReadString("ServerNameSelected");
            // The name is passed by ref so the helper can replace it before it is matched against
            // the list.
            ServerAgentDistributionSection.ResolveLocalServerName(serverList, ref selectedServer);

            ServerName.ComboBoxItems.AddRange(serverList);
            // Example: saved "B" with list ["A"] selects "A"; an empty list falls through to index
            // 0.
            if (!string.IsNullOrEmpty(selectedServer)
                && ServerName.ComboBoxItems.Contains(selectedServer))
                ServerName.SelectedText = selectedServer;
            else if (serverList.Length > 0
                && !string.IsNullOrEmpty(serverList[0]))
                ServerName.SelectedText = serverList[0];
            else ServerName.SelectedIndex = 0;
            // Readiness here depends only on a server being selected, not on the checkboxes.
            this.IsReady = !string.IsNullOrEmpty(ServerName.SelectedText);
        }

        public override void SaveConfig(XmlNode xmlConfiguration)
        {
            base.SaveConfig(xmlConfiguration);
            XmlNode xmlReport = GetCreateMyNode(xmlConfiguration);
       
            xmlReport.WriteString("ServerNameSelected", ServerName.SelectedText);


        }

        

        private void ServerName_OnChanged(object sender, EventArgs e)
        {
            this.IsReady = !string.IsNullOrEmpty(ServerName.SelectedText);
        }

        

        

        private void DisplayPie_OnChanged(object sender, EventArgs e)
        {
            // Clearing all four checkboxes makes the section not ready, and checking any one makes
            // it ready again.
            this.IsReady = UserStatistics.Checked
                || MachineStatistics.Checked
                || SessionStatistics.Checked
                || AgentDistributionStatistics.Checked;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerServerPieStatisticSection));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ServerName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.AgentDistributionStatistics = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.SessionStatistics = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.MachineStatistics = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.UserStatistics = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.ServerName);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.AgentDistributionStatistics);
            this.splitContainer1.Panel2.Controls.Add(this.SessionStatistics);
            this.splitContainer1.Panel2.Controls.Add(this.MachineStatistics);
            this.splitContainer1.Panel2.Controls.Add(this.UserStatistics);
            this.splitContainer1.TabStop = false;
            // 
            // ServerName
            // 
            resources.ApplyResources(this.ServerName, "ServerName");
            this.ServerName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerName.Appearance.BackColor")));
            this.ServerName.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ServerName.Appearance.GradientMode")));
            this.ServerName.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ServerName.Appearance.Image")));
            this.ServerName.Appearance.Options.UseBackColor = true;
            this.ServerName.CheckBox = false;
            this.ServerName.Checked = true;
            this.ServerName.ComboBox = true;
            this.ServerName.ComboBoxItemsSorted = false;
            this.ServerName.ComboBoxSubstringChar = "\\";
            this.ServerName.ComboBoxSubstringItems = false;
            this.ServerName.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.ServerName.DatabaseConfiguration = databaseConnectionSettings1;
            this.ServerName.DisplayMember = null;
            this.ServerName.IdValue = null;
            this.ServerName.Name = "ServerName";
            this.ServerName.ParentDisplayName = null;
            this.ServerName.Query = null;
            this.ServerName.ReceiveNotifications = false;
            this.ServerName.SelectedIndex = -1;
            this.ServerName.SelectedText = "";
            this.ServerName.SendNotifications = false;
            this.ServerName.TextEditDisabled = false;
            this.ServerName.UseInternalValue = false;
            this.ServerName.OnChanged += new System.EventHandler(this.ServerName_OnChanged);
            // 
            // AgentDistributionStatistics
            // 
            resources.ApplyResources(this.AgentDistributionStatistics, "AgentDistributionStatistics");
            this.AgentDistributionStatistics.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AgentDistributionStatistics.Appearance.BackColor")));
            this.AgentDistributionStatistics.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("AgentDistributionStatistics.Appearance.GradientMode")));
            this.AgentDistributionStatistics.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("AgentDistributionStatistics.Appearance.Image")));
            this.AgentDistributionStatistics.Appearance.Options.UseBackColor = true;
            this.AgentDistributionStatistics.CheckBox = true;
            this.AgentDistributionStatistics.Checked = true;
            this.AgentDistributionStatistics.Name = "AgentDistributionStatistics";
            this.AgentDistributionStatistics.ParentDisplayName = null;
            this.AgentDistributionStatistics.ReceiveNotifications = false;
            this.AgentDistributionStatistics.SendNotifications = false;
            this.AgentDistributionStatistics.OnChanged += new System.EventHandler(this.DisplayPie_OnChanged);
            // 
            // SessionStatistics
            // 
            resources.ApplyResources(this.SessionStatistics, "SessionStatistics");
            this.SessionStatistics.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SessionStatistics.Appearance.BackColor")));
            this.SessionStatistics.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("SessionStatistics.Appearance.GradientMode")));
            this.SessionStatistics.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("SessionStatistics.Appearance.Image")));
            this.SessionStatistics.Appearance.Options.UseBackColor = true;
            this.SessionStatistics.CheckBox = true;
            this.SessionStatistics.Checked = true;
            this.SessionStatistics.Name = "SessionStatistics";
            this.SessionStatistics.ParentDisplayName = null;
            this.SessionStatistics.ReceiveNotifications = false;
            this.SessionStatistics.SendNotifications = false;
            this.SessionStatistics.OnChanged += new System.EventHandler(this.DisplayPie_OnChanged);
            // 
            // MachineStatistics
            // 
            resources.ApplyResources(this.MachineStatistics, "MachineStatistics");
            this.MachineStatistics.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("MachineStatistics.Appearance.BackColor")));
            this.MachineStatistics.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("MachineStatistics.Appearance.GradientMode")));
            this.MachineStatistics.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("MachineStatistics.Appearance.Image")));
            this.MachineStatistics.Appearance.Options.UseBackColor = true;
            this.MachineStatistics.CheckBox = true;
            this.MachineStatistics.Checked = true;
            this.MachineStatistics.Name = "MachineStatistics";
            this.MachineStatistics.ParentDisplayName = null;
            this.MachineStatistics.ReceiveNotifications = false;
            this.MachineStatistics.SendNotifications = false;
            this.MachineStatistics.OnChanged += new System.EventHandler(this.DisplayPie_OnChanged);
            // 
            // UserStatistics
            // 
            resources.ApplyResources(this.UserStatistics, "UserStatistics");
            this.UserStatistics.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserStatistics.Appearance.BackColor")));
            this.UserStatistics.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("UserStatistics.Appearance.GradientMode")));
            this.UserStatistics.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("UserStatistics.Appearance.Image")));
            this.UserStatistics.Appearance.Options.UseBackColor = true;
            this.UserStatistics.CheckBox = true;
            this.UserStatistics.Checked = true;
            this.UserStatistics.Name = "UserStatistics";
            this.UserStatistics.ParentDisplayName = null;
            this.UserStatistics.ReceiveNotifications = false;
            this.UserStatistics.SendNotifications = false;
            this.UserStatistics.OnChanged += new System.EventHandler(this.DisplayPie_OnChanged);
            // 
            // ServerServerPieStatisticSection
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerServerPieStatisticSection.Appearance.BackColor")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ServerServerPieStatisticSection.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ServerServerPieStatisticSection.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ServerServerPieStatisticSection";
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
