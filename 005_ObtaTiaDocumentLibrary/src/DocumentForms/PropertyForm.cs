using System;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraNavBar;
using ObtaTia.DocumentLibrary.ConfigurationControls;

namespace ObtaTia.DocumentLibrary.DocumentForms
{
    /// <summary>
    /// Property sheet of a document configuration: its pages edit the configuration's
    /// PropertyObject. Apply writes the modified pages into the object and calls SaveProperties;
    /// OK applies and closes; Cancel closes.
    /// </summary>
    public class PropertyForm : DocumentForm
    {
        /// <summary>
        /// Node the pages keep their layout state in; the edited values live in PropertyObject.
        /// </summary>
        private readonly XmlNode _SectionsNode = XmlDataHelper.GetCreateConfigurationNode(new XmlDocument());

        public PropertyForm()
        {
            FormViewMode = ViewMode.ConfigOnly;
        }

        public override void ShowDocument(XmlDocument documentConfig)
        {
            if (m_DocConfig == null)
                return;

            Text = m_DocConfig.Title;
            barStaticItemDocumentName.Caption = m_DocConfig.Title;
            FormViewMode = ViewMode.ConfigOnly;

            if (MdiParent == null && Global.MainForm != null && Global.MainForm.IsMdiContainer && !Global.MainForm.IsDisposed)
                MdiParent = Global.MainForm;
            if (!Visible)
                Show();

            InitSections(_SectionsNode);
            object propertyObject = m_DocConfig.PropertyObject;
            foreach (PropertySection section in GetPropertySections())
            {
                section.LoadProperties(propertyObject);
                // Loading changes nothing: a page is applied once it is modified.
                section.IsModified = false;
            }

            PrepareActionItems();
            ReadyNotification();
        }

        private System.Collections.Generic.List<PropertySection> GetPropertySections()
        {
            System.Collections.Generic.List<PropertySection> sections = new System.Collections.Generic.List<PropertySection>();
            foreach (NavBarGroup group in navBarControl1.Groups)
            {
                if (group.ControlContainer == null || group.ControlContainer.Controls.Count == 0)
                    continue;
                PropertySection section = group.ControlContainer.Controls[0] as PropertySection;
                if (section != null)
                    sections.Add(section);
            }
            return sections;
        }

        /// <summary>
        /// Writes the modified pages into PropertyObject and saves it through the configuration.
        /// </summary>
        public void ApplyProperties()
        {
            if (m_DocConfig == null)
                return;

            System.Collections.Generic.List<PropertySection> sections = GetPropertySections();
            // Each page writes into the object the configuration holds now: a page may replace it
            // (a temporary account's new period is a new account), and the pages after it and the
            // save then reach the new one.
            foreach (PropertySection section in sections)
                if (section.IsModified)
                    section.ApplyProperties(m_DocConfig.PropertyObject);

            m_DocConfig.SaveProperties();

            foreach (PropertySection section in sections)
            {
                section.OnPropertiesApplied(m_DocConfig.PropertyObject);
                section.IsModified = false;
            }
            ReadyNotification();
        }

        public override void PrepareActionItems()
        {
            if (ActionPanelHelper.NavBarControl == null || m_DocConfig == null)
                return;

            ActionPanelHelper.Clear();
            _GroupMissingParameters = ActionPanelHelper.AddActionGroup(Properties.Resources.MissingParameters);

            NavBarGroup group = ActionPanelHelper.AddActionGroup(Properties.Resources.Modifications);
            _ApplyLink = ActionPanelHelper.AddActionItem(group, Properties.Resources.Apply, OnApply, -1);
            _OKLink = ActionPanelHelper.AddActionItem(group, Properties.Resources.OK, OnOk, -1);
            ActionPanelHelper.AddActionItem(group, Properties.Resources.Cancel, OnCancel, -1);

            m_DocConfig.PrepareConfigActions(ActionPanelHelper.AddActionGroup(m_DocConfig.Title));
            ReadyNotification();
        }

        private void OnApply(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ApplyProperties();
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        private void OnOk(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ApplyProperties();
                Close();
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        private void OnCancel(object sender, NavBarLinkEventArgs e)
        {
            Close();
        }

        // On closing, not on closed: Mono destroys an MDI child's handle, which drops the
        // configuration (DocumentForm.OnHandleDestroyed), before it raises FormClosed.
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel)
                UnitSections(_SectionsNode);
        }
    }
}
