/*
 * Configuration for the consumed-time view of one account on a UserLock server. It keeps the
 * server, the full account name and a display account name, and hands all three to a
 * TimeQuotasStatusForm. The form does the displaying, and the display account name also forms the
 * title.
 */
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.DocumentForms;
using System;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    class TimeQutoasStatusConfig : ServerItemConfigBase
    {
        /// <summary>
        /// Server
        /// </summary>
        private UserLockServer _UserLockserver;
        /// <summary>
        /// DomainName\\User
        /// </summary>
        private string _UserFullName = string.Empty;
        /// <summary>
        /// Used in the title and passed to the form.
        /// </summary>
        private string _DisplayAccountName = string.Empty;

        public TimeQutoasStatusConfig(UserLockServer userLockServer, string userFullName, string displayAccountName)
            : base(userLockServer)
        {
            this._UserLockserver = userLockServer;
            this._UserFullName = userFullName;
            this._DisplayAccountName = displayAccountName;
            // The title is the ConsumedTimeOf resource, a space, then the display account name.
            _DisplayName = string.Format("{0} {1}", Resources.ConsumedTimeOf, displayAccountName);
            _GridViewNumberToInit = 2;
            _BestFitColumns = BestFitColumnsMode.Always;
        }

        /// <summary>
        /// No configuration pages.
        /// </summary>
        protected override void AddPages()
        {
        }

        #region UnImplemented
        public override object GetDocument()
        {
            return null;
        }

        public override DocumentForm GetDocumentForm()
        {
            // Builds a new form on each call from the values given to the constructor.
            return new TimeQuotasStatusForm(this._UserLockserver, _UserFullName, _DisplayAccountName);
        }

        public override Type GetDocumentFormType()
        {
            return typeof(TimeQuotasStatusForm);
        }
        public override string Description
        {
            get { return string.Empty; }
        }
        public override string DescriptionReportFooter
        {
            get { return string.Empty; }
        }
        #endregion
    }
}
