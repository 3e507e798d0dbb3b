/*
 * Shows a WPF survey panel inside a Windows Forms window, pinned to its bottom-right corner, when
 * a web service returns a survey for the current event and the registry opt-outs allow it.
 * LaunchSurvey fetches the survey on a background worker, then builds the view, its view models
 * and the ElementHost back on the calling thread's dispatcher. LaunchConditions.eventKey works as
 * a launch lock: it is set before the fetch and cleared when no survey is shown, on error, or when
 * CloseSurvey tears the panel down. A 30-second DispatcherTimer minimizes the panel when the
 * pointer is away; user input and view model changes restart it, and open dialogs stop it. Options
 * menu commands write opt-out dates or versions to the registry, and CanThisSurveyBeLaunched reads
 * them on the next launch.
 */
using System;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using System.ComponentModel;
using PLUGIN_SURVEY_WPF.ViewModel;
using PLUGIN_SURVEY_WPF.Model.Services;
using PLUGIN_SURVEY_WPF.View;
using PLUGIN_SURVEY_WPF.WebService;
using PLUGIN_SURVEY_WPF.Model.Classes;
using System.Windows;
using PLUGIN_SURVEY_WPF.Helpers;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using PLUGIN_SURVEY_WPF.DialogManagement;
using PLUGIN_SURVEY_WPF.DialogManagement.Interface;
using System.Globalization;
using System.Text;
using System.Security.Cryptography;

namespace PLUGIN_SURVEY_WPF
{
    public class PluginSurvey
    {
        #region PROPERTIES MEMBERS
        /// <summary>
        /// Customer key passed to the constructor. The anonymous toggle changes only the view
        /// model's copy, so this value is what lets it switch back.
        /// </summary>
        public string CustomerKey;
        #endregion

        #region CONSTANTS DEFINITION
        /// <summary>
        /// Sent instead of CustomerKey while the user has chosen anonymous responses.
        /// </summary>
        public const string ANOMYMOUS_LICENCE = "ANONYMOUS";
        /// <summary>
        /// Number of days a "don't answer this survey" choice suppresses that survey; the stored
        /// date is today plus this many days.
        /// </summary>
        public const int DAYS_BEFORE_RELAUNCH_SURVEY = 15;
        /// <summary>
        /// Per-survey registry subkey, where {0} is the software name and {1} the survey ID. It
        /// holds the relaunch date under the RelaunchDate value.
        /// </summary>
        public const string REGISTRY_KEY_DATE_PATH = @"Software\ObtaTia\{0}\Survey-{1}-Date";
        /// <summary>
        /// Per-software registry subkey. Under DontRelaunchVersion it holds the version up to which
        /// surveys stay suppressed.
        /// </summary>
        public const string REGISTRY_KEY_VERSION_PATH = @"Software\ObtaTia\{0}\SurveyVersion";
        public const string REGISTRY_KEY_DONT_RESPOND_THIS = "RelaunchDate";
        public const string REGISTRY_KEY_DONT_RESPOND_ANYMORE = "DontRelaunchVersion";
        /// <summary>
        /// Idle interval of the timer; when a tick fires after this many seconds without a restart,
        /// the panel may be minimized.
        /// </summary>
        public const int SECONDS_WITH_NO_USER_INTERACTION = 30;
        #endregion

        #region PRIVATES MEMBERS
        /// <summary>
        /// WPF survey view, set on the dispatcher thread when a survey is shown. CloseSurvey does
        /// not clear it, so handlers test it for null instead of relying on it being reset.
        /// </summary>
        private MainView Plugin;
        /// <summary>
        /// Non-null only while the panel is attached to the parent form. LaunchSurvey refuses to
        /// start while it is set, and DisposeElementHost clears it.
        /// </summary>
        private ElementHost Host;
        private Form Parent;
        /// <summary>
        /// Shared between the worker thread, which reads it for the fetch and the registry check,
        /// and the UI thread. Its eventKey is non-null while a launch is in progress or a survey is
        /// on screen.
        /// </summary>
        private Conditions LaunchConditions;
        /// <summary>
        /// Created for each displayed survey and set to null when the survey closes.
        /// </summary>
        private DispatcherTimer idleTimer;
        #endregion

