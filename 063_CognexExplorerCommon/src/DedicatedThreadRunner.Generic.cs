/*
 * Runs functions one at a time on a single background thread and passes each result or exception
 * back to the caller. RunFunction, under a lock, stores a work item, wakes the thread through an
 * auto-reset event, then blocks in the item's Result getter until the worker's setter signals it.
 * Exceptions are captured on the worker and rethrown on the caller's thread with their original
 * stack trace.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Cognex.Explorer.Common
{
	public class DedicatedThreadRunner<T, TResult>
	{
		private readonly Thread _dedicatedThread;
		private RunItem _currentRunItem;
		private readonly AutoResetEvent _funtionAwaiter = new AutoResetEvent(false);
		private object _lockObject = new object();

		public DedicatedThreadRunner()
		{
			_dedicatedThread = new Thread(ProcessFunctions);
			_dedicatedThread.IsBackground = true;
			_dedicatedThread.Start();
		}

		private void ProcessFunctions()
		{
			while (true)
			{
				// Sleeps until RunFunction publishes a new item, and the auto-reset event rearms
				// after each wake.
				_funtionAwaiter.WaitOne();
				try
				{
					_currentRunItem.Result = _currentRunItem.Func(_currentRunItem.Parameter);
				}
				catch (Exception ex)
				{
					// Error is stored before Result because setting Result releases the caller,
					// which checks Error right after.
					_currentRunItem.Error = ExceptionDispatchInfo.Capture(ex);
					_currentRunItem.Result = default(TResult);
				}
			}
		}

		public TResult RunFunction(Func<T, TResult> function, T parameter)
		{
			// The lock keeps one item in flight, since the worker reads the single shared
			// _currentRunItem field.
			lock (_lockObject)
			{
				var runItem = new RunItem();
				runItem.Func = function;
				runItem.Parameter = parameter;
				_currentRunItem = runItem;
				_funtionAwaiter.Set();
				// Blocks here until the worker assigns Result.
				var result = _currentRunItem.Result;
				runItem.Release();
				if (runItem.Error != null)
				{
					runItem.Error.Throw();
				}
				return result;
			}
		}

		private class RunItem
		{
			private TResult _result;
			private ManualResetEvent _resultReset = new ManualResetEvent(false);
			public Func<T, TResult> Func { get; set; }
			public T Parameter { get; set; }
			public ExceptionDispatchInfo Error { get; set; }

			public void Release()
			{
				_resultReset.Close();
			}

			public TResult Result
			{
				get
				{
					_resultReset.WaitOne();
					return _result;
				}
				set
				{
					_result = value;
					_resultReset.Set();
				}
			}
		}
	}
}
