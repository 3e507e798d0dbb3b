/*
 * Shows the effective time quotas of one user in a grid. The grid's ObjectDataSource gets its
 * object from ObjectDataSource1_ObjectCreating, which builds a helper for the user name held by
 * the host TimeQuotasStatusDefault page. As each row is rendered, the row handler asks that same
 * helper for the quota list again. It then overwrites the cells with translated session types and
 * periodicity and with formatted durations. Column captions are localized on every load before the
 * shared grid styles are applied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

using ObtaTia.UserLockLibrary;
using DevExpress.Web.ASPxGridView;

namespace UserlockWebAdmin.UserSessions.UserControls
{
    using Properties = ObtaTia.UserLockLibrary.Properties;

    public class EffectiveTimeQuotasSection : SectionControlBase
    {
        protected ObjectDataSource ObjectDataSource1;
        protected ASPxGridView EffectiveTimeGridView;
        private EffectiveTimeQuotasHelper _EffectiveTimeQuotasHelper;
        //
        // Methods
        //
        protected void Page_Load(object sender, EventArgs e)
        {
            this.EffectiveTimeGridView.Columns["colSessions"].Caption = Properties.Resources.Sessions;
            this.EffectiveTimeGridView.Columns["colPeriodicity"].Caption = Properties.Resources.Periodicity;
            this.EffectiveTimeGridView.Columns["colTimeLength"].Caption = Properties.Resources.TimeLength;
            this.EffectiveTimeGridView.Columns["colTimeLeft"].Caption = Properties.Resources.TimeLeft;
            this.EffectiveTimeGridView = base.SetStyles(this.EffectiveTimeGridView);
        }

        /// <summary>
        /// Runs when the data source needs its instance, so _EffectiveTimeQuotasHelper is set
        /// before rows are prepared. The host page must be TimeQuotasStatusDefault or the cast
        /// throws.
        /// </summary>
        protected void ObjectDataSource1_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            this._EffectiveTimeQuotasHelper = new EffectiveTimeQuotasHelper(base.UserLockServer, ((UserlockWebAdmin.UserSessions.TimeQuotasStatusDefault)this.Page)._UserName);
            e.ObjectInstance = this._EffectiveTimeQuotasHelper;
        }

        protected void EffectiveTimeGridView_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            // Rows with a single cell are left as rendered. Data rows index the quota list by
            // VisibleIndex, so the row at VisibleIndex 2 reads the third quota.
            if (e.Row.Cells.Count > 1)
            {
                EffectiveTimeQuota effectiveTimeQuota = ((List<EffectiveTimeQuota>)this._EffectiveTimeQuotasHelper.GetData())[e.VisibleIndex];
                e.Row.Cells[this.EffectiveTimeGridView.Columns["colSessions"].VisibleIndex].Text = EnumTranlater.Translate(effectiveTimeQuota.SessionTypes);
                e.Row.Cells[this.EffectiveTimeGridView.Columns["colPeriodicity"].VisibleIndex].Text = EnumTranlater.Translate(effectiveTimeQuota.Periodicity);
                e.Row.Cells[this.EffectiveTimeGridView.Columns["colTimeLength"].VisibleIndex].Text = EnumTranlater.TimeFormated(effectiveTimeQuota.TimeLength);
                e.Row.Cells[this.EffectiveTimeGridView.Columns["colTimeLeft"].VisibleIndex].Text = EnumTranlater.TimeFormated(effectiveTimeQuota.TimeLeft);
            }
        }

        public class EffectiveTimeQuotasHelper : UserLockDataSourceHelper
        {
            private UserLockServer _UserLockServer;

            private string _UserAccount;

            public EffectiveTimeQuotasHelper(UserLockServer userLockServer, string userAccount)
            {
                this._UserLockServer = userLockServer;
                this._UserAccount = userAccount;
            }

            /// <summary>
            /// Queries the server on each call for the user's quota status and returns only its
            /// effective quotas.
            /// </summary>
            public EffectiveTimeQuotas GetData()
            {
                return this._UserLockServer.GetUserQuotaStatus(this._UserAccount).EffectiveQuotas;
            }
        }
    }
}
