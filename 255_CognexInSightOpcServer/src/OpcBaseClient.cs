/*
 * Runs one background channel thread per client that repeatedly resolves the device address, logs
 * on and processes incoming data until told to stop, while subclasses supply Initialize, Logon,
 * Process, Reset and ShutdownClient. Connect and Disconnect start and stop that thread under
 * _ChannelThreadLock. Stopping works by clearing _ClientRunning through ShutdownClient and then
 * waiting on _ChannelThreadDone, which the thread sets as it exits. Failures on the thread are
 * sorted by exception type into ClientStats counters, an item quality and a ChannelState, and each
 * state change raises StateChanged. Dispose disconnects, aborts a thread that is still alive and
 * releases the done event.
 */
using System;
using System.Threading;

using SDK = Cognex.InSight;
using System.IO;
using System.Diagnostics;
using Cognex.InSight.Opc.Server;
using Cognex.Telvaren.Diagnostics;
using System.Threading.Tasks;

namespace Cognex.InSight.Opc.Server
{
    /// <summary>
    /// Derives from MarshalByRefObject, so instances can be used by reference across application
    /// domain boundaries.
    /// </summary>
    internal abstract class OpcBaseClient : MarshalByRefObject, IOpcClient, IOpcClientStats, IDisposable
    {
        /// <summary>
        /// Static, so this one ISClient switch sets the trace level for every client instance; the
        /// static WaitForThreadToExit reads it too.
        /// </summary>
        protected static TraceSwitch _ClientSwitch = new TraceSwitch("ISClient", "Trace Level");

        protected IInSightConnection _Connection;
        protected Thread _ChannelThread;
        /// <summary>
        /// Pause in milliseconds between connection attempts, used by CheckRetry and by
        /// OpcChannelClient after XML errors; the default 4000 gives a 4 s wait per retry.
        /// </summary>
        protected int _RetryTimeout = 4000;
        /// <summary>
        /// When false, CheckRetry stops the channel thread at the first failure instead of sleeping
        /// and trying again.
        /// </summary>
        protected bool _RetryAfterFailedConnect = true;
        /// <summary>
        /// Set by Connect as soon as a thread start is requested and cleared by Disconnect after it
        /// has waited for a running thread; exposed as IsRunning.
        /// </summary>
        protected bool _IsOpen;
        /// <summary>
        /// Guards _ChannelThread and thread creation; Monitor locks are re-entrant, so Connect can
        /// call StartNewChannelThread while it already holds this lock.
        /// </summary>
        protected readonly object _ChannelThreadLock = new object();

        // cancellation token
        private CancellationTokenSource mWaitForChannelThreadShutdownCancellationTokenSource;


        protected IOpcItemSet _Items;
        /// <summary>
        /// Unsignalled while a channel thread runs: StartNewChannelThread resets it and
        /// ClientThread's finally sets it, so Disconnect can wait for the thread to finish. Dispose
        /// closes it and sets it to null.
        /// </summary>
        protected ManualResetEvent _ChannelThreadDone = new ManualResetEvent(false);
        protected string _Name;
        /// <summary>
        /// Loop flag for ClientThread, true from StartNewChannelThread until ShutdownClient,
        /// CheckRetry or a fatal exception handler clears it.
        /// </summary>
        protected bool _ClientRunning;
        protected ClientStats _Stats = new ClientStats();
        /// <summary>
        /// Disconnect waits at most 30 s for _ChannelThreadDone before it goes on.
        /// </summary>
        protected const int ChannelExitTimeout = 30000;
        protected string _Identifier = "base";
        /// <summary>
        /// volatile because the channel thread writes it while other threads read it through
        /// IsConnected and State.
        /// </summary>
        protected volatile OpcClientState _ChannelState = OpcClientState.ConnectionClosed;


        internal const int ChannelRetryConnectTime = 4000;

