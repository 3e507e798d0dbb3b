// Stands in for the Windows native module (Module1 of the C++/CLI NativeLibrary): the Active
// Directory object picker dialog (DsObjectPicker). This dialog lists the objects of this computer:
// its users (/etc/passwd), its groups (/etc/group) or the computer itself, and returns the ones
// picked. A server that is not this computer has nothing to list here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NativeLibrary
{
    public static unsafe partial class Module1
    {
        /// <summary>Kinds of object the picker lists</summary>
        public const int PickUsers = 0, PickGroups = 1, PickComputers = 2;

        /// <summary>
        /// Shows the picker over the given window and returns the names picked (none when
        /// cancelled).
        /// </summary>
        public static List<string> PickObjects(void* hWndParent, string serverName, int kind, bool multiSelect)
        {
            var names = new List<string>();
            if (IsLocalSystem(serverName))
            {
                if (kind == PickUsers)
                    names = GetLocalUsers();
                else if (kind == PickGroups)
                    names = GetLocalGroups();
                else
                    names.Add(Environment.MachineName);
            }

            var picked = new List<string>();
            using (var form = new Form())
            {
                form.Text = kind == PickUsers ? "Select User" : kind == PickGroups ? "Select Group" : "Select Computers";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ClientSize = new Size(320, 300);
                var list = new ListBox { Location = new Point(10, 10), Size = new Size(300, 240) };
                list.SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
                list.Items.AddRange(names.ToArray());
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(154, 264) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(235, 264) };
                list.DoubleClick += (sender, e) => { form.DialogResult = DialogResult.OK; };
                form.Controls.AddRange(new Control[] { list, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(Control.FromHandle(new IntPtr(hWndParent))) == DialogResult.OK)
                {
                    foreach (object item in list.SelectedItems)
                        picked.Add((string)item);
                }
            }
            return picked;
        }
    }
}
