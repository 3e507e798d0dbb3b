/*
 * Runs work items on a fixed set of background threads that share a single queue guarded by
 * listLock. A subclass supplies each thread through CreateWorkerThread, and CreateWorkerThreads
 * must run before Start, because the constructor leaves the count at zero and the list null.
 * Produce enqueues an item and wakes one waiting worker. Each worker loops through Consume,
 * ExecuteItem and NotifyCompleted until it dequeues a null marker or its stop flag is set.
 * Submitted, Started and Completed events are raised outside the lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace ObtaTia.DocumentLibrary
{
	using System;
	using System.Threading;
	using System.Collections;
	using System.Collections.Generic;

	public abstract class WorkerThread
	{
		public int Number = -1;

		private Thread _Thread;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WorkerThread()
		{
			// A background thread does not keep the process alive on exit. Its UI culture is set
			// here, before the thread starts.
			_Thread = new Thread(Execute); _Thread.IsBackground = true;
			_Thread.CurrentUICulture = Global.Culture;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Start()
		{
			_Thread.Start();
		}

		public Thread Thread
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Thread; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _Thread = value; }
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void Abort()
		{
			_Thread.Abort();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected abstract void Execute();
	}

	public abstract class PooledWorkerThread : WorkerThread
	{
		protected WorkerThreadPool _ThreadPool;
		protected int _Step;
		public bool Waiting;
		public bool Running;

		/// <summary>
		/// Checked only after an item finishes, so Stop lets the current item complete. A worker
		/// blocked in Consume stays blocked until something is queued.
		/// </summary>
		private bool _Stop;

		protected abstract void ExecuteItem(object workItem);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PooledWorkerThread(WorkerThreadPool threadPool)
		{
			_ThreadPool = threadPool;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Stop()
		{
			_Stop = true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Execute()
		{
			Running = true;
			Initializing();
			object item = null;
			do
			{
				// Waiting is true only while the worker is blocked in Consume.
				Waiting = true;
				item = _ThreadPool.Consume();
				Waiting = false;
				try
				{
					ExecuteItem(item);
				}
				catch (ThreadAbortException) { throw; }
				catch (Exception x)
				{
					// Any other failure is shown with the item, the current _Step, the message and
					// the stack trace. The modal box blocks this worker until it is dismissed, and
					// then the loop goes on.
					DevExpress.XtraEditors.XtraMessageBox.Show(String.Format("{0}:{1}\n{2}\n{3}",
						item, _Step, x.Message, x.StackTrace), Properties.Resources.Error,
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
				// This runs after a failure too, and for the null marker; only non-null items are
				// counted.
				_ThreadPool.NotifyCompleted(item);

			} while (item != null && !_Stop);
			// The flag is cleared on exit so that a later run of Execute starts unstopped.
			_Stop = false;
			Running = false;
			UnInitializing();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void Initializing()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void UnInitializing()
		{
		}

		public enum NotifyLevel { Information, Error, Warning }
	}

	public abstract class WorkerThreadPool
	{
		public enum Action { Submitted, Started, Completed }

		public delegate void PoolNotification(WorkerThreadPool pool, Action action);

		protected List<WorkerThread> _WorkerThreads;
		/// <summary>
		/// The constructor sets this to 0, so the 64 never takes effect.
		/// </summary>
		protected int _ThreadCount = 64;
		private int _SubmitedItems;
		public bool Stopped = true;
		private int _CompletedItems;
		protected readonly object listLock = new object();

		protected Queue queue = new Queue();

		public PoolNotification PoolNotifications;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WorkerThreadPool()
		{
			_ThreadCount = 0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WorkerThread GetWorkerThread(int id)
		{
			if (_WorkerThreads != null && _WorkerThreads.Count > id)
				return _WorkerThreads[id];
			return null;
		}
		protected abstract PooledWorkerThread CreateWorkerThread();
		public int SubmitedItems
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				lock (listLock)
				{
					return _SubmitedItems;
				}
			}
		}
		public int CompletedItems
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _CompletedItems;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void CreateWorkerThreads(int threadCount)
		{
			// Replaces any earlier list. Workers are numbered 0 to threadCount-1 in creation
			// order.
			_ThreadCount = threadCount;
			_WorkerThreads = new List<WorkerThread>();
			for (int i = 0; i < _ThreadCount; i++)
			{
				PooledWorkerThread t = CreateWorkerThread();
				t.Number = i;
				_WorkerThreads.Add(t);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Start()
		{
			for (int i = 0; i < _ThreadCount; i++)
			{
				_WorkerThreads[i].Start();
			}
			Stopped = false;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Stop()
		{
			Stopped = true;
			for (int i = 0; i < _ThreadCount; i++)
			{
				// Queues one null marker per worker. Because the queue is first-in first-out,
				// items already waiting run first; for example, with 4 workers, 4 nulls end 4
				// loops.
				Produce(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WaitStopped()
		{
			// Blocks until every worker thread has exited. Called without Stop first, it waits for
			// as long as the workers wait in Consume.
			for (int i = 0; i < _ThreadCount; i++)
			{
				_WorkerThreads[i].Thread.Join();
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Abort()
		{
			Stopped = true;
			for (int i = 0; i < _ThreadCount; i++)
			{
				_WorkerThreads[i].Abort();
			}
		}
		public int QueuedItems
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Reports 0 while stopped, even if items or null markers are still queued.
				lock (listLock)
					return Stopped ? 0 : queue.Count;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Produce(object o)
		{
			lock (listLock)
			{
				queue.Enqueue(o);
				// Null markers are queued but not counted as submitted work.
				if (o != null)
					_SubmitedItems++;
				// Wakes one waiting consumer for each enqueued item.
				Monitor.Pulse(listLock);
			}
			Notify(Action.Submitted);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void NotifyCompleted(object o)
		{
			if (o != null)
				lock (listLock)
					_CompletedItems++;
			Notify(Action.Completed);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Consume()
		{
			object item = null;
			lock (listLock)
			{
				// The count is rechecked after every wake, since another consumer may have taken
				// the item first.
				while (queue.Count == 0)
					Monitor.Wait(listLock);
				item = queue.Dequeue();
			}
			// Raised on the worker's own thread after the lock is released, null markers included.
			Notify(Action.Started);
			return item;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void Notify(Action action)
		{
			// Handlers run synchronously on whichever thread called Produce, Consume or
			// NotifyCompleted.
			if (PoolNotifications != null)
				PoolNotifications(this, action);
		}
	}
}