        /// <summary>
        /// Set by Dispose after Disconnect; from then on Connect and Disconnect throw
        /// ObjectDisposedException.
        /// </summary>
        private bool _Disposed;


        /// <summary>
        /// Builds a new InSightConnection from the supplied one with this client as Owner, as the
        /// Connection setter also does. A null item set is replaced by an OpcItemSet created with
        /// null, so _Items is never null and the thread can set its quality without checks.
        /// </summary>
        protected OpcBaseClient(string name, IInSightConnection configuredConnection, IOpcItemSet items)
        {
            _Connection = new InSightConnection(configuredConnection);
            _Connection.Owner = this;
            _Items = items;
            if (_Items == null)
            {
                _Items = new OpcItemSet(null);
            }

            _Name = name;
        }

        //
        // IOpcClient
        //

        public void Connect()
        {
            if (OpcTracing.LifespanSwitch.TraceInfo)
            {
                Trace.WriteLine(string.Format("Connect - {0} {1}", _Name, Connection.Port), TraceCategory);
            }

            // Checked before the lock is taken, so a disposed client never touches the thread
            // state.
            if (_Disposed)
            {
                throw new ObjectDisposedException("OpcBaseClient");
            }

            lock (_ChannelThreadLock)
            {
                // A thread object that is still alive is treated as a previous channel that
                // still needs shutting down. The new thread is started from a continuation only
                // after the wait confirms the old one has exited.
                if (null != _ChannelThread && _ChannelThread.IsAlive)
                {
                    // Wait for the old thread to exit.
                    // Once we have confimation that the thread is shutdown, we can start a new channel thread.
                    ShutdownClient();
                    // Cancels any wait still pending from an earlier Connect, so that call's
                    // continuation gets false and does not start a second thread; the returned
                    // action disposes the older token source later.
                    Action disposeTokenSource = CancelWaitForChannelThreadShutdown();
                    Thread oldThread = _ChannelThread;
                    // Cleared so that a Disconnect arriving before the old thread exits finds no
                    // thread and returns early; the continuation sets the new thread.
                    _ChannelThread = null;
                    mWaitForChannelThreadShutdownCancellationTokenSource = new CancellationTokenSource();
                    // Polls the old thread every 50 ms without blocking the caller, so Connect
                    // returns while this wait may still be pending.
                    Task<bool> threadShutdownResult = WaitForThreadToExit(oldThread, mWaitForChannelThreadShutdownCancellationTokenSource, TraceCategory);
                    // Runs on a thread-pool thread and starts the new channel only when the wait
                    // finished with true. A cancelled wait yields false and only logs an error.
                    // StartNewChannelThread takes the lock itself, because this lambda runs
                    // outside Connect's lock.
                    Action<Task<bool>> continueWithShutdownCompleted = task =>
                    {
                        if (task.Status == TaskStatus.RanToCompletion && task.Result)
                        {
                            StartNewChannelThread();
                        }
                        else
                        {
                            TraceWithTimestampIf(_ClientSwitch.TraceError, "Did not create channel thread.  Previous thread did not exit. {0}", task.Status);
                        }
                    };
                    // The second continuation invokes the dispose action, so the old token source
                    // is disposed on this path.
                    threadShutdownResult.ContinueWith(continueWithShutdownCompleted).ContinueWith(result => disposeTokenSource());
                } 
                else
                {
                    // Covers a null _ChannelThread or one that has already exited.
                    _ChannelThread = null; // Just in case _ChannelThread is not null and _ChannelThread.IsAlive is false.
                    StartNewChannelThread();
                }
                
            }

            // Set even when the new thread starts later in the continuation, or never starts
            // because the old thread does not exit.
            _IsOpen = true;
        }

