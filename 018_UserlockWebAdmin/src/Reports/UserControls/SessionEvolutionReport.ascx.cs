/*
 * Builds the session evolution report form from three sections: configuration, protected group
 * filter and time, added in that order.
 */
using System;

namespace UserlockWebAdmin.Reports.UserControls
{
    /// <summary>
    /// Summary description for SessionEvolutionReport.
    /// </summary>
    public class SessionEvolutionReport : UserControlPage
    {
        public string ActionToDo = "none";
        protected void Page_Load(object sender, EventArgs e)
        {
            AddSection(ObtaTia.UserLockLibrary.Properties.Resources.Configuration, "evolutionSection",
             "UserControls/EvolutionSection.ascx");

            AddSection(ObtaTia.UserLockLibrary.Properties.Resources.ProtectedGroupFilter, "protectedGroupFilterSection",
             "UserControls/ProtectedGroupFilterSection.ascx");

            AddSection(ObtaTia.DocumentConfigurations.Properties.Resources.Time, "timeSection",
             "UserControls/TimeSection.ascx");
        }

        public override string XmlConfig
        {
            get
            {
                // Returns the base value unchanged; the override adds no behavior of its own.
                return base.XmlConfig;
            }
        }

    }
}
