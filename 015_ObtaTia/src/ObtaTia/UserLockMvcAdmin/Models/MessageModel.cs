/*
 * Tracks the progress of an asynchronous server operation for display, and defines flat types to
 * return it. Notification records the start time on construction and holds the task, the expected
 * item count, the per-item results received and a '|'-separated list of item identifiers. Reading
 * Success or Error recounts the results, tidies their Details text and shrinks ItemList to the
 * identifiers still without a result. Reading ItemRemainCount stamps DateStop once every item has
 * answered. NotificationResult and TaskAsyncResult are plain settable types with no logic.
 */
using ObtaTia.UserLockLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace ObtaTia.UserLockMvcAdmin.Models
{
    using OperationType = ObtaTia.UserLockLibrary.UserLockServer.OperationType;
    using TaskAsync = ObtaTia.UserLockLibrary.UserLockServer.TaskAsync;
    using Properties = ObtaTia.UserLockLibrary.Properties;

    public class Notification
    {
        #region Ctor
        /// <summary>
        /// Recomputed on every read of Success or Error, so they reflect the current results but
        /// cost a full pass each time.
        /// </summary>
        private int _Success;
        private int _Error;
        private List<UserLockServer.TaskAsyncResult> _TaskAsyncResultAction = new List<UserLockServer.TaskAsyncResult>();

        /// <summary>
        /// Both dates start at MinValue. The constructor replaces DateStart; DateStop changes only
        /// when ItemRemainCount is read with zero items left.
        /// </summary>
        private System.DateTime _DateStart = System.DateTime.MinValue;
        private System.DateTime _DateStop = System.DateTime.MinValue;

        public Notification()
        {
            this._DateStart = DateTime.Now;
        }
        #endregion

        #region Property
        /// <summary>
        /// Gets the identifier of a task asynchronous.
        /// </summary>
        public int Identifier
        {
            get
            {
                // Returns -1 while no task has been assigned, and Type below does the same.
                if (this.TaskAsyncAction == null)
                    return -1;
                return this.TaskAsyncAction.Identifier;
            }
        }

        /// <summary>
        /// Gets the type of a task asynchronous.
        /// </summary>
        public int Type
        {
            get
            {
                if (this.TaskAsyncAction == null)
                    return -1;
                return (int)this.TaskAsyncAction.Type;
            }
        }
        public OperationType AsyncAction { get; set; }
        public string AsyncActionText
        {
            get
            {
                // Two-stage template. The first Format fills the verb and noun and turns {{0}} and
                // {{1}} into placeholders; the second fills the count and plural suffix. For
                // example, LockAnySession with ItemCount 3 gives the Lock resource, then 3, then
                // the Session resource followed by s.
                string result = "{0} {{0}} {1}{{1}}";
                switch (this.AsyncAction)
                {
                    case OperationType.LockAnySession:
                        result = string.Format(result, Properties.Resources.Lock, Properties.Resources.Session);
                        break;
                    case OperationType.LogoffAnySession:
                        result = string.Format(result, Properties.Resources.Logoff, Properties.Resources.Session);
                        break;
                    case OperationType.ResetAnySession:
                        result = string.Format(result, Properties.Resources.Reset, Properties.Resources.Session);
                        break;
                    case OperationType.SendPopup:
                        result = string.Format(result, Properties.Resources.Send, Properties.Resources.Message);
                        break;
                    case OperationType.InstallAnyAgent:
                        result = string.Format(result, Properties.Resources.Install, Properties.Resources.Agent);
                        break;
                    case OperationType.UninstallAnyAgent:
                        result = string.Format(result, Properties.Resources.Uninstall, Properties.Resources.Agent);
                        break;
                    case OperationType.Reboot:
                        result = string.Format(result, Properties.Resources.Reboot, Properties.Resources.Machine);
                        break;
                    case OperationType.Shutdown:
                        result = string.Format(result, Properties.Resources.Shutdown, Properties.Resources.Machine);
                        break;
                    case OperationType.WakeUp:
                        result = string.Format(result, Properties.Resources.WakeUp, Properties.Resources.Machine);
                        break;
                    // Operation types not listed above use the Unknown and Action resources.
                    default:
                        result = string.Format(result, Properties.Resources.Unknown, Properties.Resources.Action);
                        break;
                }
                // The suffix is "s" only when ItemCount is above 1, so 0 and 1 stay singular.
                return string.Format(result, this.ItemCount, this.ItemCount > 1 ? "s" : "");
            }
        }
        public int ItemCount { get; set; }
        public int ItemRemainCount
        {
            get
            {
                // DateStop takes the clock time when this getter is read with nothing left. Each
                // later read at zero moves it forward again, so it records when completion was
                // observed, not when the last result arrived.
                if (this.ItemCount - this._TaskAsyncResultAction.Count == 0)
                    this._DateStop = System.DateTime.Now;

                return this.ItemCount - this._TaskAsyncResultAction.Count;
            }
        }
        public TaskAsync TaskAsyncAction { get; set; }
        public List<UserLockServer.TaskAsyncResult> TaskAsyncResultAction
        {
            get { return _TaskAsyncResultAction; }
            // Replaces the list as a whole; counts and remaining items follow the new list on
            // their next read.
            set { this._TaskAsyncResultAction = value; }
        }
        public int Success
        {
            get
            {
                // Each read reruns AnalyseResult, which also rewrites ItemList and the results'
                // Details text.
                this.AnalyseResult();
                return this._Success;
            }
        }

        public int Error
        {
            get
            {
                this.AnalyseResult();
                return this._Error;
            }
        }

        public DateTime DateStart
        {
            get { return _DateStart; }
        }

        public DateTime DateStop
        {
            get { return _DateStop; }
        }
        /// <summary>
        /// Gets the user that has sent the message.
        /// </summary>
        public string User { get; set; }
        #endregion

        #region function
        /// <summary>
        /// ItemList must be set before this runs, because the full list is split on '|'. An empty
        /// ItemList yields one empty entry.
        /// </summary>
        private void AnalyseResult()
        {
            this._Error = this._Success = 0;
            List<string> listItem = new List<string>(this._ItemListAll.Split('|'));
            bool remove;
            int j;
            string item;
            string key;
            foreach (UserLockServer.TaskAsyncResult item_result in this.TaskAsyncResultAction)
            {
                if (item_result.State)
                {
                    this._Success++;
                }
                else
                {
                    this._Error++;
                }

                // Details must not be null and is edited in place on the stored result objects: a
                // leading " ," or ", " is cut and CRLF becomes an HTML line break.
                if (item_result.Details.StartsWith(" ,") || item_result.Details.StartsWith(", "))
                    item_result.Details = item_result.Details.Substring(2);

                item_result.Details = item_result.Details.Replace("\r\n", "<br />");
                // An exact key match removes that one identifier; otherwise the loop below
                // compares only the text before the first comma.
                remove = listItem.Remove(item_result.Key);
                if (!remove)
                {
                    // Scans from the end and removes at most one entry. For example, key "PC01,a"
                    // matches item "PC01,b" because both cut to "PC01"; a comma at position 0 is
                    // not treated as a separator.
                    for (j = listItem.Count - 1; j >= 0; j--)
                    {
                        item = listItem[j];
                        if (item.IndexOf(',') > 0)
                            item = listItem[j].Remove(item.IndexOf(','));
                        key = item_result.Key;
                        if (key.IndexOf(',') > 0)
                            key = key.Remove(key.IndexOf(','));
                        if (item == key)
                        {
                            listItem.RemoveAt(j);
                            break;
                        }
                    }
                }
            }
            // ItemList now holds the identifiers with no matching result, while _ItemListAll keeps
            // the full list for the next recount.
            this._ItemList = string.Join("|", listItem.ToArray());
        }
        #endregion

        /// <summary>
        /// Gets or sets the list of Identifier item that not stored in a server.
        /// </summary>
        public string ItemList
        {
            get { return _ItemList; }
            // Stores the value as both the full list and the remaining list; AnalyseResult later
            // narrows only the remaining one.
            set { this._ItemList = this._ItemListAll = value; }
        }
        private string _ItemList;
        private string _ItemListAll;
    }

    /// <summary>
    /// Settable counterpart of Notification's readable state with no computed members, so each
    /// value changes only when assigned.
    /// </summary>
    public class NotificationResult
    {
        /// <summary>
        /// Gets the identifier of a task asynchronous.
        /// </summary>
        public int Identifier { get; set; }

        /// <summary>
        /// Gets the type of a task asynchronous.
        /// </summary>
        public int Type { get; set; }
        public OperationType AsyncAction { get; set; }
        public string AsyncActionText { get; set; }
        public int ItemCount { get; set; }
        public int ItemRemainCount { get; set; }
        public string ItemList { get; set; }
        /// <summary>
        /// TaskAsyncResult here resolves to the class declared below in this namespace, not
        /// UserLockServer.TaskAsyncResult, so Notification's list cannot be assigned here without
        /// converting each item.
        /// </summary>
        public IList<TaskAsyncResult> TaskAsyncResultAction { get; set; }
        /// <summary>
        /// Gets the number of item in success.
        /// </summary>
        public int Success { get; set; }

        /// <summary>
        /// Gets the number of item in error.
        /// </summary>
        public int Error { get; set; }

        /// <summary>
        /// Gets the start date of an asynchronous operation.
        /// </summary>
        public DateTime DateStart { get; set; }

        /// <summary>
        /// Gets the stop date of an asynchronous operation.
        /// </summary>
        public DateTime DateStop { get; set; }
        /// <summary>
        /// Gets the user that has sent the message.
        /// </summary>
        public string User { get; set; }
    }
    /// <summary>
    /// Holds the key, success flag and detail text that Notification reads from the server-side
    /// result type, as a separate settable class.
    /// </summary>
    public class TaskAsyncResult
    {
        public string Key { get; set; }
        public bool State { get; set; }
        public string Details { get; set; }
    }
}