        /// <summary>
        /// Used by the action from CancelWaitForChannelThreadShutdown, which captures null when no
        /// wait was pending.
        /// </summary>
        private static void DisposeIfNotNull(IDisposable disposable)
        {
            if(null != disposable)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Detaches and cancels the current wait token source but defers disposing it. The returned
        /// action disposes it once the caller is done, so the pending wait can still observe the
        /// cancellation.
        /// </summary>
        private Action CancelWaitForChannelThreadShutdown()
        {
            CancellationTokenSource tokenSource = mWaitForChannelThreadShutdownCancellationTokenSource;
            if (null != mWaitForChannelThreadShutdownCancellationTokenSource)
            {
                mWaitForChannelThreadShutdownCancellationTokenSource.Cancel();
                mWaitForChannelThreadShutdownCancellationTokenSource = null;
            }
            return () => DisposeIfNotNull(tokenSource);

        }

        /// <summary>
        /// Returns true when the thread is null or no longer alive, and false if cancellation comes
        /// first. Task.Delay throws TaskCanceledException, an OperationCanceledException, when the
        /// token fires during a delay, and the loop condition covers cancellation between delays.
        /// </summary>
        private static async Task<bool> WaitForThreadToExit(Thread thread, CancellationTokenSource cancellationTokenSource, string traceCategory)
        {
            _TraceWithTimestampIf(_ClientSwitch.TraceInfo, traceCategory, "Wait for thread to shutdown.");
            bool hasExited = false;
            try
            {
                hasExited = null == thread ? true : !thread.IsAlive;
                if (!hasExited)
                {
                    while (thread.IsAlive && !cancellationTokenSource.IsCancellationRequested)
                    {
                        await Task.Delay(50, cancellationTokenSource.Token);
                    }
                    // Checked again because the loop can also end through cancellation while the
                    // thread is still alive.
                    hasExited = !thread.IsAlive;
                }
            }
            catch(OperationCanceledException)
            {
                hasExited = false;
            }
            finally
            {
                _TraceWithTimestampIf(_ClientSwitch.TraceInfo, traceCategory, "Thread is {0}shutdown.", hasExited ? string.Empty : "not ");
            }
            return hasExited;
        }

        /// <summary>
        /// Starts a new channel thread under the lock on <see cref="_ChannelThreadLock"/>.
        /// </summary>
        private void StartNewChannelThread()
        {
            
            TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Creating new channel thread.");
            lock (_ChannelThreadLock) {
                _ClientRunning = true;
                // Reset before Start, so a following Disconnect waits for this thread rather than
                // seeing the previous thread's signal.
                _ChannelThreadDone.Reset();
                _ChannelThread = new Thread(ClientThread);
                // Copies the caller's cultures so formatting and parsing on the channel thread
                // match the thread that started it.
                _ChannelThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                _ChannelThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                // For example, an OpcChannelClient named cam1 gets the thread name
                // "Connect_OpcChannel_cam1".
                _ChannelThread.Name = string.Format("Connect_{0}", TraceCategory);
                _ChannelThread.Start();
            }
        }

        public void Disconnect()
        {
            TraceWithTimestampIf(OpcTracing.LifespanSwitch.TraceInfo, "Disconnect - {0}", Connection.Port);

            if (_Disposed)
            {
                throw new ObjectDisposedException("OpcBaseClient");
            }

            TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Disconnect(start)");

            // Cancelled first, outside the lock, so a restart still pending from Connect cannot
            // start a thread after this Disconnect.
            Action disposeTokenSource = CancelWaitForChannelThreadShutdown();

            lock (_ChannelThreadLock)
            {
                // Nothing to stop: either the client was never started, or a restart is still
                // waiting for the old thread and the cancellation above has stopped it.
                if (!IsRunning
                    || _ChannelThread == null)
                {
                    TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Disconnect(done) IsOpen={0} ChannelThread={1}", IsRunning, _ChannelThread == null);
                    _ChannelThread = null;
                    return;
                }
            }

            // Clears the loop flag; OpcChannelClient also closes the connection while the thread
            // is alive.
            ShutdownClient();

            TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Disconnect(wait)");

            // Blocks for up to ChannelExitTimeout (30000 ms). On timeout threadDone is false, yet
            // the client is still marked closed, and Dispose later aborts the thread.
            bool threadDone = _ChannelThreadDone.WaitOne(ChannelExitTimeout, false);
            TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Disconnect(done) ThreadDone={0}", threadDone);
            _IsOpen = false;

            disposeTokenSource();
        }

        public void Close()
        {
            TraceWithTimestampIf(OpcTracing.LifespanSwitch.TraceInfo, "Close");
            // Close is the same as Dispose, so a closed client cannot be connected again.
            Dispose();
        }

        public IInSightConnection Connection
        {
            get { return _Connection; }
            set
            {
                // Like the constructor, builds a new InSightConnection from value and makes this
                // client its Owner.
                _Connection = new InSightConnection(value);
                _Connection.Owner = this;
            }
        }



        //
        // IOpcClientStats
        //

        public int NumberOfOpcClientExceptions
        {
            get { return _Stats._NumberExceptions; }
            // Any assignment resets the exception count to zero; the assigned value is ignored.
            set { _Stats._NumberExceptions = 0; }
        }

        public string Name { get { return _Name; } }

        public IOpcItemSet Items
        {
            get { return _Items; }
        }



        //
        // IOpcClient
        //
        public bool IsConnected
        {
            get
            {
                // True only in ConnectionEstablished, which OpcChannelClient sets once a Cycle
                // packet reports an OPC version above zero.
                return ChannelState == OpcClientState.ConnectionEstablished;
            }
        }

        protected OpcClientState ChannelState
        {
            get { return _ChannelState; }
            set
            {
                // Raises StateChanged only on a real change, and on the thread that made it,
                // usually the channel thread, so a slow handler delays that thread's work.
                if (_ChannelState != value)
                {
                    _ChannelState = value;

                    TraceWithTimestampIf(_ClientSwitch.TraceVerbose, "Setting Channel State to {0}", value);
                    if (StateChanged != null)
                    {
                        StateChanged(this, new ClientStateChangedEventArgs(_ChannelState));
                    }
                }
            }
        }

        public OpcClientState State { get { return _ChannelState; } }

        /// <summary>
        /// Reflects Connect and Disconnect requests rather than the link itself; IsConnected
        /// reports the link.
        /// </summary>
        public bool IsRunning { get { return _IsOpen; } }

        public event ClientStateChangedEventHandler StateChanged;



        /// <summary>
        /// Number of milliseconds to wait for the client to disconnect cleanly
        /// </summary>
        public int DisconnectTimeout { get { return ChannelExitTimeout; } }

        /// <summary>
        /// Number of milliseconds to wait for the next retry to connect
        /// </summary>
        public int RetryTimeout
        {
            get { return _RetryTimeout; }
            // Not validated; CheckRetry passes it to Thread.Sleep, which throws for negative
            // values other than -1 and waits forever for -1.
            set { _RetryTimeout = value; }
        }

        /// <summary>
        /// Retry a failed connection
        /// </summary>
        public bool RetryAfterFailedConnect
        {
            get { return _RetryAfterFailedConnect; }
            set { _RetryAfterFailedConnect = value; }
        }

        /// <summary>
        /// Number of exceptions caught
        /// </summary>
        public virtual int NumberExceptions
        {
            get { return _Stats._NumberExceptions; }
            set { _Stats._NumberExceptions = value; }
        }

        /// <summary>
        /// Last exception message caught.
        /// </summary>
        public virtual string LastExceptionMessage
        {
            get
            {
                if (_Stats.LastException != null)
                {
                    return _Stats.LastException.Message;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Last exception caught.
        /// </summary>
        public virtual Exception LastException
        {
            get
            {
                return _Stats.LastException;
            }
            set
            {
                _Stats.LastException = value;
            }
        }

        /// <summary>
        /// Number of login attempts
        /// </summary>
        public int NumberLogons
        {
            get { return _Stats._NumberLogonAttempts; }
            set { _Stats._NumberLogonAttempts = value; }
        }

        /// <summary>
        /// Number of successful logins
        /// </summary>
        public int NumberGoodLogons
        {
            get { return _Stats._NumberGoodLogons; }
            set { _Stats._NumberGoodLogons = value; }
        }

        /// <summary>
        /// Number of invalid login attempts
        /// </summary>
        public int NumberInvalidLogons
        {
            get { return _Stats._NumberInvalidLogons; }
            set { _Stats._NumberInvalidLogons = value; }
        }

        public int NumberFailedConnects
        {
            get { return _Stats._NumberFailedConnects; }
            set { _Stats._NumberFailedConnects = value; }
        }

        /// <summary>
        /// Number of rejected login attempts (unexplained by invalid login)
        /// </summary>
        public int NumberRejectedLogons
        {
            get { return _Stats._NumberRejectedLogons; }
            set { _Stats._NumberRejectedLogons = value; }
        }

        /// <summary>
        /// Derived classes shut down the client
        /// </summary>
        protected abstract void ShutdownClient();

        /// <summary>
        /// Derived classes initialize any members.
        /// </summary>
        protected abstract void Initialize();

        /// <summary>
        /// Derived classes receive data stream. Required
        /// </summary>
        protected abstract bool Process();

        /// <summary>
        /// Derived classes reset after connection loss
        /// </summary>
        protected abstract void Reset();

        /// <summary>
        /// Derived classes perform logon.
        /// </summary>
        protected abstract void Logon();

        /// <summary>
        /// Returns an identifying string for this client instance.
        /// </summary>
        public abstract string Identifier { get; }

        /// <summary>
        /// Channel thread function
        /// </summary>
        protected void ClientThread()
        {
            // Calls Initialize once, then loops DNS resolution, Logon and Process until
            // _ClientRunning is cleared or Process returns false. Known exception types update
            // stats, state and quality, and either let the loop go on or stop it. Any other
            // exception is rethrown to the outer catch, which records it and ends the thread.
            try
            {
                // Called inside the try block, so an exception from Initialize still runs the
                // finally: Reset happens and _ChannelThreadDone is set.
                Initialize();

                TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Initialize(done)");

                while (_ClientRunning)
                {
                    try
                    {
                        // A failed lookup is thrown as OpcConnectException, so the matching catch
                        // below counts a failed connect and applies the retry policy.
                        if (_Connection.UseDNS)
                        {
                            if (!_Connection.ResolveNameToIP())
                            {
                                _Stats.LastException = new OpcConnectException("DNS did not resolve on " + _Connection.DnsName);
                                ChannelState = OpcClientState.DnsResolutionFailed;
                                throw _Stats.LastException;
                            }
                        }

                        TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Logon(start)");
                        // Checked here and again before Process, so a ShutdownClient call between
                        // steps ends the thread without another network attempt; the return still
                        // runs the outer finally.
                        if (_ClientRunning == false) return;

                        Logon();

                        TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Logon(done)");

                        TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Process(start)");
                        if (_ClientRunning == false) return;

                        // A false result ends the loop with _ClientRunning unchanged;
                        // OpcChannelClient returns false after repeated rejected logons.
                        if (!Process())
                        {
                            TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Process(done). Returned false");

                            break;
                        }
                        else
                        {
                            TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Process(done).");
                        }
                    }
                    catch (OpcLibraryException e)
                    {
                        // Library failures are fatal: the loop stops and the item set's quality
                        // becomes Bad.
                        _Stats._NumberExceptions++;
                        _Stats.LastException = e;
                        _ClientRunning = false;

                        TraceWithTimestampIf(_ClientSwitch.TraceError, "OpcLibraryException");

                        _Items.Quality = OpcQuality.Bad;
                        ChannelState = OpcClientState.LibraryFailed;
                    }
                    catch (System.Net.Sockets.SocketException e)
                    {
                        _Stats._NumberExceptions++;
                        _Stats._NumberFailedConnects++;
                        _Stats.LastException = e;
                        // Error code 10061 maps to ConnectionRejected; other socket errors set
                        // NoResponseReceived only while the state is still Initialized.
                        if (e.ErrorCode == 10061)
                        {
                            ChannelState = OpcClientState.ConnectionRejected;
                        }
                        else if (ChannelState == OpcClientState.Initialized)
                        {
                            ChannelState = OpcClientState.NoResponseReceived;
                        }

                        TraceWithTimestampIf(_ClientSwitch.TraceInfo, "SocketException: {0}  ClientRunning={1}", e.Message, _ClientRunning);

                        // OpcChannelClient's Reset closes the connection and then runs CheckRetry
                        // itself, so both branches apply the retry policy.
                        if (this is OpcChannelClient)
                        {
                            Reset();
                        }
                        else
                        {
                            CheckRetry();
                        }
                    }
                    catch (InvalidOperationException e)
                    {
                        _Stats._NumberExceptions++;
                        _Stats.LastException = e;

                        TraceWithTimestampIf(_ClientSwitch.TraceError, "InvalidOperationException: {0}", e);
                        if (this is OpcChannelClient)
                        {
                            Reset();
                        }
                        else
                        {
                            CheckRetry();
                        }
                    }
                    catch (OpcConnectException e)
                    {
                        // Counted as a failed connect; the retry policy decides whether the loop
                        // sleeps and tries again or stops.
                        _Stats._NumberExceptions++;
                        _Stats._NumberFailedConnects++;
                        _Stats.LastException = e;

                        TraceWithTimestampIf(_ClientSwitch.TraceInfo, "OpcConnectException: {0} ClientRunning={1}", e.Message, _ClientRunning);
                        CheckRetry();
                    }
                    catch (OpcConfigException e)
                    {
                        // Configuration errors stop the loop with no retry delay and leave the
                        // item quality as it was.
                        _Stats._NumberExceptions++;
                        _Stats.LastException = e;
                        _ClientRunning = false;

                        TraceWithTimestampIf(_ClientSwitch.TraceInfo, "OpcConfigException: {0}", e.Message);
                    }
                    catch (IOException e)
                    {
                        _Stats._NumberExceptions++;
                        _Stats.LastException = e;

                        TraceWithTimestampIf(_ClientSwitch.TraceInfo, "System.IO.IOException {0}", e.Message);

                        // An IOException that wraps a socket error is treated as a lost connection
                        // and reset. Other I/O errors only mark a communication failure, and the
                        // loop tries again at once with no delay.
                        if (e.InnerException is System.Net.Sockets.SocketException)
                        {
                            Reset();
                            TraceWithTimestampIf(_ClientSwitch.TraceInfo, "InnerException {0} ClientRunning={1}", e.InnerException.Message, _ClientRunning);
                        }
                        else
                        {
                            _Items.Quality = OpcQuality.BadCommFailure;
                        }
                    }
                    catch (Exception)
                    {
                        // Unknown exception types leave the loop through the outer catch, which
                        // ends the thread.
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                // Also catches exceptions from Initialize and from the inner handlers themselves,
                // such as a Reset that throws.
                _Stats._NumberExceptions++;
                _Stats.LastException = e;

                TraceWithTimestampIf(_ClientSwitch.TraceError, "Exception {0}", e.Message);
            }
            finally
            {
                TraceWithTimestampIf(_ClientSwitch.TraceInfo, "finally");

                // Runs on every exit path. For OpcChannelClient, Reset also calls CheckRetry, so
                // leaving the loop with _ClientRunning still true, as when Process returns false,
                // sleeps RetryTimeout before the done event is set.
                Reset();

                if (this is OpcChannelClient)
                {
                    ChannelState = OpcClientState.ConnectionClosed;
                }

                // Locks on this, as Dispose does, so the event is never set after Dispose has
                // closed it; the Set is also skipped while the thread is being aborted.
                lock (this)
                {
                    if (!_Disposed && (Thread.CurrentThread.ThreadState != System.Threading.ThreadState.AbortRequested)
                        && null != _ChannelThreadDone)
                    {
                        _ChannelThreadDone.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Applies the retry policy on the calling thread. For example, with defaults a failed
        /// connect marks the items BadCommFailure and sleeps 4000 ms. With RetryAfterFailedConnect
        /// false, or after ShutdownClient, there is no sleep and the quality becomes
        /// BadOutOfService.
        /// </summary>
        protected void CheckRetry()
        {
            if (_ClientRunning)
            {
                _Items.Quality = OpcQuality.BadCommFailure;
                if (RetryAfterFailedConnect)
                {
                    System.Threading.Thread.Sleep(RetryTimeout);
                }
                else
                {
                    _ClientRunning = false;
                }
            }
            if (_ClientRunning == false)
            {
                _Items.Quality = OpcQuality.BadOutOfService;
            }
        }

        /// <summary>
        /// Formats the message with its arguments, then prefixes the local long time in brackets,
        /// as in "[time] Logon(done)". Nothing is formatted when condition is false.
        /// </summary>
        protected static void _TraceWithTimestampIf(bool condition, string category, string msg, params object[] args)
        {
            if (condition)
            {
                string newMsg = string.Format(msg, args);
                newMsg = string.Format("[{0}] {1}", DateTime.Now.ToLongTimeString(), newMsg);
                Trace.WriteLine(newMsg, category);
            }
        }

        /// <summary>
        /// Instance shortcut that uses this client's TraceCategory.
        /// </summary>
        protected void TraceWithTimestampIf(bool condition, string msg, params object[] args)
        {
            _TraceWithTimestampIf(condition, TraceCategory, msg, args);
        }

        protected abstract string TraceCategory { get; }

        public void Dispose()
        {
            TraceWithTimestampIf(OpcTracing.LifespanSwitch.TraceInfo, "Dispose", TraceCategory);

            // Disconnect throws ObjectDisposedException once _Disposed is set, so a second Dispose
            // call returns here instead.
            if (_Disposed)
            {
                return;
            }

            // May return after the 30 s timeout while the thread is still alive.
            Disconnect();

            // Drops all subscribers, so a thread that is still finishing raises no more events to
            // them.
            StateChanged = null;
            _Disposed = true;

            lock (this)
            {
                // Reached only if the thread outlived Disconnect's wait. Abort raises
                // ThreadAbortException on that thread, and its finally then skips setting the done
                // event.
                if (_ChannelThread != null && _ChannelThread.IsAlive) // if the thread is still running
                {
                    try
                    {
                        _ChannelThread.Abort();
                    }
                    catch (ThreadStateException)
                    {
                    }
                }

                if (_ChannelThreadDone != null)
                {
                    // Closed and set to null under lock(this), which ClientThread's finally checks
                    // before calling Set.
                    _ChannelThreadDone.Close();
                    GC.SuppressFinalize(_ChannelThreadDone);
                    _ChannelThreadDone = null;
                }
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Plain counters that the channel thread writes and the property getters read from other
        /// threads without locking.
        /// </summary>
        protected class ClientStats
        {
            internal int _NumberLogonAttempts;
            internal int _NumberGoodLogons;
            internal int _NumberInvalidLogons;
            internal int _NumberRejectedLogons;
            internal int _NumSends = 0;
            internal int _NumberExceptions = 0;
            internal int _NumberFailedConnects;
            private Exception _LastException;

            /// <summary>
            /// Once the stored exception's Source is "DotNetMock", later assignments are ignored
            /// and that exception stays.
            /// </summary>
            internal Exception LastException
            {
                get { return _LastException; }
                set
                {
                    if (_LastException != null)
                    {
                        if (_LastException.Source == "DotNetMock")
                            return;
                    }
                    _LastException = value;
                }
            }
        }
    }
}
