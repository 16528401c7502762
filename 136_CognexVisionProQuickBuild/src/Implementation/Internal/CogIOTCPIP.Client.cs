/*
 * Implements client mode. Connect resolves the host and connects the given socket to an IPv4
 * address. It then installs that socket as the parent's shared socket, starts the parent's
 * data-handler thread running Send once, and arms an asynchronous receive chain. Send runs each
 * time the parent's semaphore is released: it reports stop-pending jobs that have no queued items
 * and writes one dequeued message asynchronously. With auto-reconnect on, StartClientAutoConnect
 * starts or wakes a background thread that keeps creating sockets and calling Connect, and Close
 * terminates and joins that thread. The socket, the data-handler thread and the _connected event
 * all live on the parent, so parent Open/Close paths and this class share them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Cognex.VisionPro.QuickBuild.IO.Resources;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public partial class CogIOTCPIP
    {
        /// <summary>
        /// This class holds all the connection logic for the CogIOTCPIP Client mode. It also provides
        /// a hook in to more properly handle return codes of socket connections
        /// </summary>
        private class CogIOTCPClient
        {
            /// <summary>
            /// Owning device. The socket, output queue, stop list, semaphore and events are all
            /// read and written through it.
            /// </summary>
            private CogIOTCPIP _parent;
            private Thread _autoRetryThread;
            /// <summary>
            /// State of the retry thread. Close sets Terminated to end the loop and resets it to
            /// Uninitialized after joining. StartClientAutoConnect reads it to decide whether a
            /// wake-up is needed.
            /// </summary>
            private CogIOThreadsState _autoRetryThreadState;

            private object _syncAutoRetry = new object();
            private object _socketSyncObject = new object();
            /// <summary>
            /// Set by the retry thread once it has marked itself Running. StartClientAutoConnect
            /// blocks on it, so it returns only after the new thread is actually looping.
            /// </summary>
            private AutoResetEvent _startedReconnect = new AutoResetEvent(false);
            /// <summary>
            /// The retry thread waits on this after a successful connection. Setting it makes the
            /// loop resume, either to reconnect or to notice Terminated and exit.
            /// </summary>
            private AutoResetEvent _wakeupAutoReconnect = new System.Threading.AutoResetEvent(false);
            /// <summary>
            /// Constructor for the client connection logic of the given device.
            /// </summary>
            public CogIOTCPClient(CogIOTCPIP parent)
            {
                _parent = parent;
                this._autoRetryThreadState = new CogIOThreadsState();
            }

            /// <summary>
            /// Wraps the parent's _socket field. Because IsDeviceOpen tests that same field for
            /// null, setting this to null makes the whole device report itself closed.
            /// </summary>
            public Socket ClientSocket
            {
                get
                {
                    lock (this._socketSyncObject)
                    {
                        return this._parent._socket;
                    }
                }
                set
                {
                    lock (this._socketSyncObject)
                    {
                        if (this._parent._socket != value)
                            this._parent._socket = value;
                    }
                }
            }

            /// <summary>
            /// A null value means no retry thread exists. Both Close and StartClientAutoConnect
            /// branch on that.
            /// </summary>
            private Thread AutoReconnectThread
            {
                get
                {
                    lock (this._syncAutoRetry)
                    {
                        return this._autoRetryThread;
                    }
                }
                set
                {
                    if (this.AutoReconnectThread == value)
                        return;
                    lock (this._syncAutoRetry)
                    {
                        this._autoRetryThread = value;
                    }
                }
            }

            /// <summary>
            /// Returns at once when the state is already Terminated or there is no retry thread.
            /// Otherwise it signals, joins and clears the thread, then resets the state to
            /// Uninitialized so a later StartClientAutoConnect can create a fresh thread. Any
            /// exception is swallowed.
            /// </summary>
            public void Close()
            {
                try
                {
                    if (((this._autoRetryThreadState != null) && 
                        (this._autoRetryThreadState.IsTerminated())) || 
                        (this.AutoReconnectThread == null))
                    {
                        return;
                    }

                    // Terminated must be set before the wake-up. The resumed loop checks this flag
                    // right after its wait and during its sleep slices, and otherwise would
                    // reconnect instead of exiting.
                    this._autoRetryThreadState.ProcessingThreadState = CogIOThreadsStateBase.States.Terminated;
                    this._wakeupAutoReconnect.Set();
                    lock (this._syncAutoRetry)
                    {
                        // The join happens while _syncAutoRetry is held, so callers of
                        // AutoReconnectThread block until the retry thread has exited.
                        this._autoRetryThread.Join();
                        this._autoRetryThread = null;
                    }
                    this._autoRetryThreadState.ProcessingThreadState = CogIOThreadsStateBase.States.Uninitialized;
                }
                catch (Exception)
                {}
            }

            /// <summary>
            /// If the parent's auto-reconnect is off, this closes the client entirely and passes
            /// wait on to CloseClient. If a retry thread exists, it is only woken. Otherwise a new
            /// background retry thread is created, and the caller blocks until that thread reports
            /// it has started.
            /// </summary>
            public void StartClientAutoConnect(bool wait)
            {
                if (this._parent.ClientAutoReconnect == false)
                {
                    this._parent.CloseClient(wait);
                    return;
                }
                if ((this.AutoReconnectThread != null) && (this._autoRetryThreadState != null))
                {
                    // A Running thread is between attempts and will retry on its own, so no action
                    // is taken. Terminated and Uninitialized mean it is shutting down. Only
                    // Stopped, meaning parked after a connection that is now gone, gets the
                    // wake-up.
                    if ((this._autoRetryThreadState.ProcessingThreadState == CogIOThreadsStateBase.States.Uninitialized) ||
                        (this._autoRetryThreadState.IsTerminated()) ||
                        (this._autoRetryThreadState.IsRunning()))
                    {
                        return;
                    }
              
                    this._wakeupAutoReconnect.Set();
                    return;
                }
                lock (this._syncAutoRetry)
                {
                    // A second check inside the lock ensures that two callers who both saw no
                    // thread create only one.
                    if (this._autoRetryThread != null)
                        return;
                    // Discards any leftover wake-up, so the new thread really parks after its
                    // first successful connect.
                    this._wakeupAutoReconnect.Reset();
                    this._autoRetryThread = ObriNorProThread.MakeNewThread(new ThreadStart(this.WaitForClientReconnect));
                    this._autoRetryThread.IsBackground = true;
                    this._autoRetryThread.Name = this._parent.Host + ", port: " + this._parent.PortNumber + " AutoRetry";
                    this._autoRetryThread.Start(); 
                }
                // Once this returns, the thread's state is already Running, so an immediate second
                // call takes the early-return path above.
                this._startedReconnect.WaitOne();
            }

            /// <summary>
            /// Each pass creates a fresh IPv4 TCP socket with a 5-second linger and calls Connect
            /// with error reporting off. On success it parks in Stopped until woken; on failure it
            /// closes the socket. It then reports disconnection and exits if auto-reconnect is off,
            /// IO is disabled, or the state is Terminated. Otherwise it waits before the next try.
            /// Any exception ends the thread quietly.
            /// </summary>
            [MTAThread]
            private void WaitForClientReconnect()
            {
                this._autoRetryThreadState.ProcessingThreadState = CogIOThreadsStateBase.States.Running;
                Socket client = null;
                this._startedReconnect.Set();
                try
                {
                    while (true)
                    {
                        try
                        {
                            client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                            client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(true, 5));
                        }
                        catch
                        {
                            client = null;
                        }
                        
                        if ((client != null) && (this.Connect(false, client)))
                        {
                            this._autoRetryThreadState.ProcessingThreadState = CogIOThreadsStateBase.States.Stopped;
                            this._wakeupAutoReconnect.WaitOne();
                        }
                        else if (client != null)
                        {
                            try { client.Close(); } catch { }
                        }
                        // Reached after a failed attempt and after being woken from a lost
                        // connection, so listeners see 0 in both cases.
                        this._parent.UpdateClientConnectionChange(0);
                        if ((this._parent.ClientAutoReconnect == false) || (this._parent.IOEnabled == false) || (this._autoRetryThreadState.ProcessingThreadState == CogIOThreadsStateBase.States.Terminated))
                            break;
                        this._autoRetryThreadState.ProcessingThreadState = CogIOThreadsStateBase.States.Running;
                        // The delay is max(Timeout, 1000) ms split into 100 ms slices. Timeout 250
                        // gives 10 slices (about 1 s). Timeout 3000 gives 30 slices. Timeout 1550
                        // gives 15 slices through integer division.
                        for (int i = ((this._parent.Timeout < 1000) ? 1000 : this._parent.Timeout) / 100; i > 0; i--)
                        {
                            Thread.Sleep(100);
                            // Checking the exit conditions every slice lets Close or disabling IO
                            // stop the thread within about 100 ms instead of after the full delay.
                            if ((this._parent.ClientAutoReconnect == false) || (this._parent.IOEnabled == false) || (this._autoRetryThreadState.ProcessingThreadState == CogIOThreadsStateBase.States.Terminated))
                                return;
                        }
                    }
                }
                catch (ThreadAbortException)
                { }
                catch { }
            }
                                       
           
            /// <summary>
            /// Connects the TCPIP.
            /// </summary>
            /// <param name="callSocketOpenError">if set to <c>true</c> [call socket open error].</param>
            /// <param name="client">The client.</param>
            public bool Connect(bool callSocketOpenError, Socket client)
            {
                //find the host
                try
                {
                    // Only the first IPv4 address from the lookup is tried. If none is found, the
                    // connect attempt fails.
                    IPHostEntry ips = Dns.GetHostEntry(_parent.Host);
                    // When the lookup yields no IPv4 address, this stays null. That case is turned
                    // into a HostNotFound exception and handled by the catch below like any other
                    // failure.
                    IPEndPoint endP = null;
                    foreach (IPAddress thisIp in ips.AddressList)
                    {
                        if (thisIp.AddressFamily == AddressFamily.InterNetwork)
                        {
                            endP = new IPEndPoint(thisIp, _parent.PortNumber);
                            client.Connect(endP);
                            break;
                        }
                    }
                    if (endP == null)
                        throw new SocketException((int)SocketError.HostNotFound);
                }
                catch (Exception)
                {
                    // Open passes true. In that case the localized message is stored and the
                    // parent's SocketOpenError runs, which sets _connected so Open's wait ends.
                    // The retry thread passes false, so a failure just returns false and the loop
                    // tries again later.
                    if (callSocketOpenError)
                    {
                        this._parent.OpenError = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPFailedToConnect");
                        this._parent.SocketOpenError();
                    }
                    return false;
                }
                //begin  new connnection to the target

                this.ClientSocket = client;
                // Timeouts come from the parent. The Timeout setter re-applies them to the current
                // socket if it changes later.
                ClientSocket.ReceiveTimeout = _parent.Timeout;
                ClientSocket.SendTimeout = _parent.Timeout;
                // Only the first successful connect starts the writer. On reconnects the existing
                // Send thread keeps running and reaches the new socket through ClientSocket.
                if (_parent._dataHandlerThread == null)
                {
                    _parent._dataHandlerThread = ObriNorProThread.MakeNewThread(new ThreadStart(Send));
                    _parent._dataHandlerThread.Name = "TCPIPClient:Port" + _parent.PortNumber.ToString();
                    _parent._dataHandlerThread.Start();
                }
                if (callSocketOpenError)
                {
                    // Open path: a failure to arm the receive is reported through
                    // PostClientSocketReadError rather than returned. Connected (1) is reported
                    // either way.
                    Receive(false);
                    _parent.UpdateClientConnectionChange(1);
                }
                else
                {
                    // Retry path: waits until Send has signalled start, or SocketOpenError has
                    // run, before arming the receive. _connected is a ManualResetEvent, so later
                    // reconnects pass straight through.
                    _parent._connected.WaitOne();
                    // If the receive cannot be armed, the new socket is closed and cleared,
                    // leaving the device closed, and the retry loop will try again.
                    if (Receive(true) == false)
                    {
                        try
                        { 
                            client.Close(); 
                        }
                        catch
                        {
                        }
                        ClientSocket = null;
                        return false;
                    }
                    _parent.UpdateClientConnectionChange(1);
                }
                return true;
            }

            /// <summary>
            /// Arms one BeginReceive into a fresh 2048-byte packet on the parent's socket.
            /// ReceiveCallback re-arms after each chunk, so one read is outstanding at a time. With
            /// back true a failure returns false; with back false the failure is posted as a read
            /// error, which also restarts the connection, and true is returned.
            /// </summary>
            public bool Receive(bool back)
            {
                try
                {
                    SocketPacket theSocPkt = new SocketPacket();
                    IAsyncResult result = _parent._socket.BeginReceive(theSocPkt.mData, 0, theSocPkt.mData.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), theSocPkt);
                }
                catch (Exception ex)
                {
                    if (back)
                        return false;
                    _parent.PostClientSocketReadError(ex.Message, 0);
                }
                return true;
            }

            /// <summary>
            /// Completes a read. A 0-byte result means the peer closed the connection, so
            /// disconnection is reported and CloseAndConnectClient restarts the connection.
            /// Otherwise the first total bytes are decoded and raised as MessageReceived. Each
            /// chunk is its own event, so a message split across reads arrives in pieces.
            /// </summary>
            private void ReceiveCallback(IAsyncResult ar)
            {
                try
                {
                    SocketPacket theSocketReplyPacket = (SocketPacket)ar.AsyncState;
                    int total = _parent._socket.EndReceive(ar);
                    if (total == 0)
                    {
                        _parent.UpdateClientConnectionChange(0);
                        _parent.CloseAndConnectClient(true);
                        return;
                    }
                    _parent.SendInputMessage(theSocketReplyPacket.mData, total);

                    // The next read is posted only after the handler returns, so handlers run one
                    // at a time in arrival order.
                    Receive(false);
                    theSocketReplyPacket = null;
                }
                catch (Exception ex)
                {
                    _parent.PostClientSocketReadError(ex.Message, 0);
                }
            }

            /// <summary>
            /// Writer loop on the parent's data-handler thread. It sets Run and signals _connected
            /// so waiting Open/Connect calls continue. Each semaphore acquisition first checks for
            /// Terminate, then reports finished stops, then sends at most one queued message in
            /// FIFO order.
            /// </summary>
            [MTAThread]
            public void Send()
            {
                CogIOTCPIPOutputData theOutputData;
                byte[] theOutputMessage;
                List<int> completedStops = new List<int>();
                //when opening the connection, must keep a prior status so that unusual cases like, error, logout etc. Can be checked
                _parent._dataProcessingCommand.Command = CogIOThreadCommand.Commands.Run;

                _parent.Connected();
                //loop until closing or termination request
                while (true)
                {
                    try
                    {
                        _parent._dataProcessingSemaphore.Acquire();
                        //check if the close connection is requested, if so, break the loop
                        if (_parent._dataProcessingCommand.Command == CogIOThreadCommand.Commands.Terminate)
                            break;
                        //check for stops
                        lock (_parent._syncStopPendingList)
                        {
                            if (_parent._stopPendingList.Count > 0)
                            {
                                // Jobs are not removed from the pending list here; Stopped(jobID)
                                // does that. Until then, an idle job with a pending stop gets
                                // JobCanStop on every pass.
                                for (int i = _parent._stopPendingList.Count - 1; i >= 0; i--)
                                {
                                    if (_parent.NumberOfJobItems(_parent._stopPendingList[i]) == 0)
                                    {
                                        completedStops.Add(_parent._stopPendingList[i]);
                                    }
                                }
                            }
                        }
                        //sends out completed stops
                        if (completedStops.Count > 0)
                        {
                            foreach (int jobId in completedStops)
                            {
                                _parent.PostJobCanStop(jobId);
                            }
                            completedStops.Clear();
                        }
                        // pops an output and sends it
                        lock (_parent._syncOutputList)
                        {
                            // With an empty queue the loop returns to Acquire, and the lock is
                            // released as the loop continues.
                            if (_parent._outputList.Count == 0)
                                continue;
                            theOutputData = (CogIOTCPIPOutputData)_parent._outputList[0];
                            _parent._outputList.RemoveAt(0);
                        }
                        theOutputMessage = _parent.Encode(theOutputData.Message);
                        try //try to get port lock and send the data
                        {
                            // MessageSent is raised before the send is issued, so it fires even if
                            // the send later fails.
                            _parent.SendOutputMessage(theOutputMessage);
                            // Passing the socket as state lets SendCallback finish on the socket
                            // that started the send, even if ClientSocket is replaced meanwhile.
                            IAsyncResult result = (this.ClientSocket.BeginSend(theOutputMessage, 0, theOutputMessage.Length, SocketFlags.None, new AsyncCallback(this.SendCallback), this.ClientSocket));
                        }
                        catch (SocketException se)
                        {
                            // Write errors go through PostClientSocketWriteError, which reports
                            // disconnection and calls CloseAndConnectClient(false).
                            _parent.PostClientSocketWriteError(se.Message, se.ErrorCode);
                        }
                        catch (Exception ex)
                        {
                            _parent.PostClientSocketWriteError(ex.Message, 0);
                        }
                    }
                    catch (Exception exc)
                    {
                        //exceptions are possibly from sockets;
                        _parent.PostClientSocketWriteError(exc.Message, 0);
                    }
                }
            }

            /// <summary>
            /// Completes an asynchronous send. The byte count is not used, and any failure is
            /// posted as a write error, which also restarts the connection.
            /// </summary>
            private void SendCallback(IAsyncResult ar)
            {
                try
                {
                    Socket clientSocketResponded = (Socket)ar.AsyncState;
                    int total = clientSocketResponded.EndSend(ar);
                }
                catch (Exception ex)
                {
                    _parent.PostClientSocketWriteError(ex.Message, 0);
                }
            }
        }
    }
}
