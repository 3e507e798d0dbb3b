using System;
using System.Threading;
using System.Windows.Forms;

namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// Shows a splash form on a thread of its own while the application starts, so it keeps
    /// painting while the main thread works. The status text goes to the form when it implements
    /// ISplashForm. Close may be called any number of times, also when no splash is shown.
    /// </summary>
    public static class Splasher
    {
        private static readonly object s_Lock = new object();
        private static Form s_SplashForm;
        private static Thread s_SplashThread;
        private static string s_Status = string.Empty;

        /// <summary>
        /// Shows a new form of splashFormType; does nothing while a splash is shown.
        /// </summary>
        public static void Show(Type splashFormType)
        {
            lock (s_Lock)
            {
                if (s_SplashThread != null)
                    return;

                // Not disposed: the form raises HandleDestroyed, which sets it, after Show returns.
                ManualResetEvent shown = new ManualResetEvent(false);
                {
                    s_SplashThread = new Thread(delegate()
                    {
                        Form splashForm = (Form)Activator.CreateInstance(splashFormType);
                        splashForm.Shown += delegate { shown.Set(); };
                        splashForm.HandleDestroyed += delegate { shown.Set(); };
                        s_SplashForm = splashForm;
                        ISplashForm splash = splashForm as ISplashForm;
                        if (splash != null && !string.IsNullOrEmpty(s_Status))
                            splash.SetStatusInfo(s_Status);
                        Application.Run(splashForm);
                    });
                    s_SplashThread.IsBackground = true;
                    s_SplashThread.SetApartmentState(ApartmentState.STA);
                    s_SplashThread.Start();
                    // Status and Close may be called right after Show, so the form must exist.
                    shown.WaitOne(10000);
                }
            }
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
                if (splash == null)
                    return;
                try
                {
                    if (splashForm.IsHandleCreated && !splashForm.IsDisposed)
                        splashForm.Invoke(new MethodInvoker(delegate { splash.SetStatusInfo(value); }));
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// Closes the splash form and waits for its thread to end.
        /// </summary>
        public static void Close()
        {
            Thread splashThread;
            Form splashForm;
            lock (s_Lock)
            {
                splashThread = s_SplashThread;
                splashForm = s_SplashForm;
                s_SplashThread = null;
                s_SplashForm = null;
            }

            if (splashForm != null)
            {
                try
                {
                    if (splashForm.IsHandleCreated && !splashForm.IsDisposed)
                        splashForm.Invoke(new MethodInvoker(splashForm.Close));
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }

            if (splashThread != null && splashThread != Thread.CurrentThread)
                splashThread.Join(5000);
        }
    }
}
