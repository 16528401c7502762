/*
 * Publishes runtime functions that look up a named function through the function manager and run
 * it with the given arguments. Invoke runs it on the caller's thread and returns its result.
 * InvokeAsync queues it on the nested component's task scheduler and returns at once. Both
 * disconnect the proxy after execution, even when it throws. A new project adds the nested
 * scheduler component as a child, and OnStart finds that child by name and builds its scheduler,
 * so OnStart must run before InvokeAsync is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;
namespace Cognex.Designer.Windows.Functions
{
	[TypeName("SystemFunctionService")]
	internal class SystemFunctionService : ProjectComponentContainerService
	{
		/// <summary>
		/// Project component that keeps a saved core mask and thread priority; RefreshThreads turns
		/// them into the TaskScheduler that InvokeAsync queues work on.
		/// </summary>
		[TypeName("CpuSchedulerForSystemInvokeAsync")]
		internal class CpuSchedulerForSystemInvokeAsync : ApplicationComponent, ICpuScheduler, IProjectComponent
		{
			protected internal const string ComponentName = "CpuSchedulerForSystemInvokeAsync";

			public TaskScheduler Scheduler;

			private bool[] _coresToUse;

			private string _name;

			private IProjectComponentContainer _parent;

			private ThreadPriority _threadPriority = ThreadPriority.Normal;

			[Saved]
			public bool[] CoresToUse
			{
				get
				{
					return _coresToUse;
				}
				set
				{
					_coresToUse = value;
				}
			}

			public string Name
			{
				get
				{
					return _name;
				}
				set
				{
					_name = value;
				}
			}

			public IProjectComponentContainer Parent
			{
				get
				{
					return _parent;
				}
				set
				{
					_parent = value;
				}
			}

			string ICpuScheduler.Name => "InvokeAsyncScheduler";

			[Saved]
			public ThreadPriority ThreadPriority
			{
				get
				{
					return _threadPriority;
				}
				set
				{
					_threadPriority = value;
				}
			}

			/// <summary>
			/// OnStart finds this component by this exact name, so changing it breaks that lookup.
			/// </summary>
			public CpuSchedulerForSystemInvokeAsync()
			{
				Name = "CpuSchedulerForSystemInvokeAsync";
			}

			/// <summary>
			/// Asks the helper for a scheduler built from this component's settings, passing the
			/// current one along; until this runs, Scheduler is null, and StartNew in InvokeAsync
			/// would throw ArgumentNullException.
			/// </summary>
			public void RefreshThreads()
			{
				TaskScheduler previous = Scheduler;
				Scheduler = ProcessorLockedThreadHelper.GetTaskScheduler(this, $"{((ICpuScheduler)this).Name} ", Scheduler);
				// A core-locked scheduler that was replaced is disposed, so its threads end.
				if (previous != Scheduler)
					(previous as IDisposable)?.Dispose();
			}
		}

		private static readonly ILogger m_Log;

		private readonly IFunctionManager m_FunctionManager;

		/// <summary>
		/// Count of asynchronous invocations started but not yet finished, changed only through
		/// Interlocked because the continuations that decrement it run on other threads.
		/// </summary>
		private int m_InvokeAsyncCount;

		private CpuSchedulerForSystemInvokeAsync m_CpuScheduler;

		[Published]
		[ComponentZone("Runtime")]
		public object Invoke(string functionName, object[] args)
		{
			IFunctionProxy functionProxy = m_FunctionManager.CreateFunctionProxy(functionName);
			if (functionProxy == null)
			{
				throw new KeyNotFoundException("Function '" + functionName + "' does not exist.");
			}
			if (!functionProxy.IsConnected)
			{
				throw new ArgumentException("FunctionName");
			}
			try
			{
				return functionProxy.ExecuteAlt(args);
			}
			finally
			{
				functionProxy.Disconnect();
			}
		}

		[ComponentZone("Runtime")]
		[Published]
		public void InvokeAsync(string functionName, object[] args)
		{
			IFunctionProxy functionProxy = m_FunctionManager.CreateFunctionProxy(functionName);
			if (functionProxy == null)
			{
				throw new KeyNotFoundException("Function '" + functionName + "' does not exist.");
			}
			if (!functionProxy.IsConnected)
			{
				throw new ArgumentException("FunctionName");
			}
			// The counter goes up before the task is queued, so a call counts as pending from the
			// moment it is accepted.
			Interlocked.Increment(ref m_InvokeAsyncCount);
			Task.Factory.StartNew(delegate
			{
				m_Log.Trace(string.Format("Function invoke async ended: functionName:{0} remainingInvokes:{1}", functionName, m_InvokeAsyncCount));
				try
				{
					functionProxy.ExecuteAlt(args);
				}
				finally
				{
					functionProxy.Disconnect();
				}
			}, CancellationToken.None, TaskCreationOptions.None, m_CpuScheduler.Scheduler).ContinueWith(delegate(Task t)
			{
				// The continuation runs whether the task succeeded or faulted, so the counter
				// always goes back down; a fault is only logged, so the caller never sees the
				// error.
				Interlocked.Decrement(ref m_InvokeAsyncCount);
				if (t.IsFaulted)
				{
					m_Log.WarnException("InvokeAsync execution error: '" + functionName + "'", t.Exception);
				}
			});
		}

		protected override string GetServiceName()
		{
			return "SystemFunctionService";
		}

		protected override void OnNewProjectStarted()
		{
			// Adds the child that OnStart later expects to find exactly once.
			AddChild(new CpuSchedulerForSystemInvokeAsync());
		}

		protected override void OnStart()
		{
			base.OnStart();
			// Single throws if no child, or more than one child, has this name.
			m_CpuScheduler = (CpuSchedulerForSystemInvokeAsync)base.ChildComponents.Single((IProjectComponent c) => c.Name == "CpuSchedulerForSystemInvokeAsync");
			m_CpuScheduler.RefreshThreads();
		}

		static SystemFunctionService()
		{
			m_Log = LogManager.GetLogger(typeof(SystemFunctionService));
		}
	}
}
