/*
 * Edits a time quota in a dialog: a period picked from a combo, an hours:minutes amount and a set
 * of session types. A quota passed to the constructor is pushed into the controls through
 * TimeQuotaDisplay, and reading that property writes the current control values back into the same
 * object. Every control change calls UpdateButtons to decide whether OK is enabled. Spins of the
 * time editor are handled here to step hours or minutes with wraparound.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObtaTia.UserLockLibrary.Forms
{
    public class TimeQuotaForm : ObtaTia.DocumentLibrary.Forms.DialogFormBase
    {
        /// <summary>
        /// Created by the getter on first read when none was set, and overwritten from the controls
        /// on every read.
        /// </summary>
        private TimeQuota _TimeQuota;
        private IContainer components;
        private ObtaTia.ConfigurationItems.CheckComboConfig checkComboConfigPeriod;
        private ObtaTia.UserLockLibrary.Controls.SessionTypeControl sessionTypeControl;
        private DevExpress.XtraEditors.TimeEdit timeEditTimeQuota;
        private DevExpress.XtraEditors.LabelControl labelTimeQuota;
        private DevExpress.XtraEditors.LabelControl label_hhhh_mm;
        public TimeQuotaForm()
        {
            this.InitializeComponent();
            // All is never offered as a choice.
            foreach (TimeQuota.Period period in Enum.GetValues(typeof(TimeQuota.Period)))
            {
                if (period != TimeQuota.Period.All)
                {
                    checkComboConfigPeriod.ComboBoxItems.Add(EnumTranlater.Translate(period));
                }
            }

            // Index 0 with no session types leaves OK disabled until the user changes both.
            checkComboConfigPeriod.SelectedIndex = 0;
            sessionTypeControl.SessionTypeSelectedItems = SessionType.None;
        }

        public TimeQuotaForm(TimeQuota timeQuota)
            : this()
        {
            this.TimeQuotaDisplay = timeQuota;
        }

        public TimeQuota TimeQuotaDisplay
        {
            get
            {
                if (this._TimeQuota == null)
                {
                    this._TimeQuota = new TimeQuota();
                }

                // The combo index is taken as a position in the enum's value list, not looked up
                // by the translated text.
                this._TimeQuota.Periodicity = (TimeQuota.Period)Enum.GetValues(typeof(TimeQuota.Period)).GetValue(checkComboConfigPeriod.SelectedIndex);
                this._TimeQuota.MinutesFormated = (string)timeEditTimeQuota.EditValue;
                this._TimeQuota.SessionTypes = sessionTypeControl.SessionTypeSelectedItems;

                return this._TimeQuota;
            }

            set
            {
                this._TimeQuota = value;
                // A null value leaves the controls unchanged, so the next read builds a new quota
                // from them.
                if (this._TimeQuota != null)
                {
                    checkComboConfigPeriod.SelectedText = EnumTranlater.Translate(this._TimeQuota.Periodicity);
                    timeEditTimeQuota.EditValue = this._TimeQuota.MinutesFormated;
                    sessionTypeControl.SessionTypeSelectedItems = this._TimeQuota.SessionTypes;
                }
            }
        }

        private void UpdateButtons()
        {
            // Index 0 counts as no choice. Both the checked count and the combined flags are
            // tested.
            simpleButtonOk.Enabled = checkComboConfigPeriod.SelectedIndex > 0
                                    && sessionTypeControl.CheckedItemsCount != 0
                                    && sessionTypeControl.SessionTypeSelectedItems != SessionType.None
                                    && !string.IsNullOrEmpty(timeEditTimeQuota.Text);
        }

        private void sessionTypeControl_EditValueChanged(object sender, System.EventArgs e)
        {
            UpdateButtons();
        }

        private void checkComboConfigPeriod_OnChanged(object sender, System.EventArgs e)
        {
            UpdateButtons();
        }

        private void timeEditTimeQuota_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            int curPosition = timeEditTimeQuota.SelectionStart; // save cursor position

            // Used when the text is empty or has no colon, so the spin starts from 0:00.
            string[] curValues = new string[] { "0", "00" };
            if (!string.IsNullOrEmpty(timeEditTimeQuota.Text) && timeEditTimeQuota.Text.Contains(":"))
            {
                curValues = timeEditTimeQuota.Text.Split(':');
            }

            int hoursStrLen = curValues[0].Length;
            
            // For "12:05" (hoursStrLen 2), a cursor at 3, 4 or 5 steps minutes and one at 0 to 2
            // steps hours. A text like "12:" gives an empty minutes part, read as 0.
            if (curPosition >= hoursStrLen + 1 && curPosition <= hoursStrLen + 3)
            {
                // replace minutes
                curValues[1] = NewQuotaValue(ConvertStringToInt(curValues[1]), 59, e.IsSpinUp).ToString("D2");
            }
            else
            {
                // replace hours
                curValues[0] = NewQuotaValue(ConvertStringToInt(curValues[0]), 9999, e.IsSpinUp).ToString();
            }

            timeEditTimeQuota.EditValue = string.Format("{0}:{1}", curValues[0], curValues[1]);
            timeEditTimeQuota.SelectionStart = curPosition; // set cursor to previous position

            // Stops the editor from applying its own step on top of this one.
            e.Handled = true;
        }

        /// <summary>
        /// Wraps at both ends: minutes 59 up gives 0, 0 down gives 59. Values above maxValue are
        /// not clamped.
        /// </summary>
        private int NewQuotaValue(int currentValue, int maxValue, bool isSpinUp)
        {
            if (currentValue == 0 && !isSpinUp)
            {
                return maxValue;
            }
            else if (currentValue == maxValue && isSpinUp)
            {
                return 0;
            }
            else
            {
                return currentValue + (isSpinUp ? 1 : -1);
            }
        }

        private int ConvertStringToInt(string value)
        {
            int outVal = 0;
            // Empty or non-numeric text counts as 0.
            if (!int.TryParse(value, out outVal))
            {
                return 0;
            }

            return outVal;
        }

        private void timeEditTimeQuota_EditValueChanged(object sender, System.EventArgs e)
        {            
            UpdateButtons();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The Workstation | Terminal session selection set here is replaced with None by the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeQuotaForm));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.checkComboConfigPeriod = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.timeEditTimeQuota = new DevExpress.XtraEditors.TimeEdit();
            this.labelTimeQuota = new DevExpress.XtraEditors.LabelControl();
            this.label_hhhh_mm = new DevExpress.XtraEditors.LabelControl();
            this.sessionTypeControl = new ObtaTia.UserLockLibrary.Controls.SessionTypeControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkComboConfigPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditTimeQuota.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            // 
            // checkComboConfigPeriod
            // 
            this.checkComboConfigPeriod.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkComboConfigPeriod.Appearance.BackColor")));
            this.checkComboConfigPeriod.Appearance.Options.UseBackColor = true;
            this.checkComboConfigPeriod.CheckBox = false;
            resources.ApplyResources(this.checkComboConfigPeriod, "checkComboConfigPeriod");
            this.checkComboConfigPeriod.Checked = true;
            this.checkComboConfigPeriod.ComboBox = true;
            this.checkComboConfigPeriod.ComboBoxItemsSorted = false;
            this.checkComboConfigPeriod.ComboBoxSubstringChar = "\\";
            this.checkComboConfigPeriod.ComboBoxSubstringItems = false;
            this.checkComboConfigPeriod.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.checkComboConfigPeriod.DatabaseConfiguration = databaseConnectionSettings1;
            this.checkComboConfigPeriod.DisplayMember = null;
            this.checkComboConfigPeriod.IdValue = null;
            this.checkComboConfigPeriod.MaximumSize = new System.Drawing.Size(500, 200);
            this.checkComboConfigPeriod.Name = "checkComboConfigPeriod";
            this.checkComboConfigPeriod.ParentDisplayName = null;
            this.checkComboConfigPeriod.Query = null;
            this.checkComboConfigPeriod.ReceiveNotifications = false;
            this.checkComboConfigPeriod.SelectedIndex = -1;
            this.checkComboConfigPeriod.SelectedText = "";
            this.checkComboConfigPeriod.SendNotifications = false;
            this.checkComboConfigPeriod.TextEditDisabled = true;
            this.checkComboConfigPeriod.UseInternalValue = false;
            this.checkComboConfigPeriod.OnChanged += new System.EventHandler(this.checkComboConfigPeriod_OnChanged);
            // 
            // timeEditTimeQuota
            // 
            resources.ApplyResources(this.timeEditTimeQuota, "timeEditTimeQuota");
            this.timeEditTimeQuota.Name = "timeEditTimeQuota";
            this.timeEditTimeQuota.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEditTimeQuota.Properties.HideSelection = false;
            this.timeEditTimeQuota.Properties.Mask.EditMask = resources.GetString("timeEditTimeQuota.Properties.Mask.EditMask");
            this.timeEditTimeQuota.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("timeEditTimeQuota.Properties.Mask.MaskType")));
            this.timeEditTimeQuota.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.timeEditTimeQuota_Spin);
            this.timeEditTimeQuota.EditValueChanged += new System.EventHandler(this.timeEditTimeQuota_EditValueChanged);
            // 
            // labelTimeQuota
            // 
            resources.ApplyResources(this.labelTimeQuota, "labelTimeQuota");
            this.labelTimeQuota.Name = "labelTimeQuota";
            // 
            // label_hhhh_mm
            // 
            resources.ApplyResources(this.label_hhhh_mm, "label_hhhh_mm");
            this.label_hhhh_mm.Name = "label_hhhh_mm";
            // 
            // sessionTypeControl
            // 
            this.sessionTypeControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sessionTypeControl.Appearance.BackColor")));
            this.sessionTypeControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.sessionTypeControl, "sessionTypeControl");
            this.sessionTypeControl.Name = "sessionTypeControl";
            this.sessionTypeControl.SessionTypeSelectedItems = ObtaTia.UserLockLibrary.SessionType.Workstation | ObtaTia.UserLockLibrary.SessionType.Terminal;
            this.sessionTypeControl.EditValueChanged += new System.EventHandler(this.sessionTypeControl_EditValueChanged);
            // 
            // TimeQuotaForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label_hhhh_mm);
            this.Controls.Add(this.labelTimeQuota);
            this.Controls.Add(this.timeEditTimeQuota);
            this.Controls.Add(this.sessionTypeControl);
            this.Controls.Add(this.checkComboConfigPeriod);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "TimeQuotaForm";
            this.Controls.SetChildIndex(this.checkComboConfigPeriod, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.sessionTypeControl, 0);
            this.Controls.SetChildIndex(this.timeEditTimeQuota, 0);
            this.Controls.SetChildIndex(this.labelTimeQuota, 0);
            this.Controls.SetChildIndex(this.label_hhhh_mm, 0);
            ((System.ComponentModel.ISupportInitialize)(this.checkComboConfigPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditTimeQuota.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
