/*
 * Shows a user's consumed session time per session type and period in a grid, and lets the admin
 * decrease it through the grid's popup edit form. The ObjectDataSource gets a single
 * ConsumedTimeHelper, built from the user name of the hosting TimeQuotasStatusDefault page. The
 * grid reads rows through that helper, and HtmlRowPrepared formats each cell. When an edit is
 * saved, OnUpdating copies the confirm flag, amount and periods from the form into the helper. The
 * data source then calls Update, which decreases the time only when confirmed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web.ASPxGridView;
using ObtaTia.UserLockLibrary;
using DevExpress.Web.ASPxEditors;
using ObtaTia.UserLockLibrary.Properties;
using UserlockWebAdmin.Controls;
using ObtaTia.UserLockLibrary.Forms;
using DevExpress.Web.ASPxPanel;

namespace UserlockWebAdmin.UserSessions.UserControls
{
    public class ConsumedTimeSection : SectionControlBase
    {
        protected ObjectDataSource ObjectDataSource1;
        protected ASPxGridView ConsumedTimeGridView;

        ConsumedTimeHelper _ConsumedTimeHelper = null;
        
        /// <summary>
        /// Runs on every load and puts localized captions on the columns and popup edit form.
        /// Column 0 must be a GridViewCommandColumn for the cast to succeed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((GridViewCommandColumn)ConsumedTimeGridView.Columns[0]).EditButton.Text = Resources.Decrease;

            ConsumedTimeGridView.Columns["colSessions"].Caption = Resources.Sessions;
            ConsumedTimeGridView.Columns["colDay"].Caption = Resources.Day;
            ConsumedTimeGridView.Columns["colWeek"].Caption = Resources.Week;
            ConsumedTimeGridView.Columns["colMonth"].Caption = Resources.Month;
            ConsumedTimeGridView.Columns["colQuarter"].Caption = Resources.Quarter;
            ConsumedTimeGridView.Columns["colSemester"].Caption = Resources.Semester;
            ConsumedTimeGridView.Columns["colYear"].Caption = Resources.Year;
            ConsumedTimeGridView.SettingsText.PopupEditFormCaption = Resources.DecreasedConsumedTime;
            ConsumedTimeGridView.SettingsText.CommandUpdate = Resources.Update;
            ConsumedTimeGridView.SettingsText.CommandCancel = Resources.Cancel;

            this.ConsumedTimeGridView = this.SetStyles(ConsumedTimeGridView);
        }

        /// <summary>
        /// The helper is created once per control instance and reused, so the values OnUpdating
        /// stores are still there when the data source calls Update. The hosting page must be
        /// TimeQuotasStatusDefault; any other page makes the cast yield null and the access throw.
        /// </summary>
        protected void ObjectDataSource1_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            if (_ConsumedTimeHelper == null)
            {
                _ConsumedTimeHelper = new ConsumedTimeHelper(UserLockServer, (this.Page as UserSessions.TimeQuotasStatusDefault)._UserName);
            }
            e.ObjectInstance = _ConsumedTimeHelper;
        }
        
        /// <summary>
        /// Only rows with more than one cell are filled. GetData is called again for every such
        /// row, and its entries are matched to rows by VisibleIndex. The grid's visible order must
        /// therefore follow GetData's order, and the helper must already exist from ObjectCreating.
        /// </summary>
        protected void ConsumedTimeGridView_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            if (e.Row.Cells.Count > 1 )
            {
                ConsumedTime consumedTime = _ConsumedTimeHelper.GetData()[e.VisibleIndex];

                e.Row.Cells[ConsumedTimeGridView.Columns["colSessions"].VisibleIndex].Text = (EnumTranlater.Translate(consumedTime.SessionType));
                e.Row.Cells[ConsumedTimeGridView.Columns["colDay"].VisibleIndex].Text = (EnumTranlater.TimeFormated(consumedTime.Day));
                e.Row.Cells[ConsumedTimeGridView.Columns["colWeek"].VisibleIndex].Text = (EnumTranlater.TimeFormated(consumedTime.Week));
                e.Row.Cells[ConsumedTimeGridView.Columns["colMonth"].VisibleIndex].Text = (EnumTranlater.TimeFormated(consumedTime.Month));
                e.Row.Cells[ConsumedTimeGridView.Columns["colQuarter"].VisibleIndex].Text = (EnumTranlater.TimeFormated(consumedTime.Quarter));
                e.Row.Cells[ConsumedTimeGridView.Columns["colSemester"].VisibleIndex].Text = (EnumTranlater.TimeFormated(consumedTime.Semester));
                e.Row.Cells[ConsumedTimeGridView.Columns["colYear"].VisibleIndex].Text = (EnumTranlater.TimeFormated(consumedTime.Year));
            }
        }

        /// <summary>
        /// Template labels hold a SessionType name, which is translated. Template checkboxes hold a
        /// TimeSpan text, which is reformatted. Enum.Parse and TimeSpan.Parse throw on text they
        /// cannot read; empty text is left alone.
        /// </summary>
        protected void ASPxText_DataBinding(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ASPxLabel))
            {
                ASPxLabel label = (ASPxLabel)sender;
                if (!String.IsNullOrEmpty(label.Text))
                {
                    label.Text = EnumTranlater.Translate((SessionType)Enum.Parse(typeof(SessionType), label.Text));
                }
            }
            if (sender.GetType() == typeof(ASPxCheckBox))
            {
                ASPxCheckBox checkBox = (ASPxCheckBox)sender;
                if (!String.IsNullOrEmpty(checkBox.Text))
                {
                    checkBox.Text = EnumTranlater.TimeFormated(TimeSpan.Parse(checkBox.Text));
                }
            }
        }

        protected void ConsumedTimeGridView_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
        {
            
        }

        /// <summary>
        /// Runs before the data source calls Update and fills the helper from the edit form. The
        /// loop stops at the first checkbox with ID checkBoxConfirm.
        /// </summary>
        protected void ConsumedTimeGridView_OnUpdating(object sender, ObjectDataSourceMethodEventArgs e)
        {
            ASPxPanel pConfirm = (ASPxPanel)ConsumedTimeGridView.FindEditFormTemplateControl("panelConfirm");
            foreach (Control c in pConfirm.Controls)
            {
                if (c.GetType() == typeof(ASPxCheckBox))
                {
                    ASPxCheckBox ck = (ASPxCheckBox)c;
                    if (ck.ID == "checkBoxConfirm")
                    {
                        _ConsumedTimeHelper.ConfirmToValid = ck.Checked;
                        break;
                    }
                }
            }

            // Without confirmation nothing else is copied, and Update will do nothing.
            if (_ConsumedTimeHelper.ConfirmToValid)
            {
                ASPxComboBox comboBoxDecreaseTime = (ASPxComboBox)ConsumedTimeGridView.FindEditFormTemplateControl("comboBoxDecreaseTime");
                // Index 1 is the "decrease this time" choice. For index 0 (reset period)
                // MinuteDecreased keeps its -1 default.
                if (comboBoxDecreaseTime.SelectedIndex == 1)
                {
                    string hour = ((ASPxSpinEdit)ConsumedTimeGridView.FindEditFormTemplateControl("spinEditHour")).Value == null ? "0" : ((ASPxSpinEdit)ConsumedTimeGridView.FindEditFormTemplateControl("spinEditHour")).Value.ToString();
                    string minute = ((ASPxSpinEdit)ConsumedTimeGridView.FindEditFormTemplateControl("spinEditMinute")).Value == null ? "0" : ((ASPxSpinEdit)ConsumedTimeGridView.FindEditFormTemplateControl("spinEditMinute")).Value.ToString();

                    // An empty spin edit counts as "0". For example, hour 2 and minute 30 give
                    // "2:30", whose TotalMinutes stores 150.
                    string time = String.Format("{0}:{1}", hour, minute);

                    _ConsumedTimeHelper.MinuteDecreased = (int)EnumTranlater.TimeFormated(time).TotalMinutes;
                }

                // Each checked period is OR-ed into the flags, so checking Day and Week passes
                // both to DecreaseConsumedTime.
                if (((ASPxCheckBox)ConsumedTimeGridView.FindEditFormTemplateControl("checkEditDay")).Checked)
                    _ConsumedTimeHelper.ThePeriod = _ConsumedTimeHelper.ThePeriod | TimeQuota.Period.Day;
                if (((ASPxCheckBox)ConsumedTimeGridView.FindEditFormTemplateControl("checkEditWeek")).Checked)
                    _ConsumedTimeHelper.ThePeriod = _ConsumedTimeHelper.ThePeriod | TimeQuota.Period.Week;
                if (((ASPxCheckBox)ConsumedTimeGridView.FindEditFormTemplateControl("checkEditMonth")).Checked)
                    _ConsumedTimeHelper.ThePeriod = _ConsumedTimeHelper.ThePeriod | TimeQuota.Period.Month;
                if (((ASPxCheckBox)ConsumedTimeGridView.FindEditFormTemplateControl("checkEditQuarter")).Checked)
                    _ConsumedTimeHelper.ThePeriod = _ConsumedTimeHelper.ThePeriod | TimeQuota.Period.Quarter;
                if (((ASPxCheckBox)ConsumedTimeGridView.FindEditFormTemplateControl("checkEditSemester")).Checked)
                    _ConsumedTimeHelper.ThePeriod = _ConsumedTimeHelper.ThePeriod | TimeQuota.Period.Semester;
                if (((ASPxCheckBox)ConsumedTimeGridView.FindEditFormTemplateControl("checkEditYear")).Checked)
                    _ConsumedTimeHelper.ThePeriod = _ConsumedTimeHelper.ThePeriod | TimeQuota.Period.Year;

            }
        }

        /// <summary>
        /// Localizes the edit form's texts each time the form is created; the time label is built
        /// from two DecreaseConsumedTimeForm strings through GetString.
        /// </summary>
        protected void ConsumedTimeGridView_HtmlEditFormCreated(object sender, ASPxGridViewEditFormEventArgs e)
        {
            ((ASPxComboBox)ConsumedTimeGridView.FindEditFormTemplateControl("comboBoxDecreaseTime")).Items[0].Text = Resources.ResetSelectedPeriod;
            ((ASPxComboBox)ConsumedTimeGridView.FindEditFormTemplateControl("comboBoxDecreaseTime")).Items[1].Text = Resources.DecreaseThisTimeOnSelectedPeriod;

            ((ASPxLabel)ConsumedTimeGridView.FindEditFormTemplateControl("labelTimeQuota")).Text = String.Format("{0} {1}", GetString("labelTimeToDecrease.Text"), GetString("labelHhhhMm.Text"));
            ((ASPxLabel)ConsumedTimeGridView.FindEditFormTemplateControl("labelSessionType")).Text = Resources.SessionTypes;

            (ConsumedTimeGridView.FindEditFormTemplateControl("LabelDay") as ASPxLabel).Text = Resources.Day;
            (ConsumedTimeGridView.FindEditFormTemplateControl("LabelWeek") as ASPxLabel).Text = Resources.Week;
            (ConsumedTimeGridView.FindEditFormTemplateControl("LabelMonth") as ASPxLabel).Text = Resources.Month;
            (ConsumedTimeGridView.FindEditFormTemplateControl("LabelQuarter") as ASPxLabel).Text = Resources.Quarter;
            (ConsumedTimeGridView.FindEditFormTemplateControl("LabelSemester") as ASPxLabel).Text = Resources.Semester;
            (ConsumedTimeGridView.FindEditFormTemplateControl("LabelYear") as ASPxLabel).Text = Resources.Year;

            // Finds the confirm checkbox inside the panel the same way OnUpdating does and sets
            // its caption.
            ASPxPanel pConfirm = (ASPxPanel)ConsumedTimeGridView.FindEditFormTemplateControl("panelConfirm");
            foreach (Control c in pConfirm.Controls)
            {
                if (c.GetType() == typeof(ASPxCheckBox))
                {
                    ASPxCheckBox ck = (ASPxCheckBox)c;
                    if (ck.ID == "checkBoxConfirm")
                    {
                        ck.Text = Resources.ConfirmToValid;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Makes GetString look up its strings under DecreaseConsumedTimeForm.
        /// </summary>
        protected override Type WinFormControlType
        {
            get { return typeof(DecreaseConsumedTimeForm); }
        }

        /// <summary>
        /// Data object for ObjectDataSource: GetData serves selects and Update serves updates. The
        /// three settable properties carry the edit form's input from OnUpdating to Update.
        /// </summary>
        public class ConsumedTimeHelper : UserLockDataSourceHelper
        {
            UserLockServer _UserLockServer;
            string _UserAccount;
            TimeQuota.Period _ThePeriod;
            bool _ConfirmToValid = false;
            /// <summary>
            /// -1 marks "no amount entered" and is what gets sent when the reset option is chosen.
            /// </summary>
            int _MinuteDecreased = -1;

            public ConsumedTimeHelper(UserLockServer userLockServer, string userAccount)
            {
                _UserLockServer = userLockServer;
                _UserAccount = userAccount;
            }

            /// <summary>
            /// Each call asks the server again for the account's quota status.
            /// </summary>
            public TimeQuotaStatus GetData()
            {
                return _UserLockServer.GetUserQuotaStatus(_UserAccount);
            }

            /// <summary>
            /// Does nothing unless ConfirmToValid was set, so saving the form without the confirm
            /// box changes nothing.
            /// </summary>
            public void Update(string sessionType)
            {
                if (_ConfirmToValid)
                {
                    DecreaseConsumedTime(sessionType,_ThePeriod, _MinuteDecreased);
                }
            }

            /// <summary>
            /// The session type arrives as its enum name; Enum.Parse throws ArgumentException for
            /// an unknown name.
            /// </summary>
            private void DecreaseConsumedTime(string sessionType, TimeQuota.Period period, int minutes)
            {
                _UserLockServer.DecreaseConsumedTime(_UserAccount, (SessionType)Enum.Parse(typeof(SessionType), sessionType), period, minutes);
            }
            public TimeQuota.Period ThePeriod
            {
                get { return _ThePeriod; }
                set { _ThePeriod = value; }
            }

            public int MinuteDecreased
            {
                get { return _MinuteDecreased; }
                set { _MinuteDecreased = value; }
            }

            public bool ConfirmToValid
            {
                get { return _ConfirmToValid; }
                set { _ConfirmToValid = value; }
            }
        }
    }
}
