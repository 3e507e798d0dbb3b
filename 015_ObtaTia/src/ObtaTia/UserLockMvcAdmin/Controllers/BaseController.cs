using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.WebPages;
using static ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator;
using ObtaTia.UserLockLibrary;
using DevExpress.Data;
using DevExpress.Web.Mvc;
using static ObtaTia.UserLockLibrary.UserLockServer;
using Newtonsoft.Json;
using System.Data.Common;
using System.Data;
using NativeLibrary;
using ObtaTia.UserLockMvcAdmin.Models;
using Filter = ObtaTia.UserLockMvcAdmin.Models.Filter;

namespace ObtaTia.UserLockMvcAdmin.Controllers
{
    /// <summary>
    ///   Base controller class that all our controllers will inherit from.
    /// </summary>
    public abstract class BaseController : UserLockServerController
    {
        #region Private Variables
        #endregion


        #region Protected Variables

        //initialize DeviceType property
        public DeviceTypeEnum _DeviceType = DeviceTypeEnum.None;
        /// <summary>
        /// Set from ServerDisplayName in Initialize; it holds an empty string only until then.
        /// </summary>
        public string _DisplayNameServer = "";
        /// <summary>
        /// Overwritten with ServerModeType in Initialize, so Local is only the value seen before
        /// that call.
        /// </summary>
        public ServerMode _TypeServer = ServerMode.Local;

        /// <summary>
        /// Built in Initialize from the current UserLockServer and read by CommandAsyncAction to
        /// allow or refuse session and agent operations; it is null before Initialize runs.
        /// </summary>
        public ObtaTia.UserLockMvcAdmin.Models.PermissionsRights _PermissionsRights;

        #endregion

        /// <summary>
        ///   Creates the controller class.
        /// </summary>
        protected BaseController()
            : base()
        {
        }

        /// <summary>
        /// Runs before any action of the request. It calls base.Initialize first, then reads
        /// ServerDisplayName, ServerModeType and UserLockServer, storing each value both in a field
        /// and in ViewBag so actions and views see the same state.
        /// </summary>
        protected override void Initialize(System.Web.Routing.RequestContext requestContext)
        {
            base.Initialize(requestContext);

            //initialize the _DeviceType
            var device = global::UserLockMvcAdmin.MvcApplication.GetDeviceType(BrowserHelpers.GetOverriddenUserAgent(requestContext.HttpContext));
            // The user agent, after any browser override, is classified by
            // MvcApplication.GetDeviceType. Any result other than Phone, Tablet or Desktop leaves
            // _DeviceType at None, which CommandAsyncAction then handles like a non-desktop
            // device.
            if (device == "Phone")
            {
                this._DeviceType = DeviceTypeEnum.Phone;
            }
            else if (device == "Tablet")
            {
                this._DeviceType = DeviceTypeEnum.Tablet;
            }
            else if (device == "Desktop")
            {
                this._DeviceType = DeviceTypeEnum.Desktop;
            }
            // Views receive the enum name as a string, for example "Phone" or "None".
            ViewBag.DeviceType = this._DeviceType.ToString();

            _DisplayNameServer = ServerDisplayName;
            ViewBag.DisplayNameServer = _DisplayNameServer;

            _TypeServer = ServerModeType;
            ViewBag.TypeServer = _TypeServer;

            // Permissions are evaluated once per request from the server object as it stands at
            // this point, before the missing-server redirect check below.
            _PermissionsRights = new Models.PermissionsRights(UserLockServer);
            ViewBag.Permissions = _PermissionsRights;

            // CurrentServiceVersion is null when no server is attached, so views must accept a
            // null version.
            ViewBag.CurrentServiceVersion = UserLockServer != null ? UserLockServer.ServerCommandSetVersion : null;

            //Si on n'a pas de serveur renvoyer sur la page de connection au serveur
            if (_UserLockServer == null && requestContext.RouteData.Values["action"].ToString() != "ServerConnection" && requestContext.RouteData.Values["action"].ToString() != "ServerConnect")
            {
                // Without an attached server, every action except ServerConnection and
                // ServerConnect is redirected to Home/ServerConnection. Leaving these two out
                // keeps the connection page from redirecting to itself. A cookie named testCookie
                // is added to the response before the redirect.
                HttpCookie cooke = new HttpCookie("testCookie", "testing");
                // The expiry is ten years after the server's local time.
                cooke.Expires = DateTime.Now.AddYears(10);
                requestContext.HttpContext.Response.Cookies.Add(cooke);
                Response.Redirect(Url.Action("ServerConnection", "Home"));
            }

        }

        #region Controls methode

        /// <summary>
        /// Passes an empty second option to the full overload.
        /// </summary>
        public bool IsRefreshBrowser(bool refresh, int widthBrowser, string option)
        {
            return this.IsRefreshBrowser(refresh, widthBrowser, option, "");
        }

        /// <summary>
        /// Returns true only for a bare first request, where refresh is false, the width is 0 and
        /// both options are empty strings; in that case ServerDisplayName and ServerName are first
        /// placed in ViewBag. Otherwise refresh is returned unchanged. Example: (false, 0, "", "")
        /// gives true and (false, 1024, "", "") gives false. A null option is not equal to "", so
        /// it counts as not bare.
        /// </summary>
        public bool IsRefreshBrowser(bool refresh, int widthBrowser, string option, string option2)
        {

            if (!refresh && widthBrowser == 0 && option == "" && option2 == "")
            {
                ViewBag.ServerDisplayName = ServerDisplayName;
                ViewBag.ServerName = ServerName;
                return true;
            }
            return refresh;
        }

        #endregion

