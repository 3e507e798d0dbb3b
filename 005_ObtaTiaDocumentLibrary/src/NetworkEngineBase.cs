/*
 * Expands network targets (single computers, IPv4 ranges, domains and organizational units) into
 * individual computer items and queues each one on a connection thread pool that a derived class
 * supplies. PrepareComputerList does the expansion and counts every queued item in _StartedItems.
 * As workers report back, ScanNotification lowers that count, and once it reaches zero with
 * _Prepared set it calls Stop. Domain and OU targets are searched over LDAP, and only domains fall
 * back to the native browser API. Failures go to an optional progress form, and the counters are
 * changed under lock(this).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.DocumentLibrary.Forms;
using NativeLibrary;

namespace ObtaTia.DocumentLibrary
{
    public abstract class NetworkEngineBase
    {
        #region Members

        #region Variables

        /// <summary>
        /// Nothing in this class sets this flag. ScanNotification treats the run as complete only
        /// when the flag is true and the started count has dropped to zero.
        /// </summary>
        protected bool _Prepared;
      
        //Id generator for WorkerThread
        protected volatile int _StartedItems;
        /// <summary>
        /// Set to the started count once PrepareComputerList has queued every target;
        /// RemainingItems counts down from it.
        /// </summary>
        protected int _SubmittedItems;
        /// <summary>
        /// Incremented once for every Error notification in ScanNotification.
        /// </summary>
        protected volatile int _Errors;
        /// <summary>
        /// Counts items that AddItem skipped because the pool had already seen them, plus workers
        /// that report the Avoided state.
        /// </summary>
        protected volatile int _Avoided;

        #endregion  

        //Abstracts
        public abstract NetworkItem[] TargetItems { get; }
        /// <summary>
        /// AddItem asks this pool whether a name is new and then hands each item to its Produce
        /// method; the base Stop stops it.
        /// </summary>
        public abstract ConnectionThreadPool ConnectionThreadPool { get; }
        /// <summary>
        /// May be null, and every UI call below checks for null and tolerates failures.
        /// </summary>
        public abstract IProgressForm ProgressForm { get; }

        /// <summary>
        /// Get computer list from domain. This will be the old method which is only available with Windows API.
        /// </summary>
        /// <param name="domainname"></param>
        private void GetDomainComputerList(string domainname)
        {
            var computerList = new List<string>();

            // The native call fills computerList in place; failures surface as DomainException,
            // which the caller turns into progress errors.
            ComputerBrowser.RetrieveComputerFromDomain(domainname, computerList);

            foreach (var computerName in computerList)
            {
                // The same name is passed as both display name and NetBIOS name, so AddItem's
                // duplicate check applies to these items too.
                var netComputerItem = new NetComputerItem(computerName, computerName);
                AddItem(netComputerItem);
            }
        }

        /// <summary>
        /// Get computer list from ldap source
        /// </summary>
        /// <param name="source">Source items, can be domain, or an organizational unit</param>
        /// <param name="isOrganizationUnit">Is the current source item an organizational unit</param>
        private void GetComputerList(string source, bool isOrganizationUnit)
        {
            // Any failure in the LDAP path, including a missing property on a result, ends up in
            // the catch block below.
            try
            {
                //Use LDAP Search Engine
                var directoryEntry = new System.DirectoryServices.DirectoryEntry() { Path = string.Format("LDAP://{0}", source) };

                var search = new System.DirectoryServices.DirectorySearcher(directoryEntry);

                // Keeps computer objects and drops any whose userAccountControl has bit value 2
                // set, using the bitwise-AND matching rule; Active Directory uses that bit to mark
                // disabled accounts.
                search.Filter = "(&(objectCategory=Computer)(!(userAccountControl:1.2.840.113556.1.4.803:=2)))";
                // A non-zero PageSize makes the searcher fetch results in pages of 100 rather than
                // stopping at the server's single-response limit.
                search.PageSize = 100;
                search.CacheResults = false;

                search.PropertiesToLoad.Add("sAMAccountName");

                search.PropertiesToLoad.Add("dNSHostName");

                search.SearchScope = System.DirectoryServices.SearchScope.Subtree;

                using (var searchResults = search.FindAll())
                {
                    foreach (System.DirectoryServices.SearchResult searchResult in searchResults)
                    {
                        var entry = searchResult.GetDirectoryEntry();

                        // This value is null when the computer has no DNS host name, which the
                        // fallback below handles.
                        var dnsName = (string)entry.Properties["dNSHostName"].Value;

                        // Computer account names end in "$", so for example "PC01$" becomes
                        // "PC01".
                        var netBIOSName = entry.Properties["sAMAccountName"].Value.ToString().Replace("$", "");

                        var resultComputerName = string.IsNullOrEmpty(dnsName) ? netBIOSName : dnsName;

                        var netComputerItem = new NetComputerItem(resultComputerName, netBIOSName);
                        AddItem(netComputerItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only domain sources get a second attempt through the native API; OU paths have
                // no equivalent, so their error is recorded directly.
                if (!isOrganizationUnit)
                {
                    try
                    {
                        GetDomainComputerList(source);
                    }
                    catch (DomainException ldapEx)
                    {
                        // Step 0 and step 1 become progress errors, and any other step is rethrown
                        // out of PrepareComputerList.
                        if (ldapEx.Step == 0) InsertError(source, "Domain controller not found", string.Empty);
                        else if (ldapEx.Step == 1) InsertError(source, "Failed to retrieve computers", string.Format("Domain controller : {0} Error: {1}  {2}", ldapEx.Info, ldapEx.Error, ldapEx.ErrorDescription));
                        else throw;
                    }
                }
                else
                {
                    Trace.WriteLine(ex.Message, "GetComputerList");
                    InsertError(source, "Failed to retrieve computers", ex.Message);
                }

            }

        }

        protected void PrepareComputerList()
        {
            // Native debug popups stay enabled only when the single target is a plain computer.
            if (TargetItems != null && TargetItems.Length > 1 || TargetItems.Length == 1 && !(TargetItems[0] is NetComputerItem))
            {
                NativeLibrary.Connection.DisableDebugPopup = true;
            }

            foreach (var networkItem in TargetItems)
            {
                if (networkItem is NetComputerItem)
                {
                    AddItem((NetComputerItem)networkItem);
                }
                else if (networkItem is NetIpRangeItem)
                {
                    var ipRangeItem = (NetIpRangeItem)networkItem;
                    for (var ip = ipRangeItem.Ipv4From; ip <= ipRangeItem.Ipv4To; ip++)
                    {
                        var netComputerItem = new NetComputerItem(NetIpRangeItem.Ipv4ToString(ip));
                        netComputerItem.FromIpRange = true;
                        AddItem(netComputerItem);
                    }
                }
                else if (networkItem is NetDomainItem)
                {
                    var domainItem = (NetDomainItem)networkItem;
                    var domainName = domainItem.NetBIOSName;
                    // Domains are searched by NetBIOS name, with a fallback to the native browser
                    // if LDAP fails.
                    GetComputerList(domainName, false);
                }
                else if (networkItem is NetOuItem)
                {
                    var ouItem = (NetOuItem)networkItem;
                    // OUs are searched by distinguished name over LDAP only.
                    GetComputerList(ouItem.DistinguishName, true);
                }
            }

            // Records how many items were counted as started by the end of queuing.
            _SubmittedItems = _StartedItems;
        }

        public int StartedItems
        {
            get { return _StartedItems; }
        }

        public int SubmittedItems
        {
            get { return _SubmittedItems; }
        }

        public int RemainingItems
        {
            // Returns the live _StartedItems counter, which ScanNotification decrements as items
            // finish.
            get { return _StartedItems; }
        }

        public int Errors
        {
            get { return _Errors; }
        }

        public int Avoided
        {
            get { return _Avoided; }
        }

        private void AddItem(NetComputerItem netComputerItem)
        {

            //If already exists duplicated item and if it is in avoidable duration, ignore
            if (!string.IsNullOrEmpty(netComputerItem.NetBIOSName))
            {
                // Items without a NetBIOS name skip this check and are always queued.
                if (!ConnectionThreadPool.IsNew(netComputerItem.NetBIOSName, false))
                {
                    _Avoided++;
                    return;
                }
            }

            // The count goes up before Produce, so a worker that finishes quickly cannot take the
            // counter to zero before its own item has been counted.
            lock (this) _StartedItems++;
            ConnectionThreadPool.Produce(netComputerItem);
        }

        public void InsertError(string item, string step, string message)
        {
            try
            {
                if (ProgressForm != null) ProgressForm.InsertProgressError(item, step, message);
            }
            catch
            {
                /*UI may not be loaded*/
            }
        }

        public void SetProgressTitle(string title)
        {
            try
            {
                if (ProgressForm != null) ProgressForm.SetProgressTitle(title);
            }
            catch
            {
                /*UI may not be loaded*/
            }
        }


        /// <summary>
        /// Workers call this for each status change. It notifies the UI and InsertEvent, then
        /// decrements the started count only for final states: Error; Warning with Done;
        /// Information with Done, NotFiltered or RebootNeeded, where those Done-type states also
        /// need ActionNumber -1; and Avoided. For example, with three items started, two final
        /// Information notices and one Error leave the count at 0 and Errors at 1.
        /// </summary>
        protected void ScanNotification(ConnectionItem connectionItem, PooledWorkerThread.NotifyLevel notifyLevel)
        {
            try
            {
                if (ProgressForm != null)
                {
                    ProgressForm.ProgressNotification(connectionItem, notifyLevel);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

            InsertEvent(connectionItem, notifyLevel);

            // Marked as started even when the UI call above threw.
            connectionItem.IsStarted = true;

            var bCompleted = false;

            lock (this)
            {
                if (notifyLevel == PooledWorkerThread.NotifyLevel.Error)
                {
                    _StartedItems--;
                    _Errors++;
                }
                else if (notifyLevel == PooledWorkerThread.NotifyLevel.Warning && connectionItem.State == PooledConnectionThread.State.Done && connectionItem.ActionNumber == -1)
                {
                    _StartedItems--;
                }
                else if (notifyLevel == PooledWorkerThread.NotifyLevel.Information)
                {
                    if (
                        (connectionItem.State == PooledConnectionThread.State.Done || connectionItem.State == PooledConnectionThread.State.NotFiltered || connectionItem.State == PooledConnectionThread.State.RebootNeeded) 
                        && connectionItem.ActionNumber == -1)
                    {
                        _StartedItems--;
                    }
                    else if (connectionItem.State == PooledConnectionThread.State.Avoided)
                    {
                        _StartedItems--;
                        _Avoided++;
                    }
                }

                // The decision is taken inside the lock, so only a notification that actually sees
                // the count at zero triggers Stop.
                bCompleted = (_StartedItems == 0 && _Prepared);
            }

            //Because of design error, do not run Stop() in lock statement.
            if (bCompleted) Stop();
        }

        //to override in derived classes
        protected virtual void InsertEvent(ConnectionItem connectionItem, PooledWorkerThread.NotifyLevel notifyLevel)
        {
        }

        protected virtual void Stop()
        {

            // Derived classes can override this, and the base version only stops the pool.
            if (ConnectionThreadPool != null) ConnectionThreadPool.Stop();
        }

        /// <summary>
        /// Prefers the exception message over the item description; for a ping failure with an
        /// inner exception, the result looks like "Ping failed (inner message)".
        /// </summary>
        public static string GetErrorDescription(ConnectionItem connectionItem)
        {
            //UI logic should not be here
            var ex = connectionItem.Exception;
            var description = ex != null ? ex.Message : connectionItem.Description;

            var pingException = ex as PingException;
            if (pingException != null && pingException.InnerException != null)
            {
                description = description + string.Format(" ({0})", pingException.InnerException.Message);
            }
            
            return description;
        }

        public delegate void SetTitleRoutine(string title);

        #endregion
    }

}
