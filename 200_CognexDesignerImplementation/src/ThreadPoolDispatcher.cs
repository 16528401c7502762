/*
 * Dispatcher exported with the ID "ThreadPool" that runs delegates either at once or on a
 * thread-pool thread. BeginInvoke packs the delegate and its arguments into one wrapper, because
 * the pool callback takes a single state object. The callback then goes through Invoke, which logs
 * any exception and returns null instead of throwing.
 */
using Cognex.Diagnostics.Logging;
using System;
using System.Composition;
using System.Threading;
using Cognex.Designer.Core.Internal.Process;

namespace Cognex.Designer.Implementation
{
	using IDispatcher = Cognex.Designer.Core.Internal.Process.IDispatcher;

	[Export(typeof(IDispatcher))]
	[ExportMetadata("ID", "ThreadPool")]
	class ThreadPoolDispatcher : IDispatcher
	{
		private static readonly ILogger _logger = LogManager.GetLogger(typeof(ThreadPoolDispatcher));

		public void BeginInvoke(Delegate method, params object[] args)
		{
			ThreadPool.QueueUserWorkItem(o =>
			{
				var delegateWithArgs = (DelegateArgumentWrapper)o;
				Invoke(delegateWithArgs.DelegateMethod, delegateWithArgs.Arguments);
			}, new DelegateArgumentWrapper(method, args));
		}

		public object Invoke(Delegate method, params object[] args)
		{
			try
			{
				// Only the first argument is handed to the delegate. Delegates taking any other
				// number of parameters make DynamicInvoke throw, which ends in the catch below.
				return method.DynamicInvoke(args[0]);
			}
			catch (Exception e)
			{
				_logger.WarnException("Failed to invoke delegate", e);
			}

			return null;
		}

		private class DelegateArgumentWrapper
		{
			private readonly object[] _args;
			private readonly Delegate _del;

			public DelegateArgumentWrapper(Delegate method, object[] args)
			{
				_del = method;
				_args = args;
			}

			public object[] Arguments => _args;

			public Delegate DelegateMethod => _del;
		}
	}
}
