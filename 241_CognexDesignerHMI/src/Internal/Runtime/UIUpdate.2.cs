/*
 * Wraps a delegate and its argument array so the update can run later. Execute times the call in
 * milliseconds and logs the time at trace level. Any failure is logged as a warning and is not
 * rethrown.
 */
using System;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    public class UIUpdate
    {
        private readonly object[] _args;
        private readonly Delegate _operation;
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(UIUpdate));
        private int _updateId;
        private string _updateName;

        public UIUpdate(Delegate operation, object[] args)
        {
            _operation = operation;
            _args = args;
        }

        public int UpdateID
        {
            get => _updateId;
            set => _updateId = value;
        }

        public string UpdateName
        {
            get => _updateName;
            set => _updateName = value;
        }

        public void Execute()
        {
            var startMs = SystemClock.GetSystemMilliseconds();
            try
            {
                // The arguments must match the delegate's parameters, or DynamicInvoke throws;
                // that error is caught below.
                _operation.DynamicInvoke(_args);
                // The elapsed time is logged only on success; for example, a start of 1000 ms and
                // an end of 1012 ms logs 12 ms.
                var execTime = SystemClock.GetSystemMilliseconds() - startMs;
                Logger.Trace("[0xC0313] UI Update {0} {1} completed in {2} ms", UpdateName, UpdateID, execTime);
            }
            catch (Exception ex)
            {
                Logger.WarnException("[0xC0314] Update failed for UI update.", ex);
            }
        }
    }
}