        #region CONSTRUCTOR
        public PluginSurvey(Form parent, string customerKey, string language, string software, string version, enutargetSurvey target)
        {
            // Any failure here is swallowed, which can leave LaunchConditions null; the catch in
            // LaunchSurvey checks for that.
            try
            {
                // INIT GLOBAL FIELDS
                Parent = parent;
                CustomerKey = customerKey;

                // INIT STRUCTURE
                LaunchConditions = new Conditions()
                {
                    language = language,
                    software = software,
                    version = version,
                    customerHash = HashCustomer(Environment.UserName, Environment.UserDomainName),
                    target = target
                };
            }
            catch { }
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Starts an asynchronous launch for the event and returns at once; it does nothing while a
        /// host exists or another launch holds the lock. Call it on the UI thread, because the view
        /// is later built on the dispatcher captured here.
        /// </summary>
        public void LaunchSurvey(string eventKey)
        {
            try
            {
                // SURVEY IS ALREADY LAUNCHED
                if (Host != null) return;

                // SURVEY IS ALREADY LAUNCHED
                if(LaunchConditions.eventKey != null) return;

                // LOCK CURRENT EVENT
                LaunchConditions.eventKey = eventKey;

                // INIT THREAD DISPATCHER
                Dispatcher disp = Dispatcher.CurrentDispatcher;

                // INIT WORKER THREAD TO GET SURVEY INFO
                BackgroundWorker getSurveyWorker = new BackgroundWorker();

                // This handler runs on a thread-pool thread, so it only calls the service and
                // checks the registry; every control is created inside the BeginInvoke action on
                // the captured dispatcher. Both the "no survey" branch and the "not allowed"
                // branch release the event lock so a later event can try again.
                getSurveyWorker.DoWork += new DoWorkEventHandler((s, e) =>
                    {
                        // INIT SURVEY SERVICE
                        ServiceSurvey servSurvey = new ServiceSurvey();

                        // GET SURVEY INFO
                        Survey result = servSurvey.Launch(LaunchConditions);

                        // SI UN SONDAGE DOIT S'AFFICHER ...
                        if (result != null)
                        {
                            // CAN THIS SURVEY BE LAUNCHED ?
                            if (CanThisSurveyBeLaunched(result.ID))
                            {
                                // REPLACE BY PUT ACTION INTO THE THREAD QUEUE DISPATCHER
                                disp.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                                {
                                    // INIT TIMER UNTIL CLOSE TIME OUT
                                    idleTimer = new DispatcherTimer();
                                    // The timer starts as soon as the panel is built, so an
                                    // untouched panel gets its first idle check after 30 seconds.
                                    idleTimer.Interval = TimeSpan.FromSeconds(SECONDS_WITH_NO_USER_INTERACTION);
                                    idleTimer.Tick += new EventHandler(idleTimer_Tick);
                                    idleTimer.Start();

                                    // INIT VIEWMODEL
                                    MainViewModel viewmodel = new MainViewModel(result, LaunchConditions.customerHash, CustomerKey, LaunchConditions.language, LaunchConditions.software, LaunchConditions.version);
                                    // The close, "don't want to respond" and options commands
                                    // route back to this class, which owns the host and timer
                                    // those actions need.
                                    viewmodel.ButtonCloseCommand = new RelayCommand(CloseSurvey);
                                    viewmodel.ButtonDWTRCommand = new RelayCommand(OnButtonDWTRClick);
                                    // Every property change of the view model goes through
                                    // OnContentChange, which syncs the next button and restarts
                                    // the idle timer.
                                    viewmodel.PropertyChanged += new PropertyChangedEventHandler(OnContentChange);

                                    // INIT OPTIONS MENU
                                    OptionsMenuViewModel optionsViewModel = (OptionsMenuViewModel)viewmodel.OptionsMenu.DataContext;
                                    // This service call sits inside the dispatcher action, so it
                                    // runs on the UI thread and not on the worker.
                                    optionsViewModel.SendAnonymousFeedback = servSurvey.AskAnonymousResponses(LaunchConditions.software, LaunchConditions.customerHash);
                                    optionsViewModel.ButtonOptionsCommand = new RelayCommand(OnButtonOptionsClick);
                                    // Menu items 1 to 5 map in order to: skip this survey, skip
                                    // surveys for this version, toggle anonymous responses,
                                    // minimize, and close.
                                    optionsViewModel.Menu1Command = new RelayCommand(OnMenuDontRespondThisSurveyClick);
                                    optionsViewModel.Menu2Command = new RelayCommand(OnMenuDontRespondAnymoreClick);
                                    optionsViewModel.Menu3Command = new RelayCommand(OnMenuSendAnonymousReponsesClick);
                                    optionsViewModel.Menu4Command = new RelayCommand(MinimizeSurvey);
                                    optionsViewModel.Menu5Command = new RelayCommand(CloseSurvey);

                                    // INIT SURVEY PLUGIN
                                    Plugin = new MainView();
                                    Plugin.DataContext = viewmodel;

                                    // INIT HOST
                                    Host = new ElementHost();
                                    Host.Name = "elmHostSurvey";
                                    Host.AutoSize = true;
                                    Host.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                                    // The position is computed from the host's size at this moment
                                    // and the parent's client area. The Bottom|Right anchor then
                                    // keeps that distance to the corner as the form resizes.
                                    Host.Location = new System.Drawing.Point(Parent.ClientSize.Width - Host.Width, Parent.ClientSize.Height- Host.Height);
                                    Host.Child = Plugin;
                                    Parent.Controls.Add(Host);
                                    // Keeps the panel drawn above the form's other controls.
                                    Host.BringToFront();

                                    // EVENT TO RESET TIMER ON MOUSE MOVE
                                    Host.Child.MouseMove += new System.Windows.Input.MouseEventHandler(onContentMouseMove);
                                    Host.Child.KeyDown += new System.Windows.Input.KeyEventHandler(onContentKeyDown);
                                    // Registered with handledEventsToo set to true, so clicks
                                    // still arrive after a button inside the view has handled
                                    // them; a plain MouseLeftButtonDown subscription would miss
                                    // those.
                                    Host.Child.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(onContentMouseButtonDown), true);
                                    Host.Child.AddHandler(UIElement.MouseRightButtonDownEvent, new MouseButtonEventHandler(onContentMouseButtonDown), true);
                                }));
                            }
                            else
                            {
                                // FREE CURRENT EVENT
                                LaunchConditions.eventKey = null;
                            }
                        }
                        else
                        {
                            // FREE CURRENT EVENT
                            LaunchConditions.eventKey = null;
                        }
                    });

