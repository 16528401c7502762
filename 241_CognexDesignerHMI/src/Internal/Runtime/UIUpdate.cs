/*
 * UIUpdate wraps a delegate and its arguments, invokes them dynamically, and logs the duration at
 * trace level. On failure it logs a warning with the exception instead of letting it propagate.
 * UIUpdateTracker holds at most one pending update. Queuing replaces any unexecuted one, and
 * ExecuteOperation atomically takes and clears it, so each queued update runs at most once even
 * across threads.
 */
using System;

using Cognex.Diagnostics.Logging;
using System.Windows.Threading;
using System.Threading;

using Cognex.Designer.Core.Internal.Process;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    public class UIUpdate
    {
		readonly object[] _args;
		readonly Delegate _operation;
		static readonly ILogger _updateLogger = LogManager.GetLogger(typeof(UIUpdate));

        public UIUpdate(Delegate operation, object[] args)
		{
			_args = args;
			_operation = operation;
		}

		int _updateID = 0;
		public int UpdateID
        {
			get
			{
				return _updateID;
			}
			set
            {
				_updateID = value;
            }
        }

		string _updateName;
		public string UpdateName
        {
			get
            {
				return _updateName;
			}

			set
            {
				_updateName = value;
            }
        }

		public void Execute()
		{
			double requestedTime = SystemClock.GetSystemMilliseconds();
			try
			{
				_operation.DynamicInvoke(_args);
                // Duration is measured and logged only when the invocation succeeds.
                double duration = SystemClock.GetSystemMilliseconds() - requestedTime;
                _updateLogger.Trace(Resources.Logger_UIUpdateExecuted, UpdateName, UpdateID, duration);
			}
			catch (Exception ex)
			{
				_updateLogger.WarnException(Resources.Logger_UIUpdateFailedToInvoke, ex);
			}
		}
	}

	internal class UIUpdateTracker
	{
		UIUpdate _operation;

		public bool OperationPending { get { return _operation != null; } }
		internal string OperationName { get { return _operation?.UpdateName ?? string.Empty;  } }

		public void ExecuteOperation()
		{
			// The swap to null claims the update atomically, so a second concurrent caller gets
			// null and returns.
			UIUpdate original = Interlocked.Exchange(ref _operation, null);
			if (original == null)
				return;

			original.Execute();
		}

		public void QueueOperation(UIUpdate uiUpdate)
		{
			// The latest update wins: if A and then B are queued before execution, only B runs.
			Interlocked.Exchange(ref _operation, uiUpdate);
		}
	}
}
