/*
 * Server item that shows the sessions of one UserLock server through a UserSessionsControl; it has
 * no configuration pages and empty descriptions.
 */
using System.ComponentModel;
using System.ServiceProcess;

using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    /// <summary>
    /// Display user session list (name with Group Name)
    /// </summary>
    [SrDisplay("UserSessions", "", -1)]
    class UserSessionsConfig : ServerItemConfigBase
    {
        /// <summary>
        /// The server goes to the base class; GetControl later passes the base's _UserLockServer
        /// field on.
        /// </summary>
        public UserSessionsConfig(UserLockServer userLockServer)
            : base(userLockServer)
        {
        }

        /// <summary>
        /// Return the control corresponding to this document configuration
        /// </summary>
        /// <returns>UserSessionsControl</returns>
        public override NodeControl GetControl()
        {
            // Returns a new control on each call, bound to this configuration's server.
            return new UserSessionsControl(_UserLockServer);
        }

        #region define how to create the children sections

        protected override void AddPages()
        {
        }
        #endregion
        #region IDocumentConfiguration Members

        public override string Description
        {
            get { return ""; }
        }

        public override string DescriptionReportFooter
        {
            get { return ""; }
        }
        #endregion
    }
}
