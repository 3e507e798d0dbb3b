/*
 * Runs a batch one object at a time against a freshly created UserLockServer. For each object it
 * sends TableStarted, calls the server method chosen by BuildOperation, and stores the result and
 * the connection's LastMessage in an ObjectNotification. It then sends TableCompleted. After the
 * loop the server is disposed and Completed is sent. There is no catch, so an exception stops the
 * batch, skips Completed and reaches the caller.
 */
using System;
using System.Threading;

using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.DatabaseManager;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.UserLockLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.DatabaseHelper;

namespace ObtaTia.UserLockLibrary.DatabaseManager
{
	internal class UserLockProgressEngine
	{
		private UserLockServer _UserLockServer;
		private UserLockProgressConfig _UserLockProgressConfig;
		private UserLockProgressForm _UserLockProgressForm;

		public UserLockProgressEngine(UserLockProgressConfig userLockProgressConfig)
		{
			_UserLockProgressConfig = userLockProgressConfig;
		}

		public void StartOperation(UserLockProgressForm userLockProgressForm)
		{
			ProcessOperations(userLockProgressForm, _UserLockProgressConfig.Operation);
		}

		public enum ProgressMessage { Completed, TableCompleted, TableStarted };
		private void ProcessOperations(UserLockProgressForm userLockProgressForm, UserLockProgressConfig.BuildOperation buildOperation)
		{
            // The server is built before the try, so a ServerConnection that is not a UserLockPipe
            // throws here before any notification.
            _UserLockServer = new UserLockServer(((UserLockPipe)_UserLockProgressConfig.ServerConnection).ServerName);

			try
			{
				_UserLockProgressForm = userLockProgressForm;

				bool bResult = false;
				foreach (object objOfList in _UserLockProgressConfig.ObjectList)
				{
					// The same instance goes out with both TableStarted and TableCompleted, and is
					// updated between them.
					ObjectNotification objectNotification = new ObjectNotification(objOfList);
					NotifyProgress((int)ProgressMessage.TableStarted, objectNotification);
					bResult = GetResultOperation(buildOperation, objectNotification.ObjectInstance);
					objectNotification.Suceeded = bResult;
					// LastMessage is read right after the call, so it belongs to this object's
					// operation, and it passes through the HTF parsing in the Error setter.
					objectNotification.Error = _UserLockServer.Connection.LastMessage;
					NotifyProgress((int)ProgressMessage.TableCompleted, objectNotification);
				}
			}
			finally
			{
				// Done!
				_UserLockServer.Dispose();
				_UserLockServer = null;
			}

			NotifyProgress((int)ProgressMessage.Completed, null);
		}

		/// <summary>
		/// Option to give operation command
		/// </summary>
		private bool GetResultOperation(UserLockProgressConfig.BuildOperation operation, object objectInstance)
		{
			switch (operation)
			{
				case UserLockProgressConfig.BuildOperation.Install: return _UserLockServer.InstallAgent((MachineState)objectInstance); 
				case UserLockProgressConfig.BuildOperation.Uninstall: return _UserLockServer.UninstallAgent((MachineState)objectInstance);
				case UserLockProgressConfig.BuildOperation.Reboot: return _UserLockServer.Reboot((MachineState)objectInstance);
				case UserLockProgressConfig.BuildOperation.Shutdown: return _UserLockServer.Shutdown((MachineState)objectInstance);
				case UserLockProgressConfig.BuildOperation.WakeUp: return _UserLockServer.WakeUp((MachineState)objectInstance);
				case UserLockProgressConfig.BuildOperation.Logoff: return _UserLockServer.Logoff((Session)objectInstance);
                case UserLockProgressConfig.BuildOperation.Lock: return _UserLockServer.Lock((Session)objectInstance);
				case UserLockProgressConfig.BuildOperation.Reset: return _UserLockServer.Reset((Session)objectInstance);
				case UserLockProgressConfig.BuildOperation.SendPopup:
                    if (_UserLockProgressConfig.TitleMessage.Enabled)
                        return _UserLockServer.SendPopup((Session)objectInstance, _UserLockProgressConfig.Message, _UserLockProgressConfig.TitleMessage.Value);
                    else
                        return _UserLockServer.SendPopup((Session)objectInstance, _UserLockProgressConfig.Message);
				default: return false;
			}
		}

		private void NotifyProgress(int message, Object data)
		{
			if (_UserLockProgressForm != null)
			{
				_UserLockProgressForm.NotifyProgress((int)message, this, data);
			}
		}
	}
}
