/*
 * Runs a batch of server operations through one ExecuteOperation call and reports progress to an
 * optional form. ProcessOperations turns each target into a key, maps the key to an
 * ObjectNotification and sends TableStarted. It then passes all keys to the server together with
 * an OperationNotify that shares the same dictionary. OperationNotify writes each per-key result
 * into its notification and forwards it as TableCompleted. On an exception, every registered
 * notification is sent as Aborted, and Completed follows unless the error is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.DatabaseManager;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.UserLockLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.DatabaseHelper;

namespace ObtaTia.UserLockLibrary.DatabaseManager
{
	/// <summary>
	/// Async Progress Information Engine.
	/// Provide all the methods to start operations and sending notification messages to user interface.
	/// </summary>
	internal class UserLockAsyncProgressEngine
	{
		private UserLockServer _UserLockServer;
		private UserLockAsyncProgressConfig _UserLockAsyncProgressConfig;
		private UserLockAsyncProgressForm _UserLockAsyncProgressForm;
		private Dictionary<string, ObjectNotification> _ObjectNotificationList;

		public UserLockAsyncProgressEngine(UserLockAsyncProgressConfig userLockAsyncProgressConfig)
		{
			_UserLockAsyncProgressConfig = userLockAsyncProgressConfig;
		}

		public void StartOperation(UserLockAsyncProgressForm userLockAsyncProgressForm)
		{
			ProcessOperations(userLockAsyncProgressForm, _UserLockAsyncProgressConfig.Operation);
		}

		/// <summary>
		/// The form receives these values as ints in declaration order, from Completed 0 to Aborted
		/// 3. The first three match UserLockProgressEngine.ProgressMessage.
		/// </summary>
		public enum ProgressMessage { Completed, TableCompleted, TableStarted, Aborted };
		private void ProcessOperations(UserLockAsyncProgressForm userLockAsyncProgressForm, UserLockServer.OperationType buildOperation)
		{
            // The server is created before the try, so a ServerConnection that is not a
            // UserLockPipe throws before any notification is sent.
            _UserLockServer = new UserLockServer(((UserLockPipe)_UserLockAsyncProgressConfig.ServerConnection).ServerName);

			try
			{
				_UserLockAsyncProgressForm = userLockAsyncProgressForm;
                _ObjectNotificationList = new Dictionary<string, ObjectNotification>();

                List<string> list = new List<string>();
                UserLockServer.SendPopupParams onOkMessage = new UserLockServer.SendPopupParams();
                UserLockServer.ShutdownParams onOkShutDown = new UserLockServer.ShutdownParams();

				foreach (object objOfList in _UserLockAsyncProgressConfig.ObjectList)
				{
					switch (buildOperation)
					{
						case UserLockServer.OperationType.LogoffAnySession:
						case UserLockServer.OperationType.LockAnySession:
						case UserLockServer.OperationType.ResetAnySession:
                        case UserLockServer.OperationType.SendPopup:
                            // Dictionary.Add throws on a second object with the same key. That
                            // exception lands in the catch and aborts the run.
                            list.Add(((Session)objOfList).UniversalKeyName);
                            _ObjectNotificationList.Add(((Session)objOfList).UniversalKeyName, new ObjectNotification(objOfList));
                            // The message and title are set for every session operation, but only
                            // SendPopup passes onOkMessage on. The title is empty when
                            // TitleMessage is disabled.
                            onOkMessage.Message = _UserLockAsyncProgressConfig.Message;
                            onOkMessage.Title = _UserLockAsyncProgressConfig.TitleMessage.Enabled ? _UserLockAsyncProgressConfig.TitleMessage.Value : "";
							break;
						case UserLockServer.OperationType.InstallAnyAgent:
						case UserLockServer.OperationType.UninstallAnyAgent:
                            // For Install and Uninstall each object must be a MachineState, keyed by
                            // KeyName.
                            list.Add(((MachineState)objOfList).KeyName);
                            _ObjectNotificationList.Add(((MachineState)objOfList).KeyName, new ObjectNotification(objOfList));
                            break;
						case UserLockServer.OperationType.Reboot:
                        case UserLockServer.OperationType.Shutdown:
						case UserLockServer.OperationType.WakeUp:
							// Machine operations send one command per machine name. With two
							// MachineState objects on the same machine, only the first is keyed,
							// though both still get TableStarted.
							if (!list.Contains(((MachineState)objOfList).MachineName))
							{
								list.Add(((MachineState)objOfList).MachineName);
								_ObjectNotificationList.Add(((MachineState)objOfList).MachineName, new ObjectNotification(objOfList));
							}
							break;
					}
					// Sent for every object, including any whose operation matches no case and so
					// gets no key and no result.
					NotifyProgress((int)ProgressMessage.TableStarted, new ObjectNotification(objOfList));
				}

                // SendPopup gets the popup parameters, and every other operation gets a default
                // ShutdownParams.
                _UserLockServer.ExecuteOperation(buildOperation, list.ToArray(), buildOperation == UserLockServer.OperationType.SendPopup ? (UserLockServer.IOperationParams)onOkMessage : onOkShutDown, new OperationNotify(_UserLockAsyncProgressForm, _ObjectNotificationList));
                
			}
			catch (Exception)
			{
				// If the loop failed part way, only the objects keyed so far receive Aborted.
				foreach (KeyValuePair<string, ObjectNotification> pair in _ObjectNotificationList)
				{
					NotifyProgress((int)ProgressMessage.Aborted, pair.Value);
				}
				// Without a form, the caller, such as GenerateDocuments, sees the exception; with
				// a form, it is swallowed.
				if (userLockAsyncProgressForm == null)
					throw;
			}
			finally
			{
				_UserLockServer.Dispose();
				_UserLockServer = null;
			}
			// Completed is sent after a failure too when a form is attached, so the form can close the run.
			NotifyProgress((int)ProgressMessage.Completed, null);
		}

		private void NotifyProgress(int message, Object data)
		{
			if (_UserLockAsyncProgressForm != null)
			{
				_UserLockAsyncProgressForm.NotifyProgress((int)message, this, data);
			}
		}
	}

    /// <summary>
    /// Receives per-key results from ExecuteOperation. It holds the engine's own dictionary, so
    /// each result's Key must be one the engine registered for the lookup to find a notification.
    /// </summary>
    public class OperationNotify : UserLockServer.IOperationNotify
    {
        UserLockServer.TaskAsync TaskAsync;
        UserLockAsyncProgressForm _UserLockAsyncProgressForm;
        private Dictionary<string, ObjectNotification> _ObjectNotificationList { get; set; }

        public OperationNotify(UserLockAsyncProgressForm userLockAsyncProgressForm, Dictionary<string, ObjectNotification> objectNotificationList)
        {
            _UserLockAsyncProgressForm = userLockAsyncProgressForm;
            _ObjectNotificationList = objectNotificationList;
        }

        public void OperationStarted(UserLockServer.TaskAsync taskAsync)
        {
            TaskAsync = taskAsync;
        }

        public void Notification(UserLockServer.TaskAsyncResult taskAsyncResult, int hits, int fails, int total)
        {
            ObjectNotification objectNotification = null;
            _ObjectNotificationList.TryGetValue(taskAsyncResult.Key, out objectNotification);
            objectNotification.Suceeded = taskAsyncResult.State;
            // Details passes through the Error setter, so a trailing HTF code becomes an article
            // reference before the form sees it.
            objectNotification.Error = taskAsyncResult.Details;
            NotifyProgress((int)UserLockAsyncProgressEngine.ProgressMessage.TableCompleted, objectNotification);
        }

        /// <summary>
        /// The sender given to the form here is this OperationNotify, not the engine that sends
        /// TableStarted, Aborted and Completed.
        /// </summary>
        private void NotifyProgress(int message, Object data)
        {
            if (_UserLockAsyncProgressForm != null)
            {
                _UserLockAsyncProgressForm.NotifyProgress((int)message, this, data);
            }
        }

    }

}
