/*
 * Holds the public, freely writable state of one piece of work aimed at a single computer: its
 * tree-list node, state, custom state text, exception, result data, async handle, connection flag
 * and exit code.
 */
using System;
using System.Management;
using System.DirectoryServices;
using System.Security.Principal;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.DocumentLibrary
{
	using System;
	using DevExpress.XtraTreeList.Nodes;

	public class ConnectionItem
	{
		public string ComputerName;

		public TreeListNode StateItem = null;
		public PooledConnectionThread.State State;
		public string CustomState = null;
		public Exception Exception = default(Exception);
		public string Description = null;
		public int ThreadNumber = -1;
		public object Data = null;
		/// <summary>
		/// Declared volatile, so a write made on one thread is seen by reads on other threads
		/// without taking a lock.
		/// </summary>
		public volatile object Manager = null;
		public int ActionNumber = -1;
		public string JobId = null;
		public bool IsStarted = false;
		public IAsyncResult AsyncResult = null;
		public string InitialAddress = null;
		public bool Connected = false;
		public int ExitCode;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ConnectionItem(string computerName) : this(computerName, -1) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ConnectionItem(string computerName, int threadNumber)
		{
			// Both fields start with the same name, so InitialAddress keeps the starting value
			// even if ComputerName is later reassigned.
			InitialAddress = ComputerName = computerName;
			ThreadNumber = threadNumber;
		}
	}
}
