using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;

namespace ObtaTia.DocumentLibrary.Forms
{
    /// <summary>
    /// Base of the dialogs: OK and Cancel buttons at the bottom right, OK closing only when
    /// ValidateData accepts and Cancel only when ValidateCancel does. The dialog restores its last
    /// settings from the user configuration when it loads (LoadConfig) and stores them there when
    /// OK closes it (SaveConfig), each dialog in the node named after it.
    /// </summary>
    public class DialogFormBase : ApplicationFormBase
    {
        protected SimpleButton simpleButtonOk;
        protected SimpleButton simpleButtonCancel;

        public DialogFormBase()
        {
            InitializeComponent();
        }

        #region Validation

        /// <summary>
        /// False keeps the dialog open when OK is pressed.
        /// </summary>
        protected virtual bool ValidateData()
        {
            return true;
        }

        /// <summary>
        /// False keeps the dialog open when Cancel is pressed.
        /// </summary>
        protected virtual bool ValidateCancel()
        {
            return true;
        }

        /// <summary>
        /// Closes the dialog with OK when the data is valid, storing its settings first.
        /// </summary>
        protected void Ok()
        {
            if (!ValidateData())
                return;

            if (Global.UserConfigNode != null)
                SaveConfig(Global.UserConfigNode);

            DialogResult = DialogResult.OK;
            if (!Modal)
                Close();
        }

        protected void Cancel()
        {
            if (!ValidateCancel())
                return;

            DialogResult = DialogResult.Cancel;
            if (!Modal)
                Close();
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            Ok();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Restores the dialog's last settings.
        /// </summary>
        public virtual void LoadConfig(XmlNode nodeConfiguration)
        {
        }

        /// <summary>
        /// Stores the dialog's settings.
        /// </summary>
        public virtual void SaveConfig(XmlNode nodeConfiguration)
        {
        }

        /// <summary>
        /// The node named after the dialog, null when absent.
        /// </summary>
        public XmlNode GetMyNode(XmlNode parentNode)
        {
            return parentNode == null ? null : parentNode.SelectSingleNode(Name);
        }

        /// <summary>
        /// The node named after the dialog, created when absent.
        /// </summary>
        public XmlNode GetCreateMyNode(XmlNode parentNode)
        {
            return XmlDataHelper.GetCreateNode(parentNode, Name);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Mono keeps the buttons where they are when a dialog sets its size with its layout
            // suspended: they are put at the bottom right of the size the dialog has.
            if (simpleButtonCancel.Parent == this)
                simpleButtonCancel.Location = new Point(ClientSize.Width - 12 - simpleButtonCancel.Width, ClientSize.Height - 12 - simpleButtonCancel.Height);
            if (simpleButtonOk.Parent == this)
                simpleButtonOk.Location = new Point(simpleButtonCancel.Left - 6 - simpleButtonOk.Width, ClientSize.Height - 12 - simpleButtonOk.Height);
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && Global.UserConfigNode != null)
                LoadConfig(Global.UserConfigNode);
            base.OnLoad(e);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.simpleButtonOk = new SimpleButton();
            this.simpleButtonCancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonOk.Location = new Point(226, 128);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new Size(75, 23);
            this.simpleButtonOk.TabIndex = 100;
            this.simpleButtonOk.Text = Properties.Resources.OK;
            this.simpleButtonOk.Click += new EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonCancel.Location = new Point(307, 128);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new Size(75, 23);
            this.simpleButtonCancel.TabIndex = 101;
            this.simpleButtonCancel.Text = Properties.Resources.Cancel;
            this.simpleButtonCancel.Click += new EventHandler(this.simpleButtonCancel_Click);
            // 
            // DialogFormBase
            // 
            this.AcceptButton = this.simpleButtonOk;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new Size(394, 163);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.simpleButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogFormBase";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
