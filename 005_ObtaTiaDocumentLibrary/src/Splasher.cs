using System;
using System.Windows.Forms;

namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// Shows a splash form while the application starts. The form lives on the thread that shows
    /// it: Mono's WinForms shares one X connection between threads, and a second message loop
    /// (a splash thread) takes the events that the main thread waits for, which stalls it. The
    /// form repaints when the status changes. The status text goes to the form when it implements
    /// ISplashForm. Close may be called any number of times, also when no splash is shown.
    /// </summary>
    public static class Splasher
    {
        private static Form s_SplashForm;
        private static string s_Status = string.Empty;

        /// <summary>
        /// Shows a new form of splashFormType; does nothing while a splash is shown.
        /// </summary>
        public static void Show(Type splashFormType)
        {
            if (s_SplashForm != null)
                return;

            Form splashForm = (Form)Activator.CreateInstance(splashFormType);
            s_SplashForm = splashForm;
            ISplashForm splash = splashForm as ISplashForm;
            if (splash != null && !string.IsNullOrEmpty(s_Status))
                splash.SetStatusInfo(s_Status);
            splashForm.Show();
            splashForm.Refresh();
        }

        /// <summary>
        /// The last status text; setting it shows it on the splash form.
        /// </summary>
        public static string Status
        {
            get { return s_Status; }
            set
            {
                s_Status = value;
                Form splashForm = s_SplashForm;
                ISplashForm splash = splashForm as ISplashForm;
                if (splash == null || splashForm.IsDisposed)
                    return;
                if (splashForm.InvokeRequired)
                    splashForm.BeginInvoke(new MethodInvoker(delegate { splash.SetStatusInfo(value); }));
                else
                    splash.SetStatusInfo(value);
            }
        }

        /// <summary>
        /// Closes the splash form.
        /// </summary>
        public static void Close()
        {
            Form splashForm = s_SplashForm;
            s_SplashForm = null;
            if (splashForm == null || splashForm.IsDisposed)
                return;
            if (splashForm.InvokeRequired)
                splashForm.BeginInvoke(new MethodInvoker(splashForm.Close));
            else
                splashForm.Close();
        }
    }
}
