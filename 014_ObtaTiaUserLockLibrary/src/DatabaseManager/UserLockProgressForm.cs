using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DatabaseManager
{
    /// <summary>
    /// Runs a UserLockProgressConfig operation (install, reboot, logoff, popup...) on a worker
    /// thread and lists each target with its outcome as the engine reports it.
    /// </summary>
    public class UserLockProgressForm : ProgressForm
    {
        // Codes of the notifications; both engines number them the same way (Aborted only comes
        // from the asynchronous engine).
        protected const int MessageCompleted = 0;
        protected const int MessageTableCompleted = 1;
        protected const int MessageTableStarted = 2;
        protected const int MessageAborted = 3;

        private ListView listViewProgress;
        private readonly Dictionary<object, ListViewItem> _Items = new Dictionary<object, ListViewItem>();

        public UserLockProgressForm()
        {
            listViewProgress = new ListView();
            listViewProgress.Dock = DockStyle.Fill;
            listViewProgress.View = View.Details;
            listViewProgress.FullRowSelect = true;
            listViewProgress.Columns.Add("Name", 200);
            listViewProgress.Columns.Add("Status", 100);
            listViewProgress.Columns.Add(Resources.Error, 300);
            panelControlProgress.Controls.Add(listViewProgress);
        }

        public override void ShowDocument(XmlDocument documentConfig)
        {
            // Without a configuration there is nothing to run.
            if (m_DocConfig == null)
                return;

            _Items.Clear();
            listViewProgress.Items.Clear();
            Text = m_DocConfig.DisplayName;
            // Shown (as a tab of the main window) before the worker starts: its notifications are
            // invoked on this form's window.
            if (MdiParent == null && ObtaTia.DocumentLibrary.Global.MainForm != null && ObtaTia.DocumentLibrary.Global.MainForm.IsMdiContainer && !ObtaTia.DocumentLibrary.Global.MainForm.IsDisposed)
                MdiParent = ObtaTia.DocumentLibrary.Global.MainForm;
            if (!Visible)
                Show();
            Start();
        }

        protected override void Execute()
        {
            var engine = (UserLockProgressEngine)m_DocConfig.GetDocument();
            engine.StartOperation(this);
        }

        protected override void ProcessNotification(int message, object sender, object data)
        {
            ObjectNotification objectNotification = data as ObjectNotification;
            switch (message)
            {
                case MessageTableStarted:
                    GetItem(objectNotification);
                    break;
                case MessageTableCompleted:
                    ListViewItem item = GetItem(objectNotification);
                    item.SubItems[1].Text = objectNotification.Suceeded ? Resources.Success : Resources.Failed;
                    item.SubItems[2].Text = objectNotification.Suceeded ? string.Empty : objectNotification.Error;
                    break;
                case MessageAborted:
                    ListViewItem abortedItem = GetItem(objectNotification);
                    abortedItem.SubItems[1].Text = Resources.Canceled;
                    break;
                case MessageCompleted:
                    Text = string.Format("{0} - {1}", m_DocConfig.DisplayName, "Completed");
                    break;
            }
        }

        /// <summary>
        /// One row per target object, created on its first notification.
        /// </summary>
        private ListViewItem GetItem(ObjectNotification objectNotification)
        {
            ListViewItem item;
            if (!_Items.TryGetValue(objectNotification.ObjectInstance, out item))
            {
                item = new ListViewItem(new[] { GetObjectName(objectNotification.ObjectInstance), string.Empty, string.Empty });
                _Items.Add(objectNotification.ObjectInstance, item);
                listViewProgress.Items.Add(item);
            }
            return item;
        }

        private static string GetObjectName(object objectInstance)
        {
            if (objectInstance is Session)
                return ((Session)objectInstance).DisplayName;
            if (objectInstance is MachineState)
                return ((MachineState)objectInstance).MachineName;
            return Convert.ToString(objectInstance);
        }
    }
}