        #region Grid methode
        // Kept in the browser's session: each user's grid callbacks page, sort and filter his own data source.
        public Dictionary<String, CustomBindingHandlers> CustomBindingHandlersList
        {
            // Created lazily and stored in Session on first read. The assignment inside ?? both
            // stores and returns the new instance, so later reads in the same session get the same
            // dictionary.
            get { return (Dictionary<String, CustomBindingHandlers>)(Session["CustomBindingHandlersList"] ?? (Session["CustomBindingHandlersList"] = new Dictionary<String, CustomBindingHandlers>())); }
        }
        /// <summary>
        /// Static, so it serializes grid handler access across all sessions and controller
        /// instances, not only within one user's dictionary.
        /// </summary>
        static object locker = new object();


        /// <summary>
        /// Method that will take form the dictionary the gridviewModel that is override by coustumBindingHandler and is associeted to the 
        /// given name then will set it property Rowcount associated with the property RowCountFilter that is defined in each concret handler.
        /// </summary>
        /// <param name="name">The grid Name</param>
        /// <returns></returns>
        protected GridViewModel GetGridViewModel(String name, IQueryable iQueryable)
        {
            // Same as the full overload with createColumns false and processCustomActionCore true.
            return GetGridViewModel(name, iQueryable, false);
        }

        /// <summary>
        /// Method that will take form the dictionary the gridviewModel that is override by coustumBindingHandler and is associeted to the 
        /// given name then will set it property Rowcount associated with the property RowCountFilter that is defined in each concret handler.
        /// </summary>
        /// <param name="name">The grid Name</param>
        /// <returns></returns>
        protected GridViewModel GetGridViewModel(String name, IQueryable iQueryable, Boolean createColumns)
        {
            // Custom binding is processed by default.
            return GetGridViewModel(name, iQueryable, createColumns, true);
        }

        /// <summary>
        /// Cree un nouveau gridViewModel
        /// </summary>
        /// <param name="name">Nom a donner au GridViewModel</param>
        /// <param name="iQueryable">La resource qu'il devra viewës</param>
        /// <param name="createColumns">Creer ses colonnes</param>
        /// <param name="processCustomActionCore">Si on process les customAction directement ou non</param>
        /// <returns>Retourne le viewModel</returns>
        protected GridViewModel GetGridViewModel(String name, IQueryable iQueryable, Boolean createColumns, Boolean processCustomActionCore)
        {

            // GetViewModel returns the grid state available for this name. Only when it is null is
            // a new handler bound to iQueryable. When state exists, the iQueryable argument is
            // ignored and the handler already stored under the name is used.
            var gridViewModel = GridViewExtension.GetViewModel(name);
            lock (locker)
            {
                if (gridViewModel == null)
                {
                    var customBindingHandler = new CustomBindingHandlers();
                    customBindingHandler.Model = iQueryable;
                    // A new handler replaces any earlier one stored under the same name, so a
                    // queryable from a previous binding is not reused.
                    CustomBindingHandlersList.Remove(name);
                    CustomBindingHandlersList[name] = customBindingHandler;
                }


                // A new model is always built here, replacing the one returned by GetViewModel.
                // The indexer throws KeyNotFoundException when grid state existed but this session
                // holds no handler under the name.
                gridViewModel = CreateGridViewModel(name, createColumns);
                // Custom binding runs only when the handler reports at least one row. With zero
                // rows the model is returned without ProcessCustomBinding, and
                // ViewBag.DataRowCountFilter is not set.
                if (CustomBindingHandlersList[name].DataRowCount > 0)
                {
                    if (processCustomActionCore)
                    {
                        gridViewModel = GridViewModelCustomActionCore(gridViewModel, name);
                    }
                    
                }
            }

            return gridViewModel;
        }
        /// <summary>
        /// Method that will take form the dictionary the gridviewModel that is override by coustumBindingHandler and is associeted to the 
        /// given name then will set it property Rowcount associated with the property RowCountFilter that is defined in each concret handler.
        /// </summary>
        /// <param name="gridViewModel">The grid that is being defined</param>
        /// <param name="name">The string that define de gridviewModel to define in
        ///  the list of the override handler</param>
        /// <returns></returns>
        protected GridViewModel GridViewModelCustomActionCore(GridViewModel gridViewModel, String name)
        {
            // Passes the handler's four callbacks, for row count, page data, summaries and
            // grouping, to DevExpress custom binding to fill the model. DataRowCountFilter is read
            // only after ProcessCustomBinding returns.
            lock (locker)
            {
                var customBindingHandler = CustomBindingHandlersList[name];
                gridViewModel.ProcessCustomBinding(
                new GridViewCustomBindingGetDataRowCountHandler(customBindingHandler.GetDataRowCount),
                new GridViewCustomBindingGetDataHandler(customBindingHandler.GetDataAdvanced),
                new GridViewCustomBindingGetSummaryValuesHandler(customBindingHandler.GetSummaryValuesAdvanced),
                new GridViewCustomBindingGetGroupingInfoHandler(customBindingHandler.GetGroupingInfoAdvanced));
                ViewBag.DataRowCountFilter = customBindingHandler.DataRowCountFilter;
            }

            return gridViewModel;
        }

