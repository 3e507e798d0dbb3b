/*
 * Gives background work a window that shows its progress. The title setter, error reporter and
 * notification method each pass their call to the form's UI thread with Invoke, which blocks the
 * calling thread until the handler returns. The error and notification handlers are empty virtuals
 * for subclasses to override.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;

using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;


namespace ObtaTia.DocumentLibrary.DocumentForms
{
    public partial class ProgressForm : DocumentForm, IProgressForm
    {
        new public delegate void InsertErrorRoutine(string item, string step, string message);
        new public delegate void SetTitleRoutine(string title);

        public ProgressForm()
        {
            this.InitializeComponent();
        }

        private void ProgressForm_Resize(object sender, EventArgs e)
        {
            // The designer gives the panel a fixed 309x76 size, so this resizes it to fill the
            // split container's first panel whenever that panel resizes.
            this.panelControlProgress.Width = this.splitContainerControlDoc.Panel1.Width;
            this.panelControlProgress.Height = this.splitContainerControlDoc.Panel1.Height;
        }
        private void SetTitle(String title)
        {
            this.Text = title;
            // DoEvents repaints the new title while the calling thread is still waiting on Invoke.
            Application.DoEvents();
        }
        public void SetProgressTitle(String title)
        {
            this.Invoke(new SetTitleRoutine(SetTitle), new object[] { title });
        }
        public virtual void InsertError(string item, string step, string message)
        {
        }
        public virtual void InsertProgressError(string item, string step, string message)
        {
            this.Invoke(new InsertErrorRoutine(this.InsertError), new object[] { item, step, message });
        }
        public virtual void ExecutionNotification(ConnectionItem connectionItem, PooledWorkerThread.NotifyLevel notifyLevel)
        {
        }
        void IProgressForm.ProgressNotification(ConnectionItem connectionItem, PooledWorkerThread.NotifyLevel notifyLevel)
        {
            this.Invoke(new PooledConnectionThread.Notification(this.ExecutionNotification), new object[] { connectionItem, notifyLevel });
        }
    }
}
