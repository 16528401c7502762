/*
 * Wraps a blocking connect call from the system manager in the asynchronous-method interface.
 * Start calls Connect on the caller's thread and stores either the returned service or the thrown
 * exception. It then marks the operation complete and raises Completed with both before returning.
 * Callers must subscribe to Completed before calling Start, because the event fires inside it.
 */
using System;
using System.Threading;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
  public class TelvarenSynchronousConnect : ITelvarenAsyncMethod
  {
    private readonly ITelvarenSystemManager _systemManager;
    private readonly ITelvarenConnectionParameters _parameters;
    private readonly Type _service;
    private readonly AutoResetEvent _completeEvent = new AutoResetEvent(false);
    private bool _connectComplete;

    private readonly ITelvarenAsyncMethod _asyncMethod;

    private object _resultService;
    private Exception _exception;

    public TelvarenSynchronousConnect(
      ITelvarenSystemManager systemManager,
      ITelvarenConnectionParameters parameters,
      Type service)
    {
      _systemManager = systemManager;
      _parameters = parameters;
      _service = service;
    }

    public void Start()
    {
      if (_asyncMethod == null)
      {
        _exception = null;
        _resultService = null;
        try
        {
          // Any exception from Connect is captured and passed in the event arguments rather than
          // thrown out of Start; on failure the result stays null.
          _resultService = _systemManager.Connect(_parameters, _service);
        }
        catch (Exception ex)
        {
          _exception = ex;
        }
      }
      else
      {
        _exception = new InvalidOperationException("Already attempting to connect");
      }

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

    /// <summary>
    /// Reports -1 until Start or Abort has run and 100 afterwards; no intermediate values or status
    /// text are produced.
    /// </summary>
    public int GetProgress(out string status)
    {
      status = String.Empty;
      if (!_connectComplete)
        return -1;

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
