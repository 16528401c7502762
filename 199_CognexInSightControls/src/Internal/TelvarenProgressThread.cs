/*
 * Wraps an asynchronous method as a ProgressThread: Start launches the method, then the base
 * thread, whose Run blocks until the method's Completed event fires. Progress and message values
 * are polled from the method on each read.
 */
using System;
using System.Threading;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.InSight.Controls.Internal
{
    public class TelvarenProgressThread : ProgressThread
    {
        private readonly ITelvarenAsyncMethod _method;
        private readonly ManualResetEvent _completedEvent = new ManualResetEvent(false);
        private TelvarenCompletedEventArgs _completedResult;

        public TelvarenProgressThread(ITelvarenAsyncMethod method)
        {
            _method = method;

            // Subscribed in the constructor, before Start, so no completion is missed; the result
            // is stored before the event is set, so it is visible once Run returns.
            _method.Completed += delegate(object sender, TelvarenCompletedEventArgs e)
            {
                _completedResult = e;
                _completedEvent.Set();
            };
        }

        public override void Start()
        {
            _method.Start();

            base.Start();
        }

        public override void Cancel()
        {
            // Cancel only aborts the method; Run is released solely by the Completed event.
            _method.Abort();
        }

        protected override void Run()
        {
            _completedEvent.WaitOne();
        }

        public override int ProgressPercentage
        {
            get
            {
                string ignored;
                // Clamps reported progress to 0–100, e.g. -5 becomes 0 and 130 becomes 100.
                return Math.Max(0, Math.Min(100, _method.GetProgress(out ignored)));
            }
        }

        public override string Message
        {
            get
            {
                string message;
                _method.GetProgress(out message);
                return message;
            }
        }

        public override string ShortMessage
        {
            get
            {
                string message;
                _method.GetProgress(out message);
                return message;
            }
        }

        public TelvarenCompletedEventArgs Result
        {
            // Null until Completed has fired.
            get
            {
                return _completedResult;
            }
        }
    }
}
