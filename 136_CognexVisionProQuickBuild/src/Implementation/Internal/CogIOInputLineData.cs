/*
 * Tracks the last known state of one discrete input line and calls the input delegate only when a
 * reported state differs from the stored one. UpdateLineState calls the delegate directly on the
 * caller's thread, while UpdateLineStateThd queues it to the thread pool and ignores further
 * changes until that callback has run. SetInitialState sets the baseline without calling anything,
 * so the first real change is measured against it.
 */
using System.Threading;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogIOInputLineData
    {
        Cognex.VisionPro.QuickBuild.IO.CogIODiscreteDevice.InputDelegateFn _inputDelegate = null;
        bool _callDelegate = true;
        /// <summary>
        /// Cleared before queuing and set again at the end of ThreadPoolCallback; while it is
        /// false, UpdateLineStateThd drops new states entirely, so a change during the callback is
        /// never recorded.
        /// </summary>
        volatile bool _delegDone=true;
        bool _lastInput = false;

        public IO.CogIODiscreteDevice.InputDelegateFn InputDelegate
        {
            get { return (_inputDelegate); }
            set { _inputDelegate = value; }
        }

        public bool CallDelegate
        {
            get { return (_callDelegate); }
            set { _callDelegate = value; }
        }

        public void SetInitialState(bool asserted)
        {
            _lastInput = asserted;
        }

        public void UpdateLineState(bool asserted)
        {
            if (asserted != _lastInput)
            {
                _lastInput = asserted;

                if (_callDelegate)
                {
                    if (_inputDelegate != null)
                        _inputDelegate(asserted);
                }
            }
        }

        public void ThreadPoolCallback(object threadContext)
        {
            // Copied to a local so the null check and the call use the same delegate even if
            // InputDelegate is reassigned meanwhile; the stored _lastInput is passed, not
            // threadContext.
            IO.CogIODiscreteDevice.InputDelegateFn deleg = _inputDelegate;
            if (deleg != null)
                deleg((bool)_lastInput);
            _delegDone=true;
        }


        public void UpdateLineStateThd(bool asserted)
        {
            if( (_delegDone) && (asserted != _lastInput))
            {
                _lastInput = asserted;

                if (_callDelegate)
                {
                    if (_inputDelegate != null)
                    {
                        _delegDone=false;
                        System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadPoolCallback),_lastInput);
                    }
                }

            }
        }

        public bool LineState
        {
            get { return (_lastInput); }
        }
    }
}
