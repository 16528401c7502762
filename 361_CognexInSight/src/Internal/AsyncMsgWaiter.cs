using System;
using System.Threading;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Sends a message to the Insight and waits for a response.
    /// </summary>
    internal class AsyncMsgWaiter : IWaitableTelvarenAsyncMethod, IDisposable
    {
        #region Members, Constructor

        /// <summary>
        /// The sensor connection.
        /// </summary>
        protected readonly SolmetorIspClient mIsp;

        /// <summary>
        /// The message to send.
        /// </summary>
        protected readonly IspWriter mWriter;

        /// <summary>
        /// The message type we're waiting for.
        /// </summary>
        protected readonly IspMsgType mMsgType;

        /// <summary>
        /// A second message type we're waiting for.
        /// </summary>
        protected readonly IspMsgType mMsgType2;

        /// <summary>
        /// Captured at construction so that Completed can be posted back to the creating thread.
        /// </summary>
        protected readonly SynchronizationContext mContext;

        private bool mGotFirstMessage;
        private bool mIsComplete;
        private readonly ManualResetEvent mCompleteEvent;

        /// <summary>
        /// Initializes the waiter with the given isp connection, message, and
        /// expected response message type.
        /// </summary>
        public AsyncMsgWaiter(SolmetorIspClient isp, IspWriter writer, IspMsgType msgType)
            : this (isp, writer, msgType, IspMsgType.None)
        {
        }

        /// <summary>
        /// Initializes the waiter with the given isp connection, message, and
        /// expected response message types.
        /// </summary>
        /// <remarks>
        /// Waits first for a message of type msgType, then returns on the next message of type msgType2.
        /// </remarks>
        public AsyncMsgWaiter(SolmetorIspClient isp, IspWriter writer, IspMsgType msgType, IspMsgType msgType2)
        {
            mIsp = isp;
            mWriter = writer;
            mMsgType = msgType;
            mMsgType2 = msgType2;
            mGotFirstMessage = false;
            mContext = SynchronizationContext.Current;
            mCompleteEvent = new ManualResetEvent(false);
        }

        #endregion

        #region IWaitableTelvarenAsyncMethod Members

        /// <summary>
        /// Fired when a value is returned or an exception occurs.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
        public event TelvarenCompletedEventHandler Completed;
        /// <summary>
        /// Called synchronously on the completing thread, before Completed, and without marshalling
        /// to the captured context.
        /// </summary>
        public event TelvarenCompletedEventHandler UnsafeCompleted;

        /// <summary>
        /// Gets the event arguments from the Completed event.
        /// </summary>
        /// <value>The completed arguments.</value>
        public TelvarenCompletedEventArgs CompletedArguments { get; private set; }

        /// <summary>
        /// Sends the message and waits for the response message.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void Start()
        {
            try
            {
                // Delay the check, which may throw, so the caller has a
                // chance to hook the Completed event.
                mIsp.CheckConnected();

                // The handler is subscribed before the send so a fast reply cannot arrive
                // unobserved.
                mIsp.MessageReceived += MessageReceived;

                if (mWriter != null)
                {
                    mIsp.SendBuffer(mWriter);
                }
            }
            catch (Exception e)
            {
                // Wrap the exception so it must happen asynchronously.
                ResolveWithException(e);
            }
        }

        /// <summary>
        /// Cancels the wait operation.
        /// </summary>
        public void Abort()
        {
            ResolveWithException(new Exception("Aborted"));
        }

        public bool Wait(TimeSpan timeout)
        {
            const int period = 1000; // ms

            // Waits in slices of at most one second so a dropped socket ends the wait early. A
            // 2500 ms timeout waits 1000, 1000 and then 500.
            for (int ms = (int)timeout.TotalMilliseconds; ms > 0; ms -= period)
            {
                int wait = ms > period ? period : ms;

                if (mCompleteEvent.WaitOne(wait, true)) return true;

                // If socket disconnected, finish the wait immediately belying the specified timeout.
                if (!mIsp.SocketConnected) return false;
            }

            return false;
        }
        #endregion

        #region Resolvers
        /// <summary>
        /// Makes the async method complete with the given exception.
        /// </summary>
        /// <param name="e">Exception to signal.</param>
        protected void ResolveWithException(Exception e)
        {
            OnCompleted(new TelvarenCompletedEventArgs(null, e));
        }

        /// <summary>
        /// Makes the async method either complete with the provided message, or
        /// call the next available callback to finish something and send a new
        /// message.
        /// For subclasses.
        /// </summary>
        protected virtual void HandleMessageReceived()
        {
            ResolveWithValue(null);
        }

        /// <summary>
        /// Makes the async method complete with the given value.
        /// </summary>
        /// <param name="value">Value to signal. May be null.</param>
        protected void ResolveWithValue(object value)
        {
            OnCompleted(new TelvarenCompletedEventArgs(value, null));
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Notifies the Completed event.
        /// </summary>
        /// <param name="e">Arguments to send in notification.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2002:DoNotLockOnObjectsWithWeakIdentity"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnCompleted(TelvarenCompletedEventArgs e)
        {
            TelvarenCompletedEventHandler del = Completed;
            TelvarenCompletedEventHandler unsafeDel = UnsafeCompleted;

            // The lock and the mIsComplete flag make sure only the first resolution notifies.
            // Abort or Dispose after completion does nothing.
            lock (mLock)
            {
                if (mIsComplete) return;

                // Only notify once.
                mIsComplete = true;

                // Disconnect before notification, since async caller may resend this request.
                mIsp.MessageReceived -= MessageReceived;

                Completed = null;

                CompletedArguments = e;

                try
                {
                    if (unsafeDel != null)
                    {
                        unsafeDel(this, e);
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    if (del != null)
                    {
                        // Invoked directly when already on the captured context. Otherwise it is
                        // posted, which needs a non-null context.
                        if (mContext == null || SynchronizationContext.Current == mContext)
                        {
                            del(this, e);
                        }
                        else
                        {
                            mContext.Post(_ => { del(this, e); }, null);
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Set in finally so Wait returns even when a handler throws.
                    mCompleteEvent.Set();
                }
            }
        }
        #endregion

        #region ITelvarenAsyncMethod Members

        /// <summary>
        /// Get the percent of the operation complete.
        /// </summary>
		/// <param name="status">Unused, always set to null.</param>
        /// <returns>Always returns -1.</returns>
        int ITelvarenAsyncMethod.GetProgress(out string status)
        {
            status = null;
            return -1;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Abort();
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Resets messages received count (allows for reuse).
        /// </summary>
        protected void ResetMessageReceived()
        {
			// Lets the two-step wait start over at the first message type.
			mGotFirstMessage = false;
        }

        private readonly object mLock = new object();

        /// <summary>
        /// Handles a message event. Watches for mMsgType, or sequence of mMsgType1 then mMsgType2 messages, then
        /// signals completion.
        /// </summary>
        /// <param name="msgType">msgType of received msg.</param>
        private void MessageReceived(IspMsgType msgType)
        {
            // Disconnect and MessageBox messages end the wait with an error whatever type is
            // expected.
            if (msgType == IspMsgType.Disconnected)
            {
                ResolveWithException(new SolmetorNetworkException("Disconnected Message Received"));
            }
            else if (msgType == IspMsgType.MessageBox)
            {
                ResolveWithException(new SolmetorNetworkException("MessageBox Message Received"));
            }
            else if (mMsgType2 != IspMsgType.None)
            {
                // With two types, the second one counts only after the first has been seen;
                // earlier messages of the second type are ignored.
                if (mGotFirstMessage)
                {
                    if (mMsgType2 == msgType)
                    {
                        HandleMessageReceived();
                    }
                }
                else
                {
                    if (mMsgType == msgType)
                    {
                        mGotFirstMessage = true;
                    }
                }
            }
            else
            {
                if (mMsgType == msgType)
                {
                    // EvResp2 replies come in 16KB blocks, so completion waits for the last block.
                    if (mMsgType == IspMsgType.EvResp2)
                    {
                        // special case; don't want to do any more processing until we get the last 16KB block
                        // we make a bunch of 16KB block calls if the response message is larger than 16KB
                        if (mIsp.EvMessageHandler.Response2LastBlock)
                        {
                            HandleMessageReceived();
                        }
                    }
                    else
                    {
                        HandleMessageReceived();
                    }
                }
            }
        }

        #endregion
    }
}