        /// <summary>
        /// Permet de creer un nouveau GridViewModel a partir de son nom
        /// </summary>
        /// <param name="name">Nom du GridView</param>
        /// <param name="createColumns">Si on doit creer les colonnes</param>
        /// <returns></returns>
        public GridViewModel CreateGridViewModel(String name, Boolean createColumns)
        {
            // KeyFieldName comes from a fixed list of grid names. An unknown name leaves it as an
            // empty string, and the total summary below is then registered on an empty field name.
            // Example: GridViewSessionDetails and GridViewStatusHistory both key on EventTime.
            GridViewModel gridViewModel = new GridViewModel();
            String keyName = "";
            switch (name)
            {
                case "GridViewMachinesList":
                    keyName = "MachineName";
                    break;
                case "GridViewAgentDistributionList":
                    keyName = "KeyName";
                    break;

                case "GridViewUsersList":
                    keyName = "UserName";
                    break;
                case "GridViewProtectedAccountsList":
                    keyName = "AccountName";
                    break;

                case "GridViewSessionHistory":
                    keyName = "OrderNb";
                    break;

                case "GridViewSessionDetails":
                case "GridViewStatusHistory":
                    keyName = "EventTime";
                    break;

                case "GridViewSessionList":
                    keyName = "SessionUniversalKeyName";
                    break;

                case "GridViewAgentList":
                    keyName = "AgentType";
                    break;
            }

            gridViewModel.KeyFieldName = keyName;

            if (createColumns)
            {
                lock (locker)
                {
                    var customBindingHandler = CustomBindingHandlersList[name];
                    // Columns are taken from the public properties of the handler's queryable
                    // element type, in reflection order. A handler must already be stored under
                    // the name, otherwise the indexer throws.
                    foreach (PropertyInfo pi in customBindingHandler.Model.ElementType.GetProperties())
                    {
                        gridViewModel.Columns.Add(pi.Name);
                    }
                }
            }

            // A single Custom total summary is attached to the key field. Its value comes from the
            // summary callback wired in GridViewModelCustomActionCore.
            gridViewModel.TotalSummary.Add(new DevExpress.Web.Mvc.GridViewSummaryItemState()
            {
                FieldName = keyName,
                SummaryType = SummaryItemType.Custom
            });

            // Each page shows 50 rows.
            gridViewModel.Pager.PageSize = 50;

            return gridViewModel;
        }
        #endregion

        #region CommandActionMethodes