                // RunWorkerCompleted reports exceptions thrown in DoWork. Releasing the lock here
                // lets a later LaunchSurvey call retry after a failed service call or registry
                // read.
                getSurveyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, e) =>
                    {
                        // FREE CURRENT EVENT
                        if (e.Error != null) LaunchConditions.eventKey = null;
                    });

                // EXECUTE
                getSurveyWorker.RunWorkerAsync();
            }
            catch (Exception)
            {
                // FREE CURRENT EVENT
                if (LaunchConditions != null) LaunchConditions.eventKey = null;
            }
        }
        #endregion

        #region CLICK SURVEY EVENTS
        /// <summary>
        /// A click anywhere in the panel re-enables the next button if it is disabled.
        /// </summary>
        void onContentMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            // SOLVE BUG WHERE USER CLICK SENDING BUTTON THEN CLOSE AND RELAUNCH THE LAUNCH SURVEY
            if (Plugin != null && Plugin.btnNextQuestion != null && !Plugin.btnNextQuestion.IsEnabled)
            {
                ResetBtnNextOpacity();
            }
        }
        #endregion

        #region KEYBOARD SURVEY EVENTS
        void onContentKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // SOLVE BUG WHERE USER KEYPRESS SENDING BUTTON THEN CLOSE AND RELAUNCH THE LAUNCH SURVEY
            if (Plugin != null && Plugin.btnNextQuestion != null && !Plugin.btnNextQuestion.IsEnabled)
            {
                ResetBtnNextOpacity();
            }
        }
        #endregion

        #region MOVE SURVEY EVENT
        /// <summary>
        /// Stopping and then starting the timer restarts its full interval, so each pointer
        /// movement over the panel pushes the idle check back by 30 seconds.
        /// </summary>
        void onContentMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // RESET TO ZERO IDLE TIMER
            idleTimer.Stop();
            idleTimer.Start();
        }
        #endregion

        #region TIMER IDLE SURVEY EVENT
        private void idleTimer_Tick(object sender, EventArgs e)
        {
            // CHECK IF MOUSE IS ON PLUGIN
            if (Plugin != null && Plugin.MainViewBorder != null)
            {
                // The position is relative to the border's top-left corner. The panel minimizes
                // only when both coordinates are negative: (-10, -5) minimizes, while (-10, 40) or
                // (20, -5) does not.
                Point mouseCoordinates = Mouse.GetPosition(Plugin.MainViewBorder);
                if (mouseCoordinates.X < 0 && mouseCoordinates.Y < 0)
                {
                    // MINIMIZE PLUGIN SLOWLY TO BOTTOM RIGHT CORNER
                    MinimizeSurvey(new object());
                }
            }
        }
        #endregion

        #region PROCESS CLICK BUTTONS
        // PART TO FIX ISSUE WHERE USER DON'T CLICK NEXT QUESTION AFTER SENDING SURVEY + CLOSE BUTTON
        // WPF RESETE THE BUTTON DISABLED
        private void ResetBtnNextOpacity()
        {
            // Sets both the control and the view model flag, so the bound value and the button
            // agree.
            if (Plugin != null)
            {
                MainViewModel viewModel = (MainViewModel)Plugin.DataContext;
                if (viewModel != null)
                {
                    Plugin.btnNextQuestion.IsEnabled = true;
                    viewModel.btnNextIsEnabled = true;
                }
            }
        }
        #endregion

        #region PRIVATES METHODS
        /// <summary>
        /// Builds the customer hash with HMAC-SHA1 under a fixed ASCII key. The input is the user
        /// name and domain joined with no separator, so "ab"+"C" and "a"+"bC" give the same hash.
        /// ASCIIEncoding replaces non-ASCII characters before hashing.
        /// </summary>
        private string HashCustomer(string username, string domain)
        {
            StringBuilder Result = new StringBuilder();

            ASCIIEncoding enc = new ASCIIEncoding();
            byte[] key = enc.GetBytes("PLUGINSURVEY");
            HMACSHA1 hmac = new HMACSHA1(key);

            byte[] hashedValue = hmac.ComputeHash(enc.GetBytes(username + domain));

            // Format "x2" writes each byte as two lowercase hex digits (10 becomes "0a"), so the
            // 20-byte digest always becomes a 40-character string.
            foreach (byte letter in hashedValue)
                Result.Append(letter.ToString("x2"));

            return Result.ToString();
        }

        /// <summary>
        /// Runs for every property change, not only the next-button flag, so any view model update
        /// also counts as activity for the idle timer.
        /// </summary>
        void OnContentChange(object sender, PropertyChangedEventArgs e)
        {
            // EVENT BTNNEXTISENABLED
            if (Host != null && Plugin != null)
            {
                MainViewModel viewmodel = (MainViewModel)Plugin.DataContext;
                if (viewmodel != null)
                {
                    // Copies the view model flag onto the button directly, in addition to whatever
                    // binding the view declares.
                    Plugin.btnNextQuestion.IsEnabled = viewmodel.btnNextIsEnabled;

                    // REFRESH IDLE TIMER
                    if (!viewmodel.IsMinimized) idleTimer.Start();
                }
            }
        }

        /// <summary>
        /// Expanded panels fade and slide out over one second before teardown; minimized panels are
        /// torn down at once. Teardown disposes the host, drops the timer and releases the event
        /// lock so that LaunchSurvey can run again.
        /// </summary>
        private void CloseSurvey(object obj)
        {
            if (Plugin != null)
            {
                MainViewModel viewmodel = (MainViewModel)Plugin.DataContext;
                if (viewmodel != null)
                {
                    // IF THE SURVEY IS MINIMISE PASS DIRECTLY TO CLOSE
                    if(!viewmodel.IsMinimized)
                    { 
                        // REMOVE SURVEY WITH ANIMATION
                        Storyboard storyboardSurveyOpacity = new Storyboard();
                        // Fades the main content from fully opaque to invisible over one second.
                        DoubleAnimation surveyOpacityAnimation = new DoubleAnimation(1, 0, new Duration(TimeSpan.FromSeconds(1)));
                        storyboardSurveyOpacity.Children.Add(surveyOpacityAnimation);
                        Storyboard.SetTargetProperty(surveyOpacityAnimation, new PropertyPath(UIElement.OpacityProperty));
                        Storyboard.SetTarget(surveyOpacityAnimation, Plugin.MainContentControl);
                        storyboardSurveyOpacity.Begin();

                        // Changes the margin from zero to (0, 60, 0, -60) over the same second,
                        // moving the content 60 units down. Teardown waits for this animation's
                        // Completed event, so it happens after the visual exit.
                        ThicknessAnimation surveyAnimationInThickness = new ThicknessAnimation(new Thickness(0), new Thickness(0, 60, 0, -60), (TimeSpan.FromSeconds(1)));
                        surveyAnimationInThickness.Completed += new EventHandler(delegate(object sender, EventArgs eArgs)
                        {
                            // HIDE HOST
                            DisposeElementHost();

                            // STOP IDLE TIMER
                            if (idleTimer != null) idleTimer.Stop();
                            idleTimer = null;

                            // FREE CURRENT EVENT
                            LaunchConditions.eventKey = null;
                        });

                        Storyboard storyBoardSurveyAnimation = new Storyboard();
                        storyBoardSurveyAnimation.Children.Add(surveyAnimationInThickness);
                        Storyboard.SetTarget(storyBoardSurveyAnimation, Plugin.MainContentControl);
                        Storyboard.SetTargetProperty(surveyAnimationInThickness, new PropertyPath(FrameworkElement.MarginProperty));
                        // Started with the border as the containing element that the storyboard
                        // runs in.
                        storyBoardSurveyAnimation.Begin(Plugin.MainViewBorder);
                    }
                    else
                    {
                        // HIDE HOST
                        DisposeElementHost();

                        // STOP IDLE TIMER
                        idleTimer.Stop();
                        idleTimer = null;

                        // FREE CURRENT EVENT
                        LaunchConditions.eventKey = null;
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the view from the host, disposes the host and clears the field. Calling it when
        /// Host is already null does nothing.
        /// </summary>
        private void DisposeElementHost()
        {
            if (Host != null)
            {
                // REMOVE DELEGATE FROM PLUGIN MAINVIEW
                FrameworkElement childFrameworkElement = Host.Child as FrameworkElement;
                if (childFrameworkElement != null)
                {
                    // dynamically get our child's SizeChanged handler using reflection...
                    SizeChangedEventHandler sizeChangedHandler = (SizeChangedEventHandler)Delegate.CreateDelegate(typeof(SizeChangedEventHandler), Host, "childFrameworkElement_SizeChanged");
                    childFrameworkElement.SizeChanged -= sizeChangedHandler;
                }

                // REMOVE MAINVIEW AS CHILD OF HOST
                Host.Child = null;

                // TOTAL CLEAN HOST
                Host.Dispose();
                // Host is cleared last, which reopens the Host == null check in LaunchSurvey.
                Host.Parent = null;
                Host = null;
            }
        }

        /// <summary>
        /// Handles "don't want to respond to this question". After confirmation it flags the
        /// current question and moves on through ShowQuestion(null).
        /// </summary>
        private void OnButtonDWTRClick(object obj)
        {
            if (Plugin != null)
            {
                MainViewModel vmMainView = (MainViewModel)Plugin.DataContext;
                if (vmMainView != null)
                {
                    if (!vmMainView.BtnNextIsEnabled)
                    {
                        vmMainView.BtnNextIsEnabled = true;
                    }

                    // Init Culture
                    CultureInfo culture = new CultureInfo("en-US");
                    // The match ignores case, so "fr" or "FR" picks the French texts; any other
                    // value, including "fr-CA", uses English.
                    if (string.Compare(LaunchConditions.language, "fr", true) == 0)
                    {
                        culture = new CultureInfo("fr-FR");
                    }

                    IMessageDialog dialog = MainViewModel.DialogManager.CreateMessageDialog(LaunchConditions.language, string.Format("{0}\r\n\r\n{1}",
                                                                Properties.Resources.ResourceManager.GetString("DialogHeaderText", culture),
                                                                Properties.Resources.ResourceManager.GetString("DialogDontWantToAnswerThisQuestionText", culture)));
                    dialog.Ok = new Action(() => 
                    {
                        vmMainView.vmQuestion.DontWantToRespondThis = true;
                        vmMainView.ShowQuestion(null);

                        // REFRESH IDLE TIMER
                        idleTimer.Start();
                    });

                    dialog.Cancel = new Action(() =>
                    {
                        // REFRESH IDLE TIMER
                        idleTimer.Start();
                    });

                    // STOP IDLE TIMER
                    idleTimer.Stop();

                    // The timer is stopped before the dialog shows, so the panel cannot minimize
                    // while the dialog is open; both Ok and Cancel restart it.
                    dialog.Show();
                }
            }
        }

        /// <summary>
        /// On an expanded panel this opens the options context menu; on a minimized panel it
        /// restores the panel.
        /// </summary>
        private void OnButtonOptionsClick(object obj)
        {
            OptionsMenuViewModel vmMenu = null;
            System.Windows.Controls.Button btnOptions = null;
            if (Plugin != null)
            {
                // Get ref to options menu view model
                MainViewModel viewModel = (MainViewModel)Plugin.DataContext;
                if (viewModel != null) vmMenu = (OptionsMenuViewModel)viewModel.OptionsMenu.DataContext;

                // Get menu
                if (vmMenu != null)
                {
                    btnOptions = viewModel.OptionsMenu.FindName("btnOptions") as System.Windows.Controls.Button;
                    // The timer stays stopped while the menu is open. It is restarted by a menu
                    // action such as the anonymous toggle, a dialog Cancel, or a later view model
                    // change.
                    if (btnOptions != null && btnOptions.ContextMenu != null)
                    {
                        // STOP IDLE TIMER
                        idleTimer.Stop();

                        // On clic, on affiche le menu
                        if (!viewModel.IsMinimized)
                        {
                            // Reassing de la propriété de position du menu
                            btnOptions.ContextMenu.PlacementTarget = btnOptions;
                            // Places the menu to the left of the button, shifted 50 units
                            // horizontally.
                            btnOptions.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Left;
                            btnOptions.ContextMenu.HorizontalOffset = 50;
                            btnOptions.ContextMenu.VerticalOffset = 0;

                            // Affiche le menu
                            btnOptions.ContextMenu.IsOpen = true;
                        }
                        else
                        {
                            // REFRESH IDLE TIMER
                            idleTimer.Start();

                            // Change icon
                            vmMenu.Icon = ResourceHelper.LoadBitmapFromResource(@"Images/SETTINGS.png");

                            // Affiche les contrôles
                            viewModel.ShowControl = true;

                            // Back to V1
                            viewModel.IsMinimized = false;

                            // Dirty hack to update host dimmensions
                            Host.Width = Host.Width + 1;
                            // Growing the width by one and shrinking it back forces the host to
                            // lay out again at the restored size.
                            Host.Width = Host.Width - 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles "don't answer this survey". After confirmation it stores a relaunch date for
        /// this survey and closes the panel.
        /// </summary>
        private void OnMenuDontRespondThisSurveyClick(object obj)
        {
            if (Plugin != null)
            {
                MainViewModel vmMainView = (MainViewModel)Plugin.DataContext;
                if (vmMainView != null)
                {
                    // Init Culture
                    CultureInfo culture = new CultureInfo("en-US");
                    if (string.Compare(LaunchConditions.language, "fr", true) == 0)
                    {
                        culture = new CultureInfo("fr-FR");
                    }

                    // Check & clean the send btn opacity
                    if (!vmMainView.btnNextIsEnabled)
                    {
                        vmMainView.BtnNextIsEnabled = true;
                    }

                    IMessageDialog dialog = MainViewModel.DialogManager.CreateMessageDialog(LaunchConditions.language, string.Format("{0}\r\n\r\n{1}",
                                                                Properties.Resources.ResourceManager.GetString("DialogHeaderText", culture),
                                                                Properties.Resources.ResourceManager.GetString("DialogDontWantToAnswerThisSurveyText", culture)));
                    dialog.Ok = new Action(() => 
                    {
                        RegistryHelper registryHelper = new RegistryHelper();
                        // A click on day D stores D plus 15 days as dd/MM/yy in the invariant
                        // culture, the exact format CanThisSurveyBeLaunched parses. The key
                        // contains the survey ID, so other surveys are not affected.
                        registryHelper.WriteRegistry(string.Format(REGISTRY_KEY_DATE_PATH, LaunchConditions.software, vmMainView.Survey.ID), 
                            REGISTRY_KEY_DONT_RESPOND_THIS, DateTime.Now.AddDays(DAYS_BEFORE_RELAUNCH_SURVEY).Date.ToString("dd/MM/yy", CultureInfo.InvariantCulture));

                        // Ok closes the panel directly, so this path does not restart the timer.
                        CloseSurvey(obj);
                    });

                    dialog.Cancel = new Action(() =>
                    {
                        // REFRESH IDLE TIMER
                        idleTimer.Start();
                    });

                    // STOP IDLE TIMER
                    idleTimer.Stop();

                    dialog.Show();
                }
            }
        }

        /// <summary>
        /// Handles "don't answer anymore". After confirmation it stores the current software
        /// version as the opt-out limit and closes the panel.
        /// </summary>
        private void OnMenuDontRespondAnymoreClick(object obj)
        {
            if (Plugin != null)
            {
                MainViewModel vmMainView = (MainViewModel)Plugin.DataContext;
                if (vmMainView != null)
                {
                    // Init Culture
                    CultureInfo culture = new CultureInfo("en-US");
                    if (string.Compare(LaunchConditions.language, "fr", true) == 0)
                    {
                        culture = new CultureInfo("fr-FR");
                    }

                    // Check & clean the send btn opacity
                    if (!vmMainView.btnNextIsEnabled)
                    {
                        vmMainView.BtnNextIsEnabled = true;
                    }

                    IMessageDialog dialog = MainViewModel.DialogManager.CreateMessageDialog(LaunchConditions.language, string.Format("{0}\r\n\r\n{1}",
                                                                Properties.Resources.ResourceManager.GetString("DialogHeaderText", culture),
                                                                Properties.Resources.ResourceManager.GetString("DialogDontWantToAnswerAnymoreText", culture)));
                    dialog.Ok = new Action(() => 
                    {
                        RegistryHelper registryHelper = new RegistryHelper();
                        // CanThisSurveyBeLaunched blocks launches while this stored version is at
                        // or above the running version.
                        registryHelper.WriteRegistry(string.Format(REGISTRY_KEY_VERSION_PATH, LaunchConditions.software),
                            REGISTRY_KEY_DONT_RESPOND_ANYMORE, vmMainView.SoftwareVersion);

                        CloseSurvey(obj);
                    });

                    dialog.Cancel = new Action(() =>
                    {
                        // REFRESH IDLE TIMER
                        idleTimer.Start();
                    });

                    // STOP IDLE TIMER
                    idleTimer.Stop();

                    dialog.Show();
                }
            }
        }

        /// <summary>
        /// Switch the customer key between anonymous and identified responses
        /// </summary>
        private void OnMenuSendAnonymousReponsesClick(object obj)
        {
            if (Plugin != null)
            {
                MainViewModel viewModel = (MainViewModel)Plugin.DataContext;
                if (viewModel != null)
                {
                    OptionsMenuViewModel optionsViewModel = (OptionsMenuViewModel)viewModel.OptionsMenu.DataContext;
                    // SendAnonymousFeedback is read after the menu item has changed it, so the
                    // view model's key follows the current setting. The CustomerKey field itself
                    // never changes, which allows switching back.
                    viewModel.CustomerKey =  ((optionsViewModel != null) && (optionsViewModel.SendAnonymousFeedback == true)) 
                                                            ? ANOMYMOUS_LICENCE : CustomerKey;

                    // REFRESH IDLE TIMER
                    idleTimer.Start();
                }
            }

        }

        /// <summary>
        /// Collapses the panel to its minimized form and stops the timer; OnContentChange does not
        /// restart the timer while the panel is minimized. It does nothing when already minimized.
        /// The parameter is unused, so the idle tick passes a dummy object.
        /// </summary>
        private void MinimizeSurvey(object obj)
        {
            if (Plugin != null)
            {
                MainViewModel viewModel = (MainViewModel)Plugin.DataContext;
                if (viewModel != null)
                {
                    if (!viewModel.IsMinimized)
                    {
                        // STOP IDLE TIMER
                        idleTimer.Stop();

                        // Change icon
                        OptionsMenuViewModel optionsViewModel = (OptionsMenuViewModel)viewModel.OptionsMenu.DataContext;
                        optionsViewModel.Icon = ResourceHelper.LoadBitmapFromResource(@"Images/MAXIMIZE.png");

                        // Mini V2
                        viewModel.IsMinimized = true;

                        // Cache le bouton options
                        viewModel.ShowControl = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and returns false while a per-survey relaunch date is still in
        /// the future or a stored version opt-out covers the running version. Expired entries are
        /// deleted along the way. Any exception, such as a non-numeric version part, also yields
        /// false.
        /// </summary>
        private bool CanThisSurveyBeLaunched(int currentSurveyId)
        {
            string registryBoolValue = String.Empty;
            DateTime dtValue;
            int? iCurrVersion = null;
            // Minor parts start at 0, so a version without a dot compares as major.0.
            int? iCurrSubVersion = 0;
            int? iVersion = null;
            int? iSubVersion = 0;

            try
            {
                RegistryHelper registryHelper = new RegistryHelper();
                // An empty or missing value skips the date check. A value that does not parse as
                // dd/MM/yy neither blocks the survey nor gets deleted.
                if (!String.IsNullOrEmpty((registryBoolValue = registryHelper.ReadRegistry(string.Format(REGISTRY_KEY_DATE_PATH, LaunchConditions.software, currentSurveyId),
                        REGISTRY_KEY_DONT_RESPOND_THIS))))
                {
                    // Date format ok?
                    if (DateTime.TryParseExact(registryBoolValue, "dd/MM/yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtValue))
                    {
                        // Test the date
                        if (dtValue > DateTime.Now.Date) return false;

                        // Obsolete value! - Delete registry value and redo launching process
                        registryHelper.DeleteRegistry(string.Format(REGISTRY_KEY_DATE_PATH, LaunchConditions.software, currentSurveyId));
                    }
                }

                // Check if version registry path exist
                if (!String.IsNullOrEmpty((registryBoolValue = registryHelper.ReadRegistry(string.Format(REGISTRY_KEY_VERSION_PATH, LaunchConditions.software), 
                            REGISTRY_KEY_DONT_RESPOND_ANYMORE))))
                {
                    // Only the first two dot-separated parts count: "4.7.1" reads as 4 and 7, and
                    // "5" reads as 5 with minor 0.
                    if ((LaunchConditions.version.Split('.').Length) > 1)
                    {
                        iCurrVersion = int.Parse(LaunchConditions.version.Split('.')[0]);
                        iCurrSubVersion = int.Parse(LaunchConditions.version.Split('.')[1]);
                    }
                    else
                    {
                        iCurrVersion = int.Parse(LaunchConditions.version);
                    }

                    if ((registryBoolValue.Split('.').Length) > 1)
                    {
                        iVersion = int.Parse(registryBoolValue.Split('.')[0]);
                        iSubVersion = int.Parse(registryBoolValue.Split('.')[1]);
                    }
                    else
                    {
                        iVersion = int.Parse(registryBoolValue);
                    }

                    // Test
                    if ((iVersion.HasValue) && (iCurrVersion.HasValue) && iVersion.Value > iCurrVersion.Value) return false;
                    // Blocks when the stored major is higher, or when the majors are equal and the
                    // stored minor is at least the current one. With stored "3.2", current "3.2"
                    // or "3.1" is blocked, while "3.3" or "4.0" passes and the key is deleted;
                    // stored "5" blocks "4.9".
                    if ((iSubVersion.HasValue) && (iCurrSubVersion.HasValue) && iVersion == iCurrVersion && iSubVersion.Value >= iCurrSubVersion.Value) return false;

                    // Obsolete value! - Delete registry value and redo launching process
                    registryHelper.DeleteRegistry(string.Format(REGISTRY_KEY_VERSION_PATH, LaunchConditions.software));
                }
            }
            catch
            {
                // A registry or parse failure suppresses the survey rather than showing it.
                return false;
            }

            // Otherwise = ok
            return true;
        }
        #endregion
    }
}
