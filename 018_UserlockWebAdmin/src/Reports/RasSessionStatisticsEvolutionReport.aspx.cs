/*
 * Report page with a fixed English title, whose ActionToDo field starts as "none".
 */
using System;


namespace UserlockWebAdmin.Reports
{
    public partial class RasSessionStatisticsEvolutionReport : UserLockWebPage
    {
        #region Variables

        public String ActionToDo = "none";

        #endregion Variables

        #region Properties

        /// <summary>
        /// Overrides the base page value by reading the embedded report control's XmlConfig on each
        /// access.
        /// </summary>
        public override string XmlConfig => RasSessionStatisticsEvolutionReport1.XmlConfig;

        #endregion Properties

        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "RAS / VPN statistics evolution";
        }

        #endregion Methods
    }
}
