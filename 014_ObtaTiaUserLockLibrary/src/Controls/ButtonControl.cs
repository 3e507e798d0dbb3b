using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObtaTia.UserLockLibrary.Controls
{
    /// <summary>
    /// One large button placed in an action panel group (e.g. "Protect a new account"). The
    /// click is raised as ButtonClick so the owner does not reach into the inner button.
    /// </summary>
    public class ButtonControl : XtraUserControl
    {
        private readonly SimpleButton _Button;

        public event EventHandler ButtonClick;

        public ButtonControl(bool enabled, string text)
        {
            _Button = new SimpleButton();
            _Button.Text = text;
            _Button.Enabled = enabled;
            _Button.Dock = DockStyle.Fill;
            _Button.Font = new Font(Font.FontFamily, 9.75f, FontStyle.Bold);
            _Button.Click += Button_Click;

            Padding = new Padding(6);
            Size = new Size(180, 48);
            Controls.Add(_Button);
        }

        private void Button_Click(object sender, EventArgs e)
        {
            if (ButtonClick != null)
                ButtonClick(this, e);
        }
    }
}
