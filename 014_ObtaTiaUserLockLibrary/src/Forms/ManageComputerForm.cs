using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NativeLibrary;

namespace ObtaTia.UserLockLibrary.Forms
{
    /// <summary>
    /// Asks for the computer of a UserLock server to add to the console. The name is typed or
    /// picked from the directory with the button of the edit box; OK stays disabled while the
    /// name is empty. The chosen name is read from SelectedComputer after OK.
    /// </summary>
    public class ManageComputerForm : XtraForm
    {
        private LabelControl labelControlComputer;
        private ButtonEdit buttonEditComputer;
        private SimpleButton simpleButtonOk;
        private SimpleButton simpleButtonCancel;

        public ManageComputerForm()
        {
            labelControlComputer = new LabelControl();
            buttonEditComputer = new ButtonEdit();
            simpleButtonOk = new SimpleButton();
            simpleButtonCancel = new SimpleButton();

            Text = Properties.Resources.AddServer;
            labelControlComputer.Text = Properties.Resources.SpecifyServer;
            labelControlComputer.SetBounds(12, 14, 340, 16);

            buttonEditComputer.SetBounds(12, 36, 340, 22);
            buttonEditComputer.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            buttonEditComputer.ButtonClick += buttonEditComputer_ButtonClick;
            buttonEditComputer.TextChanged += buttonEditComputer_TextChanged;

            simpleButtonOk.Text = Properties.Resources.OK;
            simpleButtonOk.DialogResult = DialogResult.OK;
            simpleButtonOk.SetBounds(190, 72, 78, 24);
            simpleButtonOk.Enabled = false;

            simpleButtonCancel.Text = Properties.Resources.Cancel;
            simpleButtonCancel.DialogResult = DialogResult.Cancel;
            simpleButtonCancel.SetBounds(274, 72, 78, 24);

            Controls.AddRange(new Control[] { labelControlComputer, buttonEditComputer, simpleButtonOk, simpleButtonCancel });
            AcceptButton = simpleButtonOk;
            CancelButton = simpleButtonCancel;
            ClientSize = new System.Drawing.Size(364, 108);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The computer typed or picked, without surrounding blanks and without the "\\" prefix of
        /// a UNC name.
        /// </summary>
        public string SelectedComputer
        {
            get { return buttonEditComputer.Text.Trim().TrimStart('\\'); }
            set { buttonEditComputer.Text = value; }
        }

        private void buttonEditComputer_TextChanged(object sender, EventArgs e)
        {
            simpleButtonOk.Enabled = !string.IsNullOrEmpty(SelectedComputer);
        }

        private void buttonEditComputer_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // The picker may return several computers; the first one is taken.
                List<string> computers = new List<string>();
                AdObjectPicker.SelectComputers(Handle, null, computers);
                if (computers.Count > 0)
                    SelectedComputer = computers[0];
            }
            catch (Exception ex)
            {
                DocumentLibrary.Global.DisplayException(ex);
            }
        }
    }
}
