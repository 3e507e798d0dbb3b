/*
 * Wraps the protected-accounts list control in a page. It sets the browser title from the resource
 * strings and exposes the control's selected account names to code holding this page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using UserlockWebAdmin.Controls;
using ObtaTia.UserLockLibrary;
using DevExpress.Web.ASPxEditors;
using System.ServiceProcess;

namespace UserlockWebAdmin.ProtectedAccount
{
    public class ProtectedAccountDefault : UserLockWebPage
    {
        protected UserlockWebAdmin.ProtectedAccount.UserControls.ProtectedAccountDefault ProtectedAccountDefault1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.Page.Title = ObtaTia.UserLockLibrary.Properties.Resources.ProtectedAccounts;
        }

        /// <summary>
        /// Computed from the embedded control's grid on each read, so it reflects the current
        /// request's selection.
        /// </summary>
        public List<string> Selection
        {
            get { return ProtectedAccountDefault1.Selection; }
        }
    }

}
