/*
 * Collects an IPv4 range in two text boxes and reports it as a NetIpRangeItem. Every change in
 * either box re-runs ValidateData through UpdateButtons. As a result, OK is enabled only while
 * both texts are well-formed addresses and the first converts to a number no larger than the
 * second.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NativeLibrary;

namespace ObtaTia.DocumentLibrary.Forms
{
    /// <summary>
    /// Dialog for a range of IPv4 addresses; OK needs two valid addresses, the first not above the
    /// second.
    /// </summary>
    public class IpRangeForm : DialogFormBase
    {
        private LabelControl labelIpFrom;
        private LabelControl labelIpTo;
        private TextEdit textEditIpFrom;
        private TextEdit textEditIpTo;

        public IpRangeForm()
        {
            InitializeComponent();
            UpdateButtons();
        }

        /// <summary>
        /// A new item from the boxes on each read; setting it fills the boxes.
        /// </summary>
        public NetIpRangeItem IpRange
        {
            get { return new NetIpRangeItem(textEditIpFrom.Text.Trim(), textEditIpTo.Text.Trim()); }
            set
            {
                if (value == null)
                    return;
                textEditIpFrom.Text = value.IpFrom;
                textEditIpTo.Text = value.IpTo;
            }
        }

        /// <summary>
        /// Four dot-separated numbers from 0 to 255.
        /// </summary>
        public static bool IsValidIp(string ip)
        {
            if (string.IsNullOrEmpty(ip))
                return false;

            string[] octets = ip.Trim().Split('.');
            if (octets.Length != 4)
                return false;

            foreach (string octet in octets)
            {
                byte value;
                // NumberStyles.None rejects signs and inner spaces, and byte limits each octet to
                // 0–255, so "256" fails. Leading zeros such as "010" still pass.
                if (!byte.TryParse(octet, NumberStyles.None, CultureInfo.InvariantCulture, out value))
                    return false;
            }
            return true;
        }

        private static uint ToNumber(string ip)
        {
            // Callers check the text with IsValidIp first; the cast makes the later comparisons
            // unsigned.
            return (uint)NetIpRangeItem.StringIpToInt(ip.Trim());
        }

        protected override bool ValidateData()
        {
            // && short-circuits, so ToNumber runs only once both addresses are valid. Equal ends,
            // a one-address range, pass.
            return IsValidIp(textEditIpFrom.Text) && IsValidIp(textEditIpTo.Text)
                && ToNumber(textEditIpFrom.Text) <= ToNumber(textEditIpTo.Text);
        }

        private void UpdateButtons()
        {
            simpleButtonOk.Enabled = ValidateData();
        }

        private void textEditIp_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void InitializeComponent()
        {
            this.labelIpFrom = new LabelControl();
            this.labelIpTo = new LabelControl();
            this.textEditIpFrom = new TextEdit();
            this.textEditIpTo = new TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIpFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIpTo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelIpFrom
            // 
            this.labelIpFrom.Location = new Point(12, 18);
            this.labelIpFrom.Name = "labelIpFrom";
            this.labelIpFrom.Size = new Size(80, 13);
            this.labelIpFrom.TabIndex = 0;
            this.labelIpFrom.Text = "From";
            // 
            // textEditIpFrom
            // 
            this.textEditIpFrom.Location = new Point(100, 15);
            this.textEditIpFrom.Name = "textEditIpFrom";
            this.textEditIpFrom.Size = new Size(150, 20);
            this.textEditIpFrom.TabIndex = 1;
            this.textEditIpFrom.TextChanged += new EventHandler(this.textEditIp_TextChanged);
            // 
            // labelIpTo
            // 
            this.labelIpTo.Location = new Point(12, 48);
            this.labelIpTo.Name = "labelIpTo";
            this.labelIpTo.Size = new Size(80, 13);
            this.labelIpTo.TabIndex = 2;
            this.labelIpTo.Text = "To";
            // 
            // textEditIpTo
            // 
            this.textEditIpTo.Location = new Point(100, 45);
            this.textEditIpTo.Name = "textEditIpTo";
            this.textEditIpTo.Size = new Size(150, 20);
            this.textEditIpTo.TabIndex = 3;
            this.textEditIpTo.TextChanged += new EventHandler(this.textEditIp_TextChanged);
            // 
            // IpRangeForm
            // 
            this.ClientSize = new Size(394, 120);
            this.Controls.Add(this.labelIpFrom);
            this.Controls.Add(this.textEditIpFrom);
            this.Controls.Add(this.labelIpTo);
            this.Controls.Add(this.textEditIpTo);
            this.Name = "IpRangeForm";
            this.Text = "IP range";
            ((System.ComponentModel.ISupportInitialize)(this.textEditIpFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIpTo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
