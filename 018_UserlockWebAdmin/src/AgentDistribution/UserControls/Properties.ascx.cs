/*
 * Hosts the agent distribution property sheet in a popup. Page_Load adds buttons, the general and
 * agent configuration sections and a hidden client label, sets the popup title, and then loads the
 * server's AgentDistributionProperties into the sections. GoodApply writes the sections back and
 * saves with SetInfo, returning "ok" on success or the exception message on failure. The Apply
 * button shows a success popup only on "ok", while the OK callback passes the same string to the
 * client.
 */
using System;
using DevExpress.Web.ASPxCallback;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxPopupControl;
using ObtaTia.UserLockLibrary;

namespace UserlockWebAdmin.AgentDistribution.UserControls
{
    /// <summary>
    /// Summary description for Properties.
    /// </summary>
    public class Properties : UserControlPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AddButtons(true);
            AddSection(ObtaTia.UserLockLibrary.Properties.Resources.General, "generalSection",
             "../AgentDistribution/UserControls/GeneralSection.ascx");

            AddSection(ObtaTia.UserLockLibrary.Properties.Resources.AgentConfiguration, "agentConfigurationSection",
             "../AgentDistribution/UserControls/AgentConfigurationSection.ascx");
            AddButtons(false);

            // This hidden label can be reached from client script through its ClientInstanceName
            // "noRefresh".
            var noRefresh = new ASPxLabel();
            noRefresh.ClientInstanceName = "noRefresh";
            noRefresh.ClientVisible = false;
            this.Controls.Add(noRefresh);

            ((Popup)Page.Master).Title.Text = string.Format("{0} {1}", ObtaTia.UserLockLibrary.Properties.Resources.AgentDistributionProperties, UserLockServer.DisplayName);
            LoadProperties(UserLockServer.AgentDistributionProperties);
        }

        private string GoodApply()
        {
            ASPxLabel errorInfo;
            string error;

            try
            {
                // ApplyProperties fills the object before SetInfo runs, so an exception from
                // ApplyProperties, such as non-numeric timeout text, skips the save.
                ApplyProperties(UserLockServer.AgentDistributionProperties);
                UserLockServer.AgentDistributionProperties.SetInfo();
                return "ok";

            }
            catch (Exception ex)
            {
                error = ex.Message;
                // Takes the fourth child control of the second error popup window and casts it to
                // a label, so this code depends on that window's control layout.
                errorInfo = (ASPxLabel)((Popup)Page.Master).ErrorPopup.Windows[1].Controls[3];
                errorInfo.Text = error;
                ((Popup)Page.Master).ErrorPopup.Windows[1].ShowOnPageLoad = true;
                return ex.Message;
            }


        }

        public override void ApplyButton_Click(object sender, EventArgs e)
        {
            var apply = GoodApply();
            if (apply == "ok")
            {
                ((Popup)Page.Master).ErrorPopup.Windows[2].HeaderText = ObtaTia.UserLockLibrary.Properties.Resources.Apply;
                ((Popup)Page.Master).OkPopupContent.Text = ObtaTia.UserLockLibrary.Properties.Resources.Success;
                ((Popup)Page.Master).ErrorPopup.Windows[2].ShowOnPageLoad = true;
            }
        }

        public override void OkCallback_Callback(object source, CallbackEventArgs e)
        {
            e.Result = GoodApply();
        }
    }
}
