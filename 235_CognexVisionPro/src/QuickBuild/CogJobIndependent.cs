/*
 * Exposes a job's real-time result queue through a separate object that forwards every read, flush
 * and capacity call to the parent job's internal members, and raises four events that report queue
 * activity. Its only state is the parent reference. The internal On... methods can be called only
 * from within the assembly; each one sends this object as the sender with a CogJobActionEventArgs
 * carrying the matching CogActionConstants value.
 */
using Cognex.VisionPro;
using System.Windows.Forms;

namespace Cognex.VisionPro.QuickBuild
{
    public class CogJobIndependent
    {
        /// <summary>
        /// Set once in the constructor and never reassigned; it is not checked for null, so a null
        /// parent makes every wrapper throw NullReferenceException on first use.
        /// </summary>
        CogJob _parent;

        public CogJobIndependent(CogJob parent)
        {
            _parent = parent;
        }

        public CogJob ParentJob { get { return _parent; } }

        // Some wrapper functions to the real time queue
        public ICogRecord RealTimeResult() { return _parent.RealTimeResultInternal(); }

        /// <summary>
        /// Passes index and removeResult through unchanged, so their meaning and range rules are
        /// whatever the parent's internal method enforces.
        /// </summary>
        public ICogRecord RealTimeResult(int index, bool removeResult) { return _parent.RealTimeResultInternal(index, removeResult); }

        public void RealTimeQueueFlush() { _parent.RealTimeQueueFlushInternal(); }


        public int RealTimeQueueCapacity
        {
            get { return _parent.RealTimeQueueCapacityInternal; }
            // The value reaches the parent without any range check here.
            set { _parent.RealTimeQueueCapacityInternal = value; }
        }

        public int RealTimeQueueCount { get { return _parent.RealTimeQueueCountInternal; } }

        #region CogJobRealTimeEventHandler
        public delegate void CogRealTimeResultAvailableEventHandler(object sender, CogJobActionEventArgs e);
        public event CogRealTimeResultAvailableEventHandler RealTimeResultAvailable;
        internal void OnRealTimeResultAvailable()
        {
            CogRealTimeResultAvailableEventHandler event_;
            // Copying the delegate to a local before the null test means a handler removed on
            // another thread between the test and the call cannot cause a NullReferenceException.
            event_ = RealTimeResultAvailable;
            if (event_ != null)
                event_(this, new CogJobActionEventArgs(CogActionConstants.RealTimeResultAvailable));
        }

        public delegate void CogRealTimeResultRemovedEventHandler(object sender, CogJobActionEventArgs e);
        public event CogRealTimeResultRemovedEventHandler RealTimeResultRemoved;
        internal void OnRealTimeResultRemoved()
        {
            CogRealTimeResultRemovedEventHandler event_;
            event_ = RealTimeResultRemoved;
            if (event_ != null)
                event_(this, new CogJobActionEventArgs(CogActionConstants.RealTimeResultRemoved));
        }

        public delegate void CogRealTimeQueueOverflowedEventHandler(object sender, CogJobActionEventArgs e);
        public event CogRealTimeQueueOverflowedEventHandler RealTimeQueueOverflowed;
        internal void OnRealTimeQueueOverflowed()
        {
            CogRealTimeQueueOverflowedEventHandler event_;
            event_ = RealTimeQueueOverflowed;
            if (event_ != null)
                event_(this, new CogJobActionEventArgs(CogActionConstants.RealTimeQueueOverflowed));
        }

        public delegate void CogRealTimeQueueFlushedEventHandler(object sender, CogJobActionEventArgs e);
        public event CogRealTimeQueueFlushedEventHandler RealTimeQueueFlushed;
        internal void OnRealTimeQueueFlushed()
        {
            CogRealTimeQueueFlushedEventHandler event_;
            event_ = RealTimeQueueFlushed;
            if (event_ != null)
                event_(this, new CogJobActionEventArgs(CogActionConstants.RealTimeQueueFlushed));
        }
        #endregion

    }
}
