/*
 * Builds an options dialog from a DocumentConfiguration and keeps its settings in one shared XML
 * file. The constructor loads that file when it exists and keeps its Configuration node. On load,
 * each configuration page gets a clickable label in the left table and a ConfigurationSection
 * built into the nav bar and filled from that node. Clicking a label scrolls the nav bar to the
 * matching group. Closing with OK makes every section write into the same node, and the document
 * is saved back to the file. DocumentConfiguration must be set before Load runs, because Load
 * walks its page list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary;

using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.Forms;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using System.Xml;
using System.IO;
using ObtaTia.DocumentLibrary.DocumentForms;

namespace ObtaTia.UserLockLibrary.Forms
{
    /// <summary>
    /// This Form creates an Options Window for a document form.
    /// It creates a list of labels on the left that displays each 
    /// configuration page and their names.
    /// </summary>
    public partial class OptionsForm : DialogFormBase
    {
        /// <summary>
        /// Class constructor.  Sets the document configuration.
        /// </summary>
        public OptionsForm()
            : this(null)
        {
        }

        /// <summary>
        /// Node shared by every section: LoadConfig reads from it and SaveConfig writes into it, so
        /// its owner document is what gets saved.
        /// </summary>
        private XmlNode _XmlConfigNode;
        /// <summary>
        /// Path used both for reading at construction and for writing in SaveSections.
        /// </summary>
        private string _CommonConfigurationFile = Global.CommonApplicationDataFolder + "\\Default.xml";
        private ConfigurationSection _CurrentSection;

        /// <summary>
        /// Keyed by page internal name; each label's Name holds the same key so label_Click can
        /// find its section.
        /// </summary>
        public SortedList<string, ConfigurationSection> ConfigurationSections = new SortedList<string, ConfigurationSection>();

        /// <summary>
        /// Class constructor.  Sets the document configuration.
        /// </summary>
        /// <param name="documentConfiguration"></param>
        public OptionsForm(DocumentConfiguration documentConfiguration)
        {
            InitializeComponent();
            this.DocumentConfiguration = documentConfiguration;


            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the file are not fetched
            // while loading.
            xmlDoc.XmlResolver = null;
            if (File.Exists(_CommonConfigurationFile))
            {
                xmlDoc.Load(_CommonConfigurationFile);
            }
            _XmlConfigNode = xmlDoc.GetCreateNode("Configuration");
        }

        /// <summary>
        /// Gets or sets the document configuration
        /// </summary>
        public DocumentConfiguration DocumentConfiguration
        {
            get;
            set;
        }


        /// <summary>
        /// Loads the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OptionsForm_Load(object sender, EventArgs e)
        {
            Label l;
          
            foreach (ConfigurationPageDefinition configPage in DocumentConfiguration.ConfigurationPagesList)
            {
                l = new Label();
                l.Text = configPage.DisplayName;
                l.Name = configPage.InternalName;
                // Width is capped at 130 while height 0 leaves it unbounded, so with AutoSize long
                // names wrap onto extra lines.
                l.MaximumSize = new System.Drawing.Size(130, 0);
                l.AutoSize = true;
                l.Margin = new Padding(0,10,0,10);
                l.Font = new Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 10);

                l.MouseEnter += new EventHandler(label_MouseEnter);
                l.MouseLeave += new EventHandler(label_MouseLeave);
                l.MouseDown += new MouseEventHandler(label_MouseDown);
                l.MouseUp += new MouseEventHandler(label_MouseUp);

                l.Click += new EventHandler(label_Click);

                tableLayoutPanel1.Controls.Add(l);

                
                // The indexer overwrites, so a repeated internal name replaces the earlier section
                // while its label is still added.
                this.ConfigurationSections[configPage.InternalName] = DocumentForm.CreateConfigurationSection(configPage, navBarControl1, true);
                this.ConfigurationSections[configPage.InternalName].LoadConfig(_XmlConfigNode);
                // Cleared after loading so values read from the file do not count as user edits.
                this.ConfigurationSections[configPage.InternalName].IsModified = false;
            }
        }

        void label_Click(object sender, EventArgs e)
        {
            string intName = (sender as Label).Name;
            
            DisplaySection(this.ConfigurationSections[intName], intName);
        }

        void label_MouseUp(object sender, MouseEventArgs e)
        {
            (sender as Label).ForeColor = System.Drawing.Color.FromArgb(123, 171, 19);
        }

        void label_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as Label).ForeColor = System.Drawing.Color.FromArgb(48, 53, 56);
        }

        void label_MouseLeave(object sender, EventArgs e)
        {
            (sender as Label).ForeColor = System.Drawing.Color.FromArgb(48, 53, 56);
        }

        /// <summary>
        /// Enter and MouseUp use the green highlight, Leave and MouseDown the dark gray, so a label
        /// turns gray while pressed and green again on release.
        /// </summary>
        void label_MouseEnter(object sender, EventArgs e)
        {
            (sender as Label).ForeColor = System.Drawing.Color.FromArgb(123, 171, 19);
        }

       

        /// <summary>
        /// Displays a Configuration section to the form
        /// </summary>
        /// <param name="configurationSection"></param>
        public void DisplaySection(ConfigurationSection configurationSection, string internalName)
        {

            // Scrolling relies on the explorer-bar view; with any other view the method returns
            // early and _CurrentSection is left unchanged.
            DevExpress.XtraNavBar.ViewInfo.ExplorerBarNavBarViewInfo view = this.navBarControl1.GetViewInfo() as
                DevExpress.XtraNavBar.ViewInfo.ExplorerBarNavBarViewInfo;
            if (view == null) return;


            // Stays 0 when no group name matches, so the first group is scrolled to.
            int groupIndex = 0;
            for (int i = 0; i < this.navBarControl1.Groups.Count; i++)
            {
                if (this.navBarControl1.Groups[i].Name == internalName)
                {
                    this.navBarControl1.Groups[i].Expanded = true;
                    groupIndex = i;
                    break;

                }
            }

            DevExpress.XtraNavBar.ViewInfo.NavGroupInfoArgs group = view.Groups[groupIndex] as DevExpress.XtraNavBar.ViewInfo.NavGroupInfoArgs;

            // Moves the scroll offset so the group caption sits 10 pixels below the top; a caption
            // at Y=250 shifts TopY by 240.
            view.TopY += group.CaptionClientBounds.Y - 10;

            // Focuses the first control inside the named group's container.
            this.navBarControl1.Groups[internalName].ControlContainer.Controls[0].Focus();
            _CurrentSection = configurationSection;
        }

        public void SaveSections()
        {
            try
            {
                foreach (KeyValuePair<string, ConfigurationSection> kpConfig in this.ConfigurationSections)
                {
                    kpConfig.Value.SaveConfig(_XmlConfigNode);
                    // The file is rewritten after each section; an exception stops the remaining
                    // sections and is shown through Global.DisplayException.
                    _XmlConfigNode.OwnerDocument.Save(_CommonConfigurationFile);
                }


            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        private void OptionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only an OK result saves; any other close leaves the file untouched, and
                // exceptions here are swallowed so closing proceeds.
                if (this.DialogResult == DialogResult.OK)
                {
                    SaveSections();
                }
            }
            catch (Exception)
            {
            }
        }


    }
}