        /// <summary>
        /// Envoi la commande de lock/logoff/reset/send message/lock users/unlock users
        /// </summary>
        /// <param name="itemSelectedList">La list des item selectionné</param>
        /// <param name="asyncAction">Type d'action asynchrone.</param>
        /// <param name="sendTitle">Titre du message</param>
        /// <param name="sendMessage">Texte du message à envoyer</param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult CommandAsyncAction(String itemSelectedList, OperationType asyncAction, String sendTitle, String sendMessage)
        {
            // Non-AJAX posts skip all command handling and receive Json(false).
            if (Request.IsAjaxRequest())
            {
                // Logoff, lock, popup and reset need Write on Sessions. Install, uninstall,
                // reboot, shutdown and wake-up need Write on AgentDistribution. Any other
                // OperationType passes this check. Desktop clients receive error and message at
                // the top level, while others receive them wrapped in a success property, matching
                // the two response shapes used below.
                if ((_PermissionsRights.Sessions != PermissionsRights.PermissionType.Write &&
                    (asyncAction == OperationType.LogoffAnySession || asyncAction == OperationType.LockAnySession || asyncAction == OperationType.SendPopup || asyncAction == OperationType.ResetAnySession)) ||
                    (_PermissionsRights.AgentDistribution != PermissionsRights.PermissionType.Write &&
                    (asyncAction == OperationType.InstallAnyAgent || asyncAction == OperationType.UninstallAnyAgent || asyncAction == OperationType.Reboot || asyncAction == OperationType.Shutdown || asyncAction == OperationType.WakeUp)))
                {
                    if (this._DeviceType == DeviceTypeEnum.Desktop)
                    {
                        return Json(new { error = ObtaTia.UserLockLibrary.Properties.Resources.Permissions, message = ObtaTia.UserLockLibrary.Properties.Resources.PermissionsError }, JsonRequestBehavior.AllowGet);
                    }
                    else
                    {
                        return Json(new { success = new { error = ObtaTia.UserLockLibrary.Properties.Resources.Permissions, message = ObtaTia.UserLockLibrary.Properties.Resources.PermissionsError } }, JsonRequestBehavior.AllowGet);
                    }
                }


                var notification = new Models.Notification
                {
                    User = HttpContext.User.Identity.Name.Replace("\\", ""),
                    AsyncAction = asyncAction
                };


                //Prend les items selectioné de la grille (Machine)
                var itemSelectedListSplited = itemSelectedList.Split('|');
                // Items are separated by '|'. An empty string still splits into one empty item, so
                // ItemCount is at least 1.
                notification.ItemCount = itemSelectedListSplited.Length;

                // For an OperationType not handled in the switch, task stays null and reading
                // task.Type in the desktop response throws.
                TaskAsync task = null;
                switch (asyncAction)
                {
                    case OperationType.LogoffAnySession:
                        task = UserLockServer.LogoffAsync(itemSelectedListSplited);
                        break;
                    case OperationType.LockAnySession:
                        task = UserLockServer.LockAsync(itemSelectedListSplited);
                        break;
                    case OperationType.SendPopup:
                        task = UserLockServer.SendPopupAsync(itemSelectedListSplited, sendMessage, sendTitle);
                        break;
                    case OperationType.ResetAnySession:
                        task = UserLockServer.ResetAnySessionAsync(itemSelectedListSplited);
                        break;
                    case OperationType.InstallAnyAgent:
                        task = UserLockServer.InstallAnyAgentAsync(itemSelectedListSplited);
                        break;
                    case OperationType.UninstallAnyAgent:
                        task = UserLockServer.UninstallAnyAgentAsync(itemSelectedListSplited);
                        break;
                    case OperationType.Reboot:
                        // Reboot, shutdown and wake-up receive only the part of each item before
                        // its first '/', through GetMachinesName. The other operations receive the
                        // items as posted.
                        task = UserLockServer.RebootAsync(GetMachinesName(itemSelectedListSplited));
                        break;
                    case OperationType.Shutdown:
                        task = UserLockServer.ShutdownAsync(GetMachinesName(itemSelectedListSplited));
                        break;
                    case OperationType.WakeUp:
                        task = UserLockServer.WakeUpAsync(GetMachinesName(itemSelectedListSplited));
                        break;
                }
                // GetMachinesName edits the array in place, so for machine operations ItemList
                // stores the shortened names; "PC1/x|PC2" is saved as "PC1|PC2".
                notification.ItemList = string.Join("|", itemSelectedListSplited);
                notification.TaskAsyncAction = task;
                // Desktop clients get an immediate reply carrying the task id, type, count and
                // list, and follow progress through GetCommandAsyncResult. The file is written
                // with createFile true, so an older file with the same identifier is first renamed
                // aside.
                if (_DeviceType.Equals(DeviceTypeEnum.Desktop))
                {
                    // Save Json notification
                    UpdateJsonFile(notification, true);

                    return Json(new { id = notification.Identifier, type = task.Type, count = notification.ItemCount, list = notification.ItemList }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    // For other devices this request waits. QueryStateAsyncTask is polled every
                    // 500 ms and each non-empty batch is appended, until the call returns null.
                    // The whole notification is then returned at once.
                    IList<ObtaTia.UserLockLibrary.UserLockServer.TaskAsyncResult> currentTaskAsyncResult = UserLockServer.QueryStateAsyncTask(ref task);
                    while (currentTaskAsyncResult != null)
                    {
                        if (currentTaskAsyncResult.Count != 0)
                        {
                            notification.TaskAsyncResultAction.AddRange(currentTaskAsyncResult.AsEnumerable());
                            if (_DeviceType.Equals(DeviceTypeEnum.Desktop))
                            {
                                // Save Json notification
                                UpdateJsonFile(notification);
                            }
                        }
                        Thread.Sleep(500);

                        //Continue querying task asyg state
                        currentTaskAsyncResult = UserLockServer.QueryStateAsyncTask(ref task);
                    }

                    return Json(new { success = notification }, JsonRequestBehavior.AllowGet);
                }
            }

            return Json(false);
        }

        /// <summary>
        /// Cuts each entry at its first '/', keeping the text before it, and writes the result back
        /// into the same array, which it also returns. Entries without '/' are unchanged. Example:
        /// ["A/B/C", "D"] becomes ["A", "D"].
        /// </summary>
        private String[] GetMachinesName(String[] itemList)
        {
            for (int i = 0; i < itemList.Length; i++)
            {
                if(itemList[i].IndexOf('/') >= 0)
                {
                    itemList[i] = itemList[i].Remove(itemList[i].IndexOf('/'));
                }
            }
            return itemList;
        }

        /// <summary>
        /// Get de result for the 
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public ActionResult GetCommandAsyncResult(String identifier, ObtaTia.UserLockLibrary.UserLockServer.TaskAsync.TaskAsyncType type, OperationType action, int count, String itemList)
        {
            // Rebuilds a TaskAsync by prefixing the identifier with "Task identifier ", the same
            // form CancelNotificationAction uses. It then blocks, polling every 500 ms until
            // QueryStateAsyncTask returns null. For desktop clients each non-empty batch is
            // appended and the notification file is rewritten with all results so far. The
            // response carries only the identifier.
            String id = "Task identifier " + identifier;
            var task = new TaskAsync(id, type);
            IList<ObtaTia.UserLockLibrary.UserLockServer.TaskAsyncResult> currentTaskAsyncResult = UserLockServer.QueryStateAsyncTask(ref task);
            // The notification is rebuilt from the request parameters, not read from the existing
            // file. UpdateJsonFile is called with createFile false, so any file at the computed
            // path is overwritten rather than renamed.
            Notification notification = new Notification();

            notification.TaskAsyncAction = task;
            notification.User = HttpContext.User.Identity.Name.Replace("\\", "");
            notification.AsyncAction = action;
            notification.ItemCount = count;
            notification.ItemList = itemList;


            while (currentTaskAsyncResult != null)
            {
                if (currentTaskAsyncResult.Count != 0)
                {
                    notification.TaskAsyncResultAction.AddRange(currentTaskAsyncResult.AsEnumerable());
                    if (_DeviceType.Equals(DeviceTypeEnum.Desktop))
                    {
                        // Save Json notification
                        UpdateJsonFile(notification);
                    }
                }

                Thread.Sleep(500);
                currentTaskAsyncResult = UserLockServer.QueryStateAsyncTask(ref task);
            }
            return Json(new { id = notification.Identifier }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        ///   Méthode permettant de mettre à jour le Notification Json file
        /// </summary>
        /// <param name="notification"></param>
        /// <param name="createFile"></param>
        private void UpdateJsonFile(Models.Notification notification, bool createFile = false)
        {
            // Files are stored under CommonApplicationData, in one folder per notification user,
            // as Notification<Identifier>.json. The folder is created when missing.
            var fileNotifPath = string.Format(@"\ObtaTia\UserLock\WebData\Notification-{0}\", notification.User);
            var notificationDestFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + fileNotifPath;

            if (!Directory.Exists(notificationDestFolder))
                Directory.CreateDirectory(notificationDestFolder);

            var sourceFilePath = notificationDestFolder + "Notification" + notification.Identifier + ".json";
            bool fileExists = System.IO.File.Exists(sourceFilePath);
            // When createFile is true and the file already exists, it is renamed with an _Err
            // suffix and a yyyyMMddHHmmss timestamp, so a new task starts with a fresh file. With
            // createFile false, CreateText simply replaces the existing file.
            if (fileExists)
            {
                if (createFile)
                {
                    System.IO.File.Move(sourceFilePath, notificationDestFolder + "Notification" + notification.Identifier + "_Err" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".json");
                }
            }


            // The whole notification is serialized with default Newtonsoft settings, replacing the
            // file's content each time.
            using (StreamWriter sw = System.IO.File.CreateText(sourceFilePath))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(sw, notification);
            }
        }



        /// <summary>
        /// Get notification result
        /// </summary>
        /// <param name="actionStart"></param>
        /// <param name="actionText"></param>
        /// <param name="actionError"></param>
        /// <param name="actionSuccess"></param>
        /// <param name="errorCode"></param>
        /// <param name="errorMessage"></param>
        /// <param name="errorHtml"></param>
        /// <returns></returns>
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult NotificationBar(Boolean actionStart, String actionText, Int32 actionError, Boolean actionSuccess, Int32 errorCode, String errorMessage, String errorHtml)
        {
            // Copies the posted values into ViewBag for the NotificationBar partial.
            // ValidateInput(false) lets errorHtml carry markup past request validation.
            ViewBag.ActionStart = actionStart;
            ViewBag.ActionText = actionText;
            ViewBag.ActionError = actionError;
            ViewBag.ActionSuccess = actionSuccess;
            ViewBag.ErrorCode = errorCode;
            ViewBag.ErrorMessage = errorMessage;
            ViewBag.ErrorHtml = errorHtml;

            return PartialView("NotificationBar");
        }

        /// <summary>
        /// Annule une tache Async a partir du User , du Identifier et du Type.
        /// </summary>
        /// <param name="identifier">L'identifiant dela tache. </param>
        /// <param name="user">Le user sous la quelle la tache a ete lancee.</param>
        /// <param name="type">Type de la tache</param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult CancelNotificationAction(Int32 identifier, string user, Int32 type)
        {

            // Only AJAX requests are handled; any other request gets Json(false).
            if (Request.IsAjaxRequest())
            {
                // Delete Json notification
                var fileNotifPath = string.Format(@"\ObtaTia\UserLock\WebData\Notification-{0}\", user);
                var notificationDestFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + fileNotifPath;

                // The numeric type is cast to TaskAsyncType, and the identifier gets the same
                // "Task identifier " prefix as in GetCommandAsyncResult. The server cancel is sent
                // before the notification file is checked, and whatever happens to that file.
                ObtaTia.UserLockLibrary.UserLockServer.TaskAsync taskAsync = new ObtaTia.UserLockLibrary.UserLockServer.TaskAsync("Task identifier " + identifier, (ObtaTia.UserLockLibrary.UserLockServer.TaskAsync.TaskAsyncType)type);
                UserLockServer.CancelAsyncTask(taskAsync);

                // The file is only touched when user contains no invalid file-name characters and
                // the folder exists. Otherwise the method returns Json(false), even though the
                // cancel was already sent.
                if ((user ?? string.Empty).IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && Directory.Exists(notificationDestFolder))
                {
                    var sourceFilePath = notificationDestFolder + "Notification" + identifier + ".json";

                    try
                    {
                        string jsonStirng = System.IO.File.ReadAllText(sourceFilePath, Encoding.UTF8);
                        var notifResult = JsonConvert.DeserializeObject<NotificationResult>(jsonStirng);

                        notifResult.DateStop = DateTime.Now;

                        // Each non-blank item still in ItemList is recorded as a failed result
                        // with the Canceled text, adding 1 to Error and taking 1 from
                        // ItemRemainCount. ItemList is then emptied. Example: "A||B" adds two
                        // results, Error +2 and ItemRemainCount -2.
                        if (notifResult.ItemList != null)
                        {
                            var itemSelect = notifResult.ItemList.Split('|');
                            itemSelect.ToList().ForEach(s =>
                            {
                                if (!string.IsNullOrWhiteSpace(s))
                                {
                                    var asyncResult = new Models.TaskAsyncResult();
                                    asyncResult.Key = s;
                                    asyncResult.State = false;
                                    asyncResult.Details = ObtaTia.UserLockLibrary.Properties.Resources.Canceled;
                                    notifResult.TaskAsyncResultAction.Add(asyncResult);

                                    notifResult.Error += 1;
                                    notifResult.ItemRemainCount -= 1;
                                }
                            });
                            notifResult.ItemList = "";
                        }
                        else
                        {
                            // Without an item list, all remaining items are counted as errors at
                            // once; ItemRemainCount 3 adds 3 to Error and leaves it at 0.
                            notifResult.Error += notifResult.ItemRemainCount;
                            notifResult.ItemRemainCount = 0;
                        }

                        // The file is rewritten as a NotificationResult, not the Notification
                        // model written by UpdateJsonFile. DateStop holds the local time of the
                        // cancel.
                        using (StreamWriter sw = System.IO.File.CreateText(sourceFilePath))
                        {
                            JsonSerializer serializer = new JsonSerializer();
                            serializer.Serialize(sw, notifResult);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any read, parse or write error is caught and discarded, and the method
                        // still returns the identifier.
                        var test = ex.Message;
                    }

                    return Json(new { id = identifier }, JsonRequestBehavior.AllowGet);
                }
            }

            return Json(false);
        }
        #endregion

        #region Helper methode

        /// <summary>
        ///   Methode pour recupérer le message d'exception 
        /// </summary>
        private string _ExceptionMessage = string.Empty;
        public string ExceptionMessage
        {
            get { return _ExceptionMessage; }
            set
            {
                // The setter ignores null or whitespace values and keeps the previous message.
                // Otherwise it splits on "ERROR", drops empty pieces, and keeps only the first
                // remaining piece prefixed with "ERROR ". Example: "ERROR: a ERROR: b" becomes
                // "ERROR : a ", and "abc" becomes "ERROR abc". The else branch runs only when the
                // value consists of nothing but repeated "ERROR".
                if (!string.IsNullOrWhiteSpace(value))
                {
                    string[] exp = value.Split(new[] { "ERROR" }, StringSplitOptions.RemoveEmptyEntries);
                    if (exp.Length > 0)
                        _ExceptionMessage = "ERROR " + exp[0];
                    else
                        _ExceptionMessage = value;
                }
            }
        }

        /// <summary>
        /// Méthode pour recupérer la source des données de la requête sql
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="query">requête sql</param>
        /// <param name="provider">fournisseur des données ( vide pour le choix par défaut) 
        /// <para>Options System.Data.OdbcSqlClient pour SqlSERVER
        ///  "System.Data.OleDb" ou "System.Data.Odbc" pour MsAccess et Dbase
        ///  "Npgsql" pour Postgre SQL(PostgreSQLAPI-WOW6432)
        ///  "MySql.Data.MySqlClient" pour MySQL(MySQl API)</para></param>
        /// <returns>retourne un dataset qui contient les resultats de la requête</returns>
        public DataSet GetDataSource(string connectionString = "", string query = "", string provider = "System.Data.Odbc")
        {
            // Returns a DataSet holding one table named QueryResult, or null when opening the
            // connection or running the query throws; the exception text is then stored through
            // ExceptionMessage. The provider invariant name must be registered with
            // DbProviderFactories, otherwise GetFactory throws outside these try blocks.
            DataSet dsQuery = new DataSet();

            using (DbConnection dbConnection = DbProviderFactories.GetFactory(provider).CreateConnection())
            {
                dbConnection.ConnectionString = connectionString;
                //Open the connexion
                try
                {
                    dbConnection.Open();

                }
                catch (Exception e)
                {
                    dbConnection.Close();
                    ExceptionMessage = e.Message;
                    return null;
                }
                using (DbCommand dbCommand = dbConnection.CreateCommand())
                {
                    try
                    {
                        dbCommand.CommandText = query;
                        // CommandTimeout is in seconds, so a query may run up to 15 minutes before
                        // failing.
                        dbCommand.CommandTimeout = 900;
                        //Open adapter 
                        using (DbDataAdapter dbDataAdapter = DbProviderFactories.GetFactory(provider).CreateDataAdapter())
                        {
                            //Get data from dataBase
                            dbDataAdapter.SelectCommand = dbCommand;
                            dbDataAdapter.Fill(dsQuery, "QueryResult");

                        }

                    }
                    catch (Exception e)
                    {
                        // When the query fails, the command is cancelled and the connection closed
                        // before null is returned.
                        dbCommand.Cancel();
                        dbConnection.Close();
                        ExceptionMessage = e.Message;
                        return null;
                    }
                }
                //Close the connexion
                dbConnection.Close();

            }
            return dsQuery;
        }

        /// <summary>
        /// Get the expression to add on query whith condition where
        /// </summary>
        /// <param name="dbImplementation">DB implimented by the connection string</param>
        /// <param name="field">The field on which we apply the condition</param>
        /// <param name="days">Number of days that we substract to the day</param>
        /// <returns></returns>
        public string GetSqlDate(DbImplementation dbImplementation, string field, int days)
        {
            // Builds a condition requiring field to be later than now minus days, in each
            // dialect's syntax. Field and days are inserted as text, so field must already be a
            // valid column expression. Example with field EventTime and 7 days: SQLServer gives
            // "EventTime > GETDATE() - 7", MySQL gives "EventTime > DATE_SUB(NOW(), INTERVAL 7
            // DAY)", and Other or any unlisted value gives "EventTime > DATE() - 7".
            switch (dbImplementation)
            {
                case (DbImplementation.SQLServer):
                    return string.Format("{0} > GETDATE() - {1}", field, days);
                case (DbImplementation.MySQL):
                    return string.Format("{0} > DATE_SUB(NOW(), INTERVAL {1} DAY)", field, days);

                case (DbImplementation.Other):
                default:
                    return string.Format("{0} > DATE() - {1}", field, days);

            }

        }
        /// <summary>
        /// Get the partitial sring of the detail
        /// </summary>
        /// <param name="search"></param>
        /// <param name="containsValue"></param>
        /// <returns></returns>
        public string GetDetailFilter(string search, string containsValue)
        {
            // Finds the first '|'-separated part that contains containsValue and returns that part
            // with every occurrence of it removed, or null when no part matches. Example:
            // ("PAGES:2|OU:Sales", "OU:") gives "Sales".
            List<string> searchList = search.Split('|').ToList();
            string rtuList = searchList.FirstOrDefault(s => s.Contains(containsValue));
            if (rtuList != null)
            {
                return rtuList.Replace(containsValue, "");
            }

            return null;

        }

        public string GetEventType(int eventId)
        {
            // Uses index 1 of the array from TranslateEventType as the description text, then
            // matches it with the string overload.
            var eventDescriptionFrEn = EnumTranlater.TranslateEventType(eventId);
            String eventDescription = eventDescriptionFrEn[1];
            return GetEventType(eventDescription);
        }

        public string GetEventType(string eventDescription)
        {
            // Compares the description with resource strings, which resolve through the current UI
            // culture set in OnActionExecuting. Text that matches none of them gives an empty
            // string.
            if ((eventDescription == ObtaTia.UserLockLibrary.Properties.Resources.LogonDeniedWindows) || (eventDescription == ObtaTia.UserLockLibrary.Properties.Resources.LogonDeniedUserLock))
            {
                return "denied";
            }
            else if (eventDescription == ObtaTia.UserLockLibrary.Properties.Resources.Lock)
            {
                return "lock";
            }
            else if (eventDescription == ObtaTia.UserLockLibrary.Properties.Resources.Unlock)
            {
                return "unlock";
            }
            else if ((eventDescription == ObtaTia.UserLockLibrary.Properties.Resources.SuccessfulLogon) || (eventDescription == ObtaTia.UserLockLibrary.Properties.Resources.Connected))
            {
                return "logon";
            }
            else if ((eventDescription == ObtaTia.UserLockLibrary.Properties.Resources.Logoff) || (eventDescription == ObtaTia.UserLockLibrary.Properties.Resources.Disconnected))
            {
                return "logoff";
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Method that parse checkbox inputs
        /// </summary>
        /// <param name="input">The input to parse.</param>
        /// <returns></returns>
        public bool ParseCheckbox(String input)
        {
            // Accepts the values a checked box can post: "true,false" from the MVC CheckBox helper
            // together with its hidden field, and "on" from a plain checkbox with no value. The
            // comparison is case-sensitive, so "True" gives false.
            if (String.IsNullOrEmpty(input))
                return false;
            else if (input == "true,false" || input == "true" || input == "on" || input == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Wraps the arguments in a DropDownProperty model and renders the partial of the same
        /// name.
        /// </summary>
        public ActionResult DropDownProperty(String Label, String PropertyName, String SelectedValue, Boolean Disabled, List<DropDownItem> Items)
        {
            DropDownProperty dropDownProperty = new DropDownProperty(Label, PropertyName, SelectedValue, Disabled, Items);
            return PartialView("DropDownProperty", dropDownProperty);
        }

        public ActionResult DropDownSessionTypes(SessionType selectedSessions, String gridName, Boolean hasError)
        {
            DropDownSessionTypes dropDownTypes = new DropDownSessionTypes(selectedSessions, gridName, hasError);
            return PartialView("DropDownSessionTypes", dropDownTypes);
        }

        public ActionResult GetOrganizationalUnit()
        {
            // Turns slash-separated OU paths into a nested <ul>/<li> tree. First, each new prefix
            // of each key is recorded once with its depth, 0 for the first segment, along with a
            // value when the prefix is the whole key. Example: key "A/B/C" records "A" at 0, "A/B"
            // at 1 and "A/B/C" at 2 with the key's value.
            SortedList<String, String> ouList = ComputerBrowser.GetOrganizationalUnits();
            Dictionary<String, Int32> parseList = new Dictionary<string, Int32>();
            Dictionary<String, String[]> parseListName = new Dictionary<string, String[]>();

            foreach (KeyValuePair<String, String> lst in ouList)
            {
                String builder = String.Empty;
                String[] lstSplit = lst.Key.Split('/');
                for (int i = 0; i < lstSplit.Length; i++)
                {
                    if (builder == "")
                        builder = lstSplit[i];
                    else
                        builder = builder + "/" + lstSplit[i];

                    if (!parseList.Keys.Contains(builder))
                    {
                        parseList.Add(builder, i);
                        String value = (i == (lstSplit.Length - 1)) ? lst.Value : "";
                        parseListName.Add(builder, new String[] { lstSplit[i], value });
                    }
                }
            }
            String resultHtml = String.Empty;

            if (parseList.Count > 0)
            {

                resultHtml = "<ul class='root'>";
                int lastNb = -1;
                String ouName = "";
                foreach (KeyValuePair<String, Int32> ou in parseList)
                {
                    // Nodes with a recorded value become a link carrying that value in
                    // data-filter. All such links share the id selected-ou and
                    // data-default='true'. Names and values are inserted without HTML encoding.
                    ouName = string.Format("{0}", parseListName[ou.Key][0]);
                    if (!string.IsNullOrWhiteSpace(parseListName[ou.Key][1]))
                    {
                        ouName = string.Format("<a id='selected-ou' data-filter='{0}' {1}>" + ouName + "</a>", parseListName[ou.Key][1], "data-default='true'");
                    }

                    // lastNb holds the previous node's depth. A new top-level node closes the open
                    // nested lists before starting a root item. Deeper nodes open a <ul>,
                    // same-depth nodes close the previous <li>, and shallower nodes close one list
                    // level. Example: depths 0,1,2,1 emit a root item, then <ul><li>, <ul><li>,
                    // and </ul></li><li>.
                    if (ou.Value == 0 && lastNb != -1)
                    {
                        for (int i = 0; i < lastNb; i++)
                        {
                            resultHtml += "</li></ul>";
                        }
                        resultHtml = resultHtml + "</li><li><span class='root'>" + ouName + "</span>";
                    }
                    else if (ou.Value == 0)
                    {
                        resultHtml = resultHtml + "<li><span class='root'>" + ouName + "</span>";
                    }
                    else
                    {
                        //Up
                        if (ou.Value > lastNb)
                        {
                            resultHtml = resultHtml + "<ul><li>" + ouName;
                        }
                        //Same 
                        else if (ou.Value == lastNb)
                        {
                            resultHtml = resultHtml + "</li><li>" + ouName;
                        }
                        //Down
                        else if (ou.Value < lastNb)
                        {
                            resultHtml = resultHtml + "</ul></li><li>" + ouName;
                        }

                    }
                    lastNb = ou.Value;
                }

                // After the loop, one </ul> is added for each level of the last node's depth, then
                // the last item and the root list are closed.
                for (int i = 0; i < lastNb; i++)
                {
                    resultHtml += "</ul>";
                }

                resultHtml += "</li></ul>";
            }
            // With no OUs the response is empty content.
            return Content(resultHtml);
        }

        /// <summary>
        /// Get filter folder string in String
        /// </summary>
        public string UserFolder
        {
            get
            {
                string folder = string.Format(@"\ObtaTia\UserLock\WebData\UserSettings\Filters-{0}\", this.HttpContext.User.Identity.Name.Replace("\\", ""));
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + folder;
            }
        }
        /// <summary>
        /// Returns an empty string instead of null when no filter file is found.
        /// </summary>
        public string LoadFilterToString(string fileName)
        {
            FilterResult filterOneString = LoadFilter(fileName);
            if (filterOneString == null)
            {
                return "";
            }
            return LoadFilterToString(filterOneString);
        }

        public string LoadFilterToString(FilterResult filterResult)
        {
            // Joins the filter into one '|'-separated string of KEY:value parts, from which
            // GetDetailFilter can pick one part; GetDetailFilter(s, "OU:") returns the Ou value.
            // Null fields appear as empty text.
            return string.Format("PAGES:{0}|FILTER:{1}|TYPE:{2}|STATUS:{3}|ROLES:{4}|OU:{5}|SEARCH:{6}", filterResult.PageNumber, filterResult.PredefinedFilter, filterResult.Type, filterResult.Status, filterResult.Roles, filterResult.Ou, filterResult.Search);
        }

        /// <summary>
        /// Load filter in json file
        /// </summary>
        /// <param name="fileName">fileName can be session/alert/machine</param>
        public FilterResult LoadFilter(string fileName)
        {
            //Get folder in folder enum
            string usrPath = UserFolder;

            // Looks for a file named <fileName>Filters.json and reads it only when exactly one
            // match is found. The method returns null when the folder or file is missing or the
            // file is blank.
            if (Directory.Exists(UserFolder))
            {
                //Get file that contain fileName + DetailsFilter + ".Json"
                IEnumerable<string> directory = Directory.EnumerateFiles(usrPath, fileName + "Filters.json");

                if (directory.Count<string>() == 1)
                {
                    //Get first file
                    string file = directory.FirstOrDefault<string>();
                    //Decode json file
                    string json = System.IO.File.ReadAllText(file, Encoding.UTF8);

                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        return JsonConvert.DeserializeObject<FilterResult>(json);
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Saves a filter with status, roles and ou left null.
        /// </summary>
        public void SaveFilter(string fileName, int pageNb, string predefinedFilter, string type)
        {
            SaveFilter(fileName, pageNb, predefinedFilter, type, null, null, null);
        }
        /// <summary>
        /// Save filter in json file
        /// </summary>
        /// <param name="fileName">Filename can be session/alert/machine</param>
        /// <param name="pageNb">Page number in the grid</param>
        /// <param name="predefinedFilter">predefined filter chosen</param>
        /// <param name="type">type's filter chosen</param>
        public void SaveFilter(string fileName, int pageNb, string predefinedFilter, string type, string status, string roles, string ou)
        {
            // A name with invalid file-name characters writes nothing and returns quietly. A null
            // name becomes empty, passes this check, and produces a file named Filters.json.
            if ((fileName ?? string.Empty).IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return;
            }

            // A Filter is written, while LoadFilter reads the file back as FilterResult; Search is
            // not set here.
            Filter filterResult = new Filter();
            filterResult.PageNumber = pageNb;
            filterResult.PredefinedFilter = predefinedFilter;
            filterResult.Type = type;
            filterResult.Status = status;
            filterResult.Roles = roles;
            filterResult.Ou = ou;

            //Get folder in folder enum
            string usrPath = UserFolder;

            if (!Directory.Exists(UserFolder))
            {
                Directory.CreateDirectory(UserFolder);
            }

            string filePath = string.Format("{0}{1}Filters.json", usrPath, fileName);
            bool fileExists = System.IO.File.Exists(filePath);
            // Any existing file is deleted and then rewritten, so the latest call fully replaces
            // the previous filter.
            if (fileExists)
            {
                System.IO.File.Delete(filePath);
            }

            //Save in Json file
            using (StreamWriter sw = System.IO.File.CreateText(filePath))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(sw, filterResult);
            }
        }
        #endregion

        #region Json methode
        [HttpPost]
        public ActionResult UnblockAUser(Boolean refresh = false, Int32 widthBrowser = 0, String option = "")
        {
            // Acts only for AJAX posts with a non-empty option, the user name. It always returns
            // an empty JSON object, whether or not the call was made, and refresh and widthBrowser
            // are not used.
            if (Request.IsAjaxRequest() && !string.IsNullOrEmpty(option))
            {
                this.UserLockServer.UnblockAUser(option);
            }
            return Json(new { });
        }

        /// <summary>
        /// Block a user
        /// </summary>
        /// <param name="refresh"></param>
        /// <param name="widthBrowser"></param>
        /// <param name="option">The user to be blocked.</param>
        /// <param name="option2"></param>
        /// <param name="closeAllSessions">Whether all sessions should be logged off immediately.</param>
        /// <param name="permanentPAToCreate">Whether a permanent protected account should be created for the user.</param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult BlockAUser(Boolean refresh = false, Int32 widthBrowser = 0, String option = "", String option2 = "", Boolean closeAllSessions = false, Boolean permanentPAToCreate = false)
        {
            // The library call takes its arguments in a different order from this action's
            // parameters: option, permanentPAToCreate, option2, closeAllSessions.
            if (Request.IsAjaxRequest() && !string.IsNullOrEmpty(option))
            {
                this.UserLockServer.BlockAUser(option, permanentPAToCreate, option2, closeAllSessions);
            }
            return Json(new { });
        }

        [HttpPost]
        public ActionResult DeleteAProtectedAccount(Boolean refresh = false, Int32 widthBrowser = 0, String option = "")
        {
            if (Request.IsAjaxRequest() && !string.IsNullOrEmpty(option))
            {
                // Looks up the account by exact name in the server's ProtectedAccounts list. When
                // none matches, nothing is deleted and the response is still an empty JSON object.
                ObtaTia.UserLockLibrary.ProtectedAccount protectedAccount = UserLockServer.ProtectedAccounts.Find(p => p.Name == option);
                if (protectedAccount != null)
                {
                    UserLockServer.DeleteProtectedAccount(protectedAccount);
                }
            }
            return Json(new { });
        }
        #endregion
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            string culture = string.Empty;

            try
            {
                // Takes the culture from the first Accept-Language entry: the text before ';',
                // then before ',', then its first two characters. Example: "fr-FR,fr;q=0.9" gives
                // "fr". A missing header, or an entry shorter than two characters, throws inside
                // the try and leaves culture empty. Anything other than fr falls back to en.
                string ab = Request.ServerVariables["HTTP_ACCEPT_LANGUAGE"].Split(';')[0];
                culture = ab.Split(',')[0].Substring(0, 2);
            }
            catch
            {
            }

            if (culture != "fr")
            {
                culture = "en";
            }

            // CreateSpecificCulture turns fr or en into a specific culture such as fr-FR, so the
            // neutral check passes. Both the formatting culture and the resource lookup culture
            // are then set for this thread before the action runs.
            var ci = CultureInfo.CreateSpecificCulture(culture);
            if (ci != null && !ci.IsNeutralCulture)
            {
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
            }

            base.OnActionExecuting(filterContext);
        }

        #region Enum

        /// <summary>
        /// -1 marks a device type that Initialize did not recognise.
        /// </summary>
        public enum DeviceTypeEnum
        {
            None = -1,
            Desktop = 0,
            Tablet = 1,
            Phone = 2
        }

        #endregion enum
    }
}
