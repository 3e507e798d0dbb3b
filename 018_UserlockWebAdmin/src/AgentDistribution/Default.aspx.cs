/*
 * Web page that titles itself from a resource string and exposes the Selection list and ActionToDo
 * value, both read through from its embedded Default1 control.
 */
using System;

using ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin.AgentDistribution
{
    public partial class Default : UserLockWebPage
    {
        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = Resources.AgentDistribution;
        }

        #endregion Methods

        #region Properties

        public System.Collections.Generic.List<string> Selection
        {
            // Read from Default1 on every access, never cached here.
            get { return Default1.Selection; }
        }

        public string ActionToDo
        {
            get { return Default1.ActionToDo; }
        }

        #endregion Properties
    }
}
