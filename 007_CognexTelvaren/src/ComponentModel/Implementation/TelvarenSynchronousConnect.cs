/*
 * Gives a blocking Connect call the shape of an asynchronous method. Start runs the system
 * manager's Connect on the calling thread and keeps either the returned service or the thrown
 * exception. It then marks the work complete and raises Completed with both. GetProgress has no
 * intermediate steps: it returns -1 before completion and 100 after. Abort only sets the
 * completion flag and signals the event, so it cannot stop a Connect that is already running.
 */
using System;
using System.Threading;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <exclude />
    public class TelvarenSynchronousConnect :
        ITelvarenAsyncMethod
    {
        private readonly AutoResetEvent _completeEvent = new AutoResetEvent(false);
        private readonly ITelvarenSystemManager _systemManager;
        private readonly ITelvarenConnectionParameters _parameters;
        private readonly Type _service;
        private bool _connectComplete;

        private readonly ITelvarenAsyncMethod _asyncMethod;
        private object _resultService;
        private Exception _exception;

        public TelvarenSynchronousConnect(ITelvarenSystemManager systemManager, ITelvarenConnectionParameters parameters, Type service)
        {
            _systemManager = systemManager;
            _parameters = parameters;
            _service = service;
        }

        public void Start()
        {
            if (_asyncMethod == null)
            {
                // Both results are cleared first, so a repeated Start never reports the service or
                // error from an earlier run.
                _exception = null;
                _resultService = null;
                try
                {
                    _resultService = _systemManager.Connect(_parameters, _service);
                }
                catch (Exception error)
                {
                    // A failed Connect does not propagate from Start. The exception travels to
                    // callers only through the Completed event arguments.
                    _exception = error;
                }
            }
            else
            {
                _exception = new InvalidOperationException("Already attempting to connect");
            }

            // The flag is set before Completed is raised, so a handler that calls GetProgress
            // already sees 100.
            _connectComplete = true;
            if (Completed != null)
            {
                Completed(this, new TelvarenCompletedEventArgs(_resultService, _exception));
            }
        }

        public void Abort()
        {
            _connectComplete = true;
            _completeEvent.Set();
        }

        public int GetProgress(out string status)
        {
            // The status text is always empty; callers get only the -1 or 100 code.
            status = string.Empty;
            if (!_connectComplete)
            {
                return -1;
            }
            return 100;
        }

        public event TelvarenCompletedEventHandler Completed;

        private void OnConnectComplete(object sender, TelvarenCompletedEventArgs e)
        {
            _exception = e.Exception;
            _resultService = e.Result;
            _connectComplete = true;
            _completeEvent.Set();
        }
    }
}
