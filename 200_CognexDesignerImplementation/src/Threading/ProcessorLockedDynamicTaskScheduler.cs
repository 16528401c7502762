using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Diagnostics.Logging;
using ProcessorInformation.Net;

namespace Cognex.Designer.Implementation.Threading
{
  using CpuInfo = ProcessorInformation.Net.CpuInfo; // Cognex.Designer.Implementation.CpuInfo would hide it
	/// <summary>
	/// Provides a custom task scheduler that allows for manually setting
	/// a cpu affinity and thread priority
	/// </summary>
	public class ProcessorLockedDynamicTaskScheduler : TaskScheduler, IDisposable
	{
		private static readonly ILogger _logger = LogManager.GetLogger<ProcessorLockedDynamicTaskScheduler>();
		/// <summary>
		/// Static, so it marks threads owned by any instance of this scheduler, not only this one.
		/// </summary>
		private static readonly ThreadLocal<bool> _currentThreadScheduledByMe = new ThreadLocal<bool>();

		private readonly bool autoAddThreads;
		private readonly BlockingCollection<Task> _tasks = new BlockingCollection<Task>();
		private readonly int _startingPoolSize;
		private readonly List<ProcessorLockedThread> _threadPool = new List<ProcessorLockedThread>();

		/// <summary>
		/// Tasks in progress; compared with the pool size to decide when autoAddThreads grows the
		/// pool.
		/// </summary>
		private int _numberOffTasksRunning = 0;
		private bool[] _coresToUse;
		private CancellationTokenSource _threadKiller;
		private readonly string _name;
		private readonly ThreadPriority _threadPriority;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProcessorLockedDynamicTaskScheduler"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="threadPriority">The thread priority.</param>
		/// <param name="autoAddThreads">
		/// If <see langword="true"/> autoAddThreads will cause new threads to be added to the pool
		/// when all existing threads are busy
		/// </param>
		/// <param name="startingPoolSize">The starting pool size.</param>
		public ProcessorLockedDynamicTaskScheduler(string name, ThreadPriority threadPriority = ThreadPriority.Normal, bool autoAddThreads = false, int startingPoolSize = 16)
		{
			_name = name ?? throw new ArgumentNullException(nameof(name));
			_threadPriority = threadPriority;
			this.autoAddThreads = autoAddThreads;
			_startingPoolSize = startingPoolSize;
			// No worker threads exist yet; they are created by ChangeProcessorAffinity or when
			// autoAddThreads grows the pool.
			_logger.Debug($"Starting  processor locked task scheduler {Id}");
		}

		#region IDisposable members

		public void Dispose()
		{
			if (_threadKiller != null)
			{
				_threadKiller.Cancel();
			}

			if (_threadPool != null)
			{
				ProcessorLockedThread[] threads;
				lock (_threadPool)
				{
					threads = _threadPool.ToArray();
				}

				foreach (var thread in threads)
				{
					// Cancels first so workers leave their wait, then allows each thread up to one
					// second.
					thread.AbortSafe(1000);
				}
			}
		}

		#endregion

		public string Name => _name;

		public IntPtr ProcessorAffinityMask { get; private set; }

		public ThreadPriority ThreadPriority => _threadPriority;

		public void ChangeProcessorAffinity(bool[] coresToUse)
		{
			LimitProcessors(coresToUse, CpuInfo.CoreInfos);
		}

		/// <summary> 
		/// Gets the tasks currently scheduled to this scheduler.
		/// </summary>
		/// <returns> 
		/// An enumerable that allows traversal of tasks currently
		/// queued to this scheduler.
		/// </returns>
		protected override IEnumerable<Task> GetScheduledTasks()
		{
			return _tasks.ToList();
		}

