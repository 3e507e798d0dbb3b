// Stands in for the Windows native module (Module1 of the C++/CLI NativeLibrary): its system calls
// for mapped network drives (WNetGetConnection), window placement (GetWindowPlacement) and the
// OLE DB "Data Link Properties" dialog. Network drives are the network file systems mounted on
// this computer (/proc/mounts); the data link dialog asks for the connection string.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace NativeLibrary
{
    public static unsafe partial class Module1
    {
        /// <summary>
        /// The network file systems mounted here: mount point to share (\\server\share for SMB,
        /// server:/path for NFS).
        /// </summary>
        public static SortedList<string, string> GetNetworkDrives()
        {
            var drives = new SortedList<string, string>();
            foreach (string line in File.ReadAllLines("/proc/mounts"))
            {
                string[] fields = line.Split(' ');
                if (fields.Length < 3)
                    continue;
                string source = fields[0].Replace("\\040", " ");
                string mountPoint = fields[1].Replace("\\040", " ");
                switch (fields[2])
                {
                    case "cifs":
                    case "smb3":
                    case "smbfs":
                        drives[mountPoint] = source.Replace('/', '\\');
                        break;
                    case "nfs":
                    case "nfs4":
                        drives[mountPoint] = source;
                        break;
                }
            }
            return drives;
        }

        /// <summary>
        /// Bounds of a window in its normal (restored) state; empty when the handle is no window
        /// of this process.
        /// </summary>
        public static Rectangle GetNormalWindowPlacement(void* hWnd)
        {
            Form form = Control.FromHandle(new IntPtr(hWnd)) as Form;
            if (form == null)
                return Rectangle.Empty;
            return form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
        }

        /// <summary>
        /// Asks for an OLE DB connection string; null when the dialog is cancelled or left empty.
        /// </summary>
        public static string PromptDataSource(void* hWndParent)
        {
            using (var form = new Form())
            {
                form.Text = "Data Link Properties";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ClientSize = new Size(420, 110);
                var label = new Label { Text = "Connection string:", Location = new Point(10, 12), AutoSize = true };
                var text = new TextBox { Location = new Point(10, 34), Width = 400 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(254, 74) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, 74) };
                form.Controls.AddRange(new Control[] { label, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(Control.FromHandle(new IntPtr(hWndParent))) != DialogResult.OK || text.Text.Length == 0)
                    return null;
                return text.Text;
            }
        }
    }
}
