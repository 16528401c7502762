/*
 * Implements server mode. Open runs on the parent's data-handler thread. It binds an IPv4
 * listening socket on all interfaces at the parent's port, starts a writer thread running
 * SendServerData, and then loops on Accept. Each accepted socket is added to _clientList, the
 * count is reported, and an asynchronous receive chain is armed for it. Chunks received from any
 * client are raised through the parent, and each dequeued output message is broadcast to every
 * connected client. A client is dropped through RemoveClient on a 0-byte read or any read or write
 * error. The accept loop ends when the listening socket is closed or Accept throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Net.NetworkInformation;
using System.ComponentModel.Design;
using Cognex.VisionPro.QuickBuild.IO.Resources;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public partial class CogIOTCPIP
    {
        private class CogIOTCPServer
        {
            private CogIOTCPIP _parent;
            /// <summary>
            /// Every add and removal happens under _clientSync, because the accept loop, the
            /// receive callbacks and the writer thread all touch the list.
            /// </summary>
            private List<Socket> _clientList;
            private object _clientSync = new object();

            public CogIOTCPServer(CogIOTCPIP parent)
            {
                _parent = parent;
                _clientList = new List<Socket>();
            }

            public int TotalConnections
            {
                get
                {
                    lock (_clientSync)
                    {
                        return _clientList.Count;
                    }
                }
            }
            /// <summary>
            /// Runs as the body of the parent's server data-handler thread and blocks in Accept
            /// until the listening socket goes away.
            /// </summary>
            [MTAThread]
            public void Open()
            {
                Thread ClientThread = null;
                // Emptied before anything is accepted, so a reopened server starts counting from
                // zero.
                _clientList.Clear();

                try
                {
                    _parent._socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    _parent._socket.Bind(new IPEndPoint(IPAddress.Any, _parent.PortNumber));

                    _parent._socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(true, 5));

                    // Backlog of 5 connections waiting to be accepted.
                    _parent._socket.Listen(5);
                }
                catch (SocketException ex)
                {
                    // The failure text is stored and SocketOpenError closes the socket and sets
                    // _connected. The parent's Open then sees a null socket and throws with this
                    // text.
                    _parent.OpenError = string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPFailedToCreateSocket"), ex.Message, ex.ErrorCode);
                    _parent.SocketOpenError();
                    return;
                }
                catch (Exception ex)
                {
                    _parent.OpenError = ex.Message;
                    _parent.SocketOpenError();
                    return;
                }
                // An empty string marks success. The writer thread started next calls Connected,
                // which releases the parent's Open wait.
                _parent.OpenError = string.Empty;
                ClientThread = ObriNorProThread.MakeNewThread(new ThreadStart(this.SendServerData));
                ClientThread.Start();
                int players = 0;
                try
                {
                    while (true)
                    {
                        // Closing the listening socket makes this throw, which is how the loop
                        // ends when the device closes.
                        Socket socketConnection = _parent._socket.Accept();
                        lock (_clientSync)
                        {
                            _clientList.Add(socketConnection);
                            // The count is captured inside the lock, but the event is raised
                            // outside it, so handlers do not run while _clientSync is held.
                            players = _clientList.Count;
                        }
                        _parent.UpdateClientCount(players);
                        this.WaitForClientInput(socketConnection);
                    }
                }
                catch (ObjectDisposedException)
                {
                }//wakeup on stop
                catch (Exception)
                {
                }
                // If the loop ended without a Close request, the device shuts itself down. Passing
                // false avoids CloseWait joining this thread, which is the data-handler thread
                // itself.
                if (_parent._dataProcessingCommand.Command != CogIOThreadCommand.Commands.Terminate)
                    _parent.CloseServer(false);
                // The writer exits once CloseSetup has set Terminate and released the semaphore.
                // The join is limited to 2 s.
                ClientThread.Join(2000);
            }

            /// <summary>
            /// Closes every client socket and reports a count of 0. Errors from the receive
            /// callbacks that then fail are not posted, because CloseSetup has already set
            /// Terminate.
            /// </summary>
            public void Close()
            {
                lock (_clientSync)
                {
                    try
                    {
                        foreach (Socket client in _clientList)
                        {
                            client.Close();
                        }
                    }
                    catch (Exception)
                    {}
                }
                _clientList.Clear();
                _parent.UpdateClientCount(0);
            }

            /// <summary>
            /// mSocket is filled in so the callback knows which client the data came from. A client
            /// whose receive cannot be armed is dropped immediately.
            /// </summary>
            public void WaitForClientInput(Socket socketReceived)
            {
                SocketPacket theSocPkt = new SocketPacket();
                theSocPkt.mSocket = socketReceived;
                try
                {
                    socketReceived.BeginReceive(theSocPkt.mData, 0, theSocPkt.mData.Length, SocketFlags.None, new AsyncCallback(this.ReceiveData), theSocPkt);
                }
                catch
                {
                    this.RemoveClient(socketReceived);
                }
            }

            /// <summary>
            /// A 0-byte read means that client closed its end, so it is removed. Otherwise the data
            /// is dispatched and the next read is armed. Errors remove the client and are posted as
            /// read errors unless Terminate is set.
            /// </summary>
            public void ReceiveData(IAsyncResult asyn)
            {
                SocketPacket theSockId = (SocketPacket)asyn.AsyncState;
                try
                {
                    int total = theSockId.mSocket.EndReceive(asyn);
                    if (total == 0)
                    {
                        this.RemoveClient(theSockId.mSocket);
                        return;
                    }
                    _parent.SendInputMessage(theSockId.mData, total);
                  
                    this.WaitForClientInput(theSockId.mSocket);
                    theSockId = null;
                }
                catch (SocketException SocketEx)
                {
                    this.RemoveClient(theSockId.mSocket);
                    _parent.PostSocketServerReadError(SocketEx.Message, SocketEx.ErrorCode);
                }
                catch (Exception ex)
                {
                    this.RemoveClient(theSockId.mSocket);
                    _parent.PostSocketServerReadError(ex.Message, 0);
                }
            }

            /// <summary>
            /// A total of -1 means the socket was no longer listed. Example: if a read and a send
            /// fail for the same client, only the first removal closes it and raises the count
            /// event.
            /// </summary>
            private void RemoveClient(Socket client)
            {
                int total = -1;
                lock (_clientSync)
                {
                    if (this._clientList.Contains(client) == true)
                    {
                        this._clientList.Remove(client);
                        try
                        {
                            client.Close();
                        }
                        catch { }
                        total = this._clientList.Count;
                    }
                }
                if (total > -1)
                    this._parent.UpdateClientCount(total);
            }

            /// <summary>
            /// Same stop and dequeue steps as the client writer, but each message is broadcast to
            /// every connected client.
            /// </summary>
            [MTAThread]
            private void SendServerData()
            {
                CogIOTCPIPOutputData theOutputData;
                byte[] theOutputMessage;
                List<int> completedStops = new List<int>();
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
                        lock (_parent._syncOutputList)
                        {
                            if (_parent._outputList.Count == 0)
                                continue;
                            theOutputData = (CogIOTCPIPOutputData)_parent._outputList[0];
                            _parent._outputList.RemoveAt(0); //removes the returned message
                        }
                        theOutputMessage = _parent.Encode(theOutputData.Message);
                        _parent.SendOutputMessage(theOutputMessage);
                        // Starts at -1 only when there are no clients, which raises the "no
                        // clients" error; the message is already dequeued and is dropped. With 3
                        // clients and 1 failure the value ends at 1, so no extra error is raised.
                        int totalSent = 0;
                        lock (_clientSync)
                        {
                            if (_clientList.Count == 0)
                                totalSent = -1;
                            // The loop runs backwards because RemoveClient deletes from
                            // _clientList inside it. Re-entering _clientSync on the same thread is
                            // allowed by lock.
                            for (int i = _clientList.Count - 1; i > -1; i--)
                            {
                                Socket client = _clientList[i];
                                try
                                {
                                    // The client is passed as state so SendData can remove the
                                    // right socket if the send fails.
                                    IAsyncResult result = (client.BeginSend(theOutputMessage, 0, theOutputMessage.Length, SocketFlags.None, new AsyncCallback(this.SendData), client));
                                }
                                catch (SocketException SocketEx)
                                {
                                    this.RemoveClient(client);
                                    totalSent++;
                                    _parent.PostSocketServerWriteError(SocketEx.Message, SocketEx.ErrorCode);
                                }
                                catch (Exception ex)
                                {
                                    this.RemoveClient(client);
                                    totalSent++;
                                    _parent.PostSocketServerWriteError(ex.Message, 0);
                                }
                            }
                        }
                        if (totalSent < 0)
                            _parent.PostSocketServerWriteError(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPNoClients"), 0);
                    }
                    catch (Exception exc)
                    {
                        //exceptions are possibly from sockets;
                        _parent.PostSocketServerWriteError(exc.Message, 0);
                    }
                }
            }

            /// <summary>
            /// Completes one client's send. A failure drops that client and is posted as a write
            /// error unless Terminate is set.
            /// </summary>
            private void SendData(IAsyncResult ar)
            {
                Socket client = (Socket)ar.AsyncState;
                try
                {
                    int total = client.EndSend(ar);
                }
                catch (SocketException SocketEx)
                {
                    this.RemoveClient(client);
                    _parent.PostSocketServerWriteError(SocketEx.Message, SocketEx.ErrorCode);
                }
                catch (Exception ex)
                {
                    this.RemoveClient(client);
                    _parent.PostSocketServerWriteError(ex.Message, 0);
                }
            }
        }
    }
}