		/// <summary> 
		/// Queues a Task to the scheduler.
		/// </summary> 
		/// <param name="task">The task to be queued.</param> 
		protected override void QueueTask(Task task)
		{
			if (_threadKiller != null && _threadKiller.IsCancellationRequested)
			{
				throw new ObjectDisposedException("Threadpool is disposed, unable to queue task");
			}

			// Adds one thread only when the number of running tasks equals the pool size.
			lock (_threadPool)
			{
				if (autoAddThreads && _threadPool.Count == _numberOffTasksRunning)
				{
					_threadPool.Add(CreateNewThread());
				}
			}

			_tasks.Add(task);
		}

		/// <summary> 
		/// Determines whether a Task can be executed on the current thread.
		/// </summary> 
		/// <remarks> 
		/// Tasks are only executed inline on threads owned by this scheduler.
		/// </remarks> 
		protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
		{
			// Inline execution is allowed only on worker threads; elsewhere this returns false and
			// the task runs from the queue.
			return _currentThreadScheduledByMe.Value && TryExecuteTask(task);
		}

		private void LimitProcessors(bool[] coresToUse, PhysicalCoreInfo[] physicalCores)
		{
			var newCoresToUse = ProcessorLockedThreadHelper.SanitizeCoresToUse(coresToUse, physicalCores.Length);
			// An unchanged core selection keeps the current threads and mask.
			if (ProcessorLockedThreadHelper.CompareArray(newCoresToUse, _coresToUse))
			{
				return;
			}

			// Old threads must stop first, because a thread receives its affinity mask only when
			// it is created.
			CleanUpThreads();

			ProcessorAffinityMask = ProcessorLockedThreadHelper.GetProcessorAffinityMask(newCoresToUse, physicalCores);
			_logger.Debug($"{nameof(LimitProcessors)} Pool: {Id} has an affinity for : {ProcessorAffinityMask}");

			SetupNeededThreads(newCoresToUse);
		}

		private void CleanUpThreads()
		{
			if (_threadPool == null)
			{
				return;
			}

			if (_threadKiller != null)
			{
				_threadKiller.Cancel();
			}

			ProcessorLockedThread[] threads;
			lock (_threadPool)
			{
				threads = _threadPool.ToArray();
				_threadPool.Clear();
			}

			foreach (var thread in threads)
			{
				// Allows each thread up to 30 seconds to finish its current task.
				thread.AbortSafe(30000);
			}
		}

		private void SetupNeededThreads(bool[] coresToUse)
		{
			// A new token source replaces the cancelled one, so the new workers are not stopped at
			// once.
			_threadKiller = new CancellationTokenSource();
			_coresToUse = coresToUse;
			for (var i = 0; i < _startingPoolSize; i++)
			{
				lock (_threadPool)
				{
					_threadPool.Add(CreateNewThread());
				}
			}
		}

		private ProcessorLockedThread CreateNewThread()
		{
			var newThread = new ProcessorLockedThread(WorkerThreadFunc)
			{
				Name = string.Format("{0}{1}", Name, _threadPool.Count),
				Priority = ThreadPriority
			};

			newThread.ProcessorAffinityMask = ProcessorAffinityMask;
			newThread.Start(null);
			return newThread;
		}

		private void WorkerThreadFunc()
		{
			try
			{
				_currentThreadScheduledByMe.Value = true;
				while (_threadKiller != null)
				{
					if (_threadKiller.IsCancellationRequested)
						break;

					try
					{
						foreach (var t in _tasks.GetConsumingEnumerable(_threadKiller.Token))
						{
							Interlocked.Increment(ref _numberOffTasksRunning);

							// TryExecuteTask stores a task's exception in the task, so the count
							// is still decremented.
							TryExecuteTask(t);

							Interlocked.Decrement(ref _numberOffTasksRunning);
						}
					}
					catch (OperationCanceledException)
					{
						// Cancellation ends this worker; tasks left in the collection stay there
						// for workers created later.
						break;
					}
					catch (ThreadAbortException)
					{
						// Cancels the abort and goes back to the top of the loop, where a
						// cancelled token ends the thread.
						Thread.ResetAbort();
					}
				}
			}
			finally
			{
				_currentThreadScheduledByMe.Value = false;
			}
		}
	}
}
