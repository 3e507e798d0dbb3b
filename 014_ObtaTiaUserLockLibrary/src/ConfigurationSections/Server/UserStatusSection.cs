/*
 * Shows a server's user status settings in a two-column table of number boxes, check boxes and
 * text boxes, and copies them back to the server properties. LoadProperties fills each editor from
 * a ServerProperties object, and ApplyProperties writes every editor back into the object it is
 * given. AddRow builds the table and also hooks each editor's change event, so any edit sets
 * IsModified. When the connection lacks the server properties right, LoadProperties disables the
 * controls after filling them.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary.ConfigurationControls;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
    /// <summary>
    /// "User status" page of the server properties: when a user counts as inactive or as a ghost,
    /// how many denied logons make a user at risk, the initial access point limit, which changes
    /// update the status, and who is told of status changes by popup and e-mail.
    /// </summary>
    public class UserStatusSection : PropertySection
    {
        /// <summary>
        /// The properties object last passed to LoadProperties or ApplyProperties; LoadProperties
        /// also reaches the server connection through it for the rights check.
        /// </summary>
        private ServerProperties _ServerProperties;

        private TableLayoutPanel tableLayoutPanel;
        private NumericUpDown numericInactivePeriod;
        private NumericUpDown numericInactivityThreshold;
        private NumericUpDown numericDeniedLogonsByUl;
        private NumericUpDown numericDeniedLogonsByUlPeriod;
        private NumericUpDown numericDeniedLogonsByWnd;
        private NumericUpDown numericDeniedLogonsByWndPeriod;
        private NumericUpDown numericConcurrentInitialAccessPoints;
        private CheckEdit checkEditChangeStatusImpersonation;
        private CheckEdit checkEditChangeStatusPublicPrivateIAP;
        private TextEdit textEditPopupRecipient;
        private TextEdit textEditEmailRecipient;

        public UserStatusSection()
        {
            InitializeComponent();
        }

        #region PropertySection Members

        public override void LoadProperties(object propertyObject)
        {
            // The cast throws InvalidCastException when any other type is passed in.
            _ServerProperties = (ServerProperties)propertyObject;

            // Setting Value outside the box's Minimum to Maximum range throws
            // ArgumentOutOfRangeException, so a stored value above int.MaxValue fails here.
            numericInactivePeriod.Value = _ServerProperties.InactivePeriod;
            numericInactivityThreshold.Value = _ServerProperties.InactivityThreshold;
            numericDeniedLogonsByUl.Value = _ServerProperties.DeniedLogonsByUl;
            numericDeniedLogonsByUlPeriod.Value = _ServerProperties.DeniedLogonsByUlPeriod;
            numericDeniedLogonsByWnd.Value = _ServerProperties.DeniedLogonsByWnd;
            numericDeniedLogonsByWndPeriod.Value = _ServerProperties.DeniedLogonsByWndPeriod;
            // -1 stands for no limit; anything lower is shown as -1.
            numericConcurrentInitialAccessPoints.Value = Math.Max(-1, _ServerProperties.ConcurrentInitialAccessPointsLimit);
            checkEditChangeStatusImpersonation.Checked = _ServerProperties.ChangeStatusImpersonation;
            checkEditChangeStatusPublicPrivateIAP.Checked = _ServerProperties.ChangeStatusPublicPrivateIAP;
            textEditPopupRecipient.Text = _ServerProperties.PopupRecipient;
            textEditEmailRecipient.Text = _ServerProperties.EmailRecipient;

            // Read-only access to the server properties shows the page without letting it change.
            if (!_ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerProperties))
                DisabledControls();
        }

        public override void ApplyProperties(object propertyObject)
        {
            _ServerProperties = (ServerProperties)propertyObject;

            // NumericUpDown values are decimals with no decimal places by default, and the minimum
            // of 0 keeps the uint casts from going negative.
            _ServerProperties.InactivePeriod = (uint)numericInactivePeriod.Value;
            _ServerProperties.InactivityThreshold = (uint)numericInactivityThreshold.Value;
            _ServerProperties.DeniedLogonsByUl = (uint)numericDeniedLogonsByUl.Value;
            _ServerProperties.DeniedLogonsByUlPeriod = (uint)numericDeniedLogonsByUlPeriod.Value;
            _ServerProperties.DeniedLogonsByWnd = (uint)numericDeniedLogonsByWnd.Value;
            _ServerProperties.DeniedLogonsByWndPeriod = (uint)numericDeniedLogonsByWndPeriod.Value;
            // The only signed setting, because -1 stands for no limit.
            _ServerProperties.ConcurrentInitialAccessPointsLimit = (int)numericConcurrentInitialAccessPoints.Value;
            _ServerProperties.ChangeStatusImpersonation = checkEditChangeStatusImpersonation.Checked;
            _ServerProperties.ChangeStatusPublicPrivateIAP = checkEditChangeStatusPublicPrivateIAP.Checked;
            _ServerProperties.PopupRecipient = textEditPopupRecipient.Text;
            _ServerProperties.EmailRecipient = textEditEmailRecipient.Text;
        }

        #endregion

        /// <summary>
        /// A maximum of int.MaxValue keeps every value that can be entered within both int and
        /// uint, so the casts in ApplyProperties never overflow.
        /// </summary>
        private static NumericUpDown NewNumeric(int minimum)
        {
            return new NumericUpDown { Minimum = minimum, Maximum = int.MaxValue, Width = 90, Anchor = AnchorStyles.Left };
        }

        private void AddRow(string label, Control control)
        {
            // RowCount++ returns the old count as the new row's index and then grows the table;
            // the first call gives row 0 and leaves RowCount at 1.
            int row = tableLayoutPanel.RowCount++;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            if (label != null)
                tableLayoutPanel.Controls.Add(new LabelControl { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            // A row with no label puts its control in column 0 and spans it across both columns.
            tableLayoutPanel.Controls.Add(control, label != null ? 1 : 0, row);
            if (label == null)
                tableLayoutPanel.SetColumnSpan(control, 2);
            // A change marks the page modified: the property sheet applies the modified pages.
            if (control is CheckEdit)
                ((CheckEdit)control).CheckedChanged += delegate { IsModified = true; };
            else
                control.TextChanged += delegate { IsModified = true; };
        }

        /// <summary>
        /// Rows appear in the order of the AddRow calls below.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            numericInactivePeriod = NewNumeric(0);
            numericInactivityThreshold = NewNumeric(0);
            numericDeniedLogonsByUl = NewNumeric(0);
            numericDeniedLogonsByUlPeriod = NewNumeric(0);
            numericDeniedLogonsByWnd = NewNumeric(0);
            numericDeniedLogonsByWndPeriod = NewNumeric(0);
            numericConcurrentInitialAccessPoints = NewNumeric(-1);
            checkEditChangeStatusImpersonation = new CheckEdit { Text = "Change the status of sessions opened by impersonation", AutoSize = true };
            checkEditChangeStatusPublicPrivateIAP = new CheckEdit { Text = "Change the status when an initial access point goes from public to private", AutoSize = true };
            textEditPopupRecipient = new TextEdit { Width = 260 };
            textEditEmailRecipient = new TextEdit { Width = 260 };

            SuspendLayout();
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.AutoSize = true;
            tableLayoutPanel.Dock = DockStyle.Top;
            tableLayoutPanel.Padding = new Padding(6);
            tableLayoutPanel.Name = "tableLayoutPanel";

            AddRow("Inactive after (days without logon)", numericInactivePeriod);
            AddRow("Ghost user after (days without activity)", numericInactivityThreshold);
            AddRow("Logons denied by UserLock before risk", numericDeniedLogonsByUl);
            AddRow("... within (days)", numericDeniedLogonsByUlPeriod);
            AddRow("Logons denied by Windows before risk", numericDeniedLogonsByWnd);
            AddRow("... within (days)", numericDeniedLogonsByWndPeriod);
            AddRow("Initial access points per user (-1: unlimited)", numericConcurrentInitialAccessPoints);
            AddRow(null, checkEditChangeStatusImpersonation);
            AddRow(null, checkEditChangeStatusPublicPrivateIAP);
            AddRow("Popup recipients", textEditPopupRecipient);
            AddRow("E-mail recipients", textEditEmailRecipient);

            Controls.Add(tableLayoutPanel);
            Name = "UserStatusSection";
            Height = 330;
            ResumeLayout(false);
        }
    }
}
