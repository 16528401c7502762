using System;
using System.Runtime.InteropServices;
using System.Threading;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using Cognex.InSight;
using Cognex.InSight.Extensions;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Waits for one reply, or for a pending reply followed by a completion reply, and resolves
    /// exactly once. Completed goes through the creator's synchronization context, and
    /// UnsafeCompleted is called inline.
    /// </summary>
    internal class AsyncMsgWaiter : IWaitableTelvarenAsyncMethod
    {
        protected readonly SolmetorIspClient mIsp;
        protected readonly IspWriter mWriter;
        protected readonly IspMsgType mMsgType;
        protected readonly IspMsgType mMsgType2;
        protected readonly SynchronizationContext mContext;
        private bool mGotFirstMessage;

        public AsyncMsgWaiter(SolmetorIspClient isp, IspWriter writer, IspMsgType msgType)
            : this(isp, writer, msgType, IspMsgType.None)
        { }

        private bool mIsComplete;
        private readonly object mLock = new object();
        private readonly ManualResetEvent mCompleteEvent;

        public AsyncMsgWaiter(SolmetorIspClient isp, IspWriter writer, IspMsgType msgType, IspMsgType msgType2)
        {
            // Send would be NULL for a "receiver only"
            mIsp = isp;
            mWriter = writer;
            mMsgType = msgType;
            mMsgType2 = msgType2;
            mGotFirstMessage = false;
            // This is captured on the constructing thread; if it is null, Completed runs on the
            // completing thread.
            mContext = SynchronizationContext.Current;
            mCompleteEvent = new ManualResetEvent(false);
        }

        public event TelvarenCompletedEventHandler Completed;
        public event TelvarenCompletedEventHandler UnsafeCompleted;


        public TelvarenCompletedEventArgs CompletedArguments { get; private set; } 

        public void Start()
        {
            try
            {
                mIsp.CheckConnected();

                // A failure to check or send resolves the waiter with that exception instead of
                // throwing to the caller.
                mIsp.MessageReceived += MessageReceived; // Let's do it BEFORE we send the request that we might get the answer to

                if (mWriter != null)
                {
                    mIsp.SendBuffer(mWriter);
                }
            }
            catch (Exception ex)
            {
                ResolveWithException(ex);
            }
        }

        public void Abort()
        {
            ResolveWithException(new Exception("Aborted"));
        }

        protected void ResolveWithException(Exception e)
        {
            OnCompleted(new TelvarenCompletedEventArgs(null, e));
        }

        protected virtual  void HandleMessageReceived()
        {
            ResolveWithValue(null);
        }

        protected void ResolveWithValue(object value)
        {
            OnCompleted(new TelvarenCompletedEventArgs(value, null));
        }

        private void OnCompleted(TelvarenCompletedEventArgs e)
        {
            TelvarenCompletedEventHandler complete = Completed;
            TelvarenCompletedEventHandler complete2 = UnsafeCompleted;
            
            //if someone WAITs on the mCompleteEvent this allows for proper 
            //sync ording but the try/finally prevents deadlock
            lock (mLock)   
            {
                // Later resolutions, such as Abort after success or Dispose, are ignored, so the
                // first result wins.
                if (mIsComplete)
                {
                    return;
                }

                mIsComplete = true;
                mIsp.MessageReceived -= MessageReceived;

                Completed = null;
                CompletedArguments = e;
                try
                {
                    if (complete2 != null)
                    {
                        complete2(this, e);
                    }
                }
                catch (Exception) { }

                try
                {
                    if (complete != null)
                    {
                        if (mContext == null || SynchronizationContext.Current == mContext)
                        {
                            complete(this, e);
                        }
                        else
                        {
                            // The completion is posted while the lock is held, so that handler
                            // runs later on the context thread; the wait event is set regardless.
                            mContext.Post(_ => complete(this, e), null);
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // This runs even when a handler throws, so Wait never hangs on a handler
                    // fault.
                    mCompleteEvent.Set();
                }
            }
        }

        int ITelvarenAsyncMethod.GetProgress(out string status)
        {
            // Communicators tend to be a single-threaded conversation. No progress to report
            status = null;
            return -1;
        }

        /// <summary>
        /// Disposing before a reply arrives completes the waiter with an "Aborted" exception.
        /// </summary>
        public void Dispose()
        {
            Abort();   
        }

        public bool Wait(TimeSpan timeout)
        {
            // Waits in slices of at most 1 s so that a dropped socket ends the wait early. For
            // example, 2500 ms is split as 1000, 1000 and 500. A timeout below 1 ms, or a negative
            // or infinite one, returns false at once.
            for (int timeoutRemainingMs = (int) timeout.TotalMilliseconds; timeoutRemainingMs > 0; timeoutRemainingMs -= 1000)
            {
                int sleepMs = timeoutRemainingMs > 1000 ? 1000 : timeoutRemainingMs;
                if (mCompleteEvent.WaitOne(sleepMs, true))
                {
                    return true;
                }
                else if (!mIsp.SocketConnected)
                {
                    return false;
                }
            }
            return false;
        }

        protected void ResetMessageReceived()
        {
            mGotFirstMessage = false;
        }

        private void MessageReceived(IspMsgType msgType)
        {
            // A disconnect or a message box ends any wait with an error, whatever type is
            // expected.
            if (msgType == IspMsgType.Disconnected)
            {
                ResolveWithException(new SolmetorNetworkException("Disconnected Message Received"));
                return;
            }

            if (msgType == IspMsgType.MessageBox)
            {
                ResolveWithException(new SolmetorNetworkException("MessageBox Message Received"));
                return;
            }

            if (mMsgType2 != IspMsgType.None)
            {
                // Async command that we expect a response for
                if (mGotFirstMessage)
                {
                    // Once the pending message has arrived, other types are ignored until the
                    // second type appears.
                    if (mMsgType2 == msgType)
                    {
                        HandleMessageReceived();
                    }
                }
                else if (mMsgType == msgType)
                {
                    // this is the "record pending" msg
                    // we need to wait for the "record complete" msg to clear the TCP buffer for next command
                    mGotFirstMessage = true;
                }
            }
            else if (mMsgType == msgType)
            {
                // not a response we are done
                if (mMsgType == IspMsgType.EvResp2)
                {
                    // be careful (sensor might queue up 2301 messages that arrive *before* the 2302 we're waiting for)
                    if (mIsp.EvMessageHandler.Response2LastBlock)
                        HandleMessageReceived();
                }
                else
                {
                    HandleMessageReceived();
                }
            }
        }
    }
}
