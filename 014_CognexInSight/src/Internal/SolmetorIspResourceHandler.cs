/*
 * Carries resource requests and event subscriptions over an ISP connection and routes the events
 * that come back from the device. Each outgoing request is encoded into a reused memory stream,
 * split into MessageFrameGP blocks and written out. SendResourceRequest then picks up the response
 * that HandleMessageFramePG decoded from incoming MessageFramePG blocks. Resource objects built on
 * a path prefix, starting with "/sys", turn get, put, post, delete and subscription calls into
 * messages sent through this handler. The first handler for an event path sends a register
 * request, removing the last one sends a deregister request, and incoming invoke-event requests
 * are queued and dispatched to the handlers for their identifier.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using Cognex.Telvaren.Remoting;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Queued events reach HandleEvent through either DirectCall or InvokeCall.
    /// </summary>
    internal class SolmetorIspResourceHandler : EventManager.QueuedManagedEvent
    {
        protected override string Name
        {
            get
            {
                return "IspResource";
            }
        }

        /// <summary>
        /// Maps a full event path such as "/sys/Changed" to its handlers and is guarded by
        /// lock(this); a key is removed as soon as its list empties, so every stored list holds at
        /// least one handler.
        /// </summary>
        readonly Dictionary<string, List<TelvarenResourceEventHandler>> mEventHandlers =
                new Dictionary<string, List<TelvarenResourceEventHandler>>();

        public SolmetorIspResourceHandler(EventManager eventManager, SolmetorIspClient ispClient)
            : base(eventManager, true)
        {
            mIspClient = ispClient;
            // Root resource; every path built by resources derived from it starts with "/sys".
            mSystemResource = new SolmetorIspResource(this, "/sys");

            mSentMessageStream = new MemoryStream();
            mEncoder = new TelvarenBinaryEncoder(mSentMessageStream, (ushort) 0);

            mReceivedMessageStream = new MemoryStream();
            mDecoder = new TelvarenBinaryDecoder(mReceivedMessageStream, 0);
        }

        public ITelvarenResource SystemResource
        {
            get
            {
                return mSystemResource;
            }
        }

        public TelvarenMessage SendResourceRequest(TelvarenMessage request)
        {
            try
            {
                this.mIspClient.CheckConnected();
                this.mIspClient.CheckBusy();

                IspWriter writer = this.mIspClient.Writer;

                // Serialize the request into our output buffer...
                mSentMessageStream.SetLength(0);
                // Encoding starts at position 0 after the reset, so Position after the flush
                // equals the message length; GetBuffer may return a longer array, which is why
                // Position rather than the buffer length bounds the data.
                request.Encode(this.mEncoder);
                mEncoder.Flush();
                byte[] buffer = mSentMessageStream.GetBuffer();
                int startPos = 0;
                int bytesRemaining = (int) mSentMessageStream.Position;

                // Each block carries at most this many message bytes, and the frame length given
                // to Compose adds 8. A 100000-byte message goes out as 39992 bytes with control
                // word 2, then 39992 with 0, then 20016 with 128.
                const int kMaxBlockSize = 39992;

                bool first = true;
                do
                {
                    // Value 2 marks the first block, which makes the receiver start a new message,
                    // and 128 marks the last; a message that fits in one block gets 130.
                    short controlWord = (short) (first ? 2 : 0);
                    bool last = (bytesRemaining <= kMaxBlockSize);

                    int blockSize;
                    if (last)
                    {
                        blockSize = bytesRemaining;
                        controlWord |= 128;
                    }
                    else
                    {
                        blockSize = kMaxBlockSize;
                    }

                    writer.Compose(IspMsgType.MessageFrameGP, controlWord, 8 + blockSize);
                    // An empty encoded message still produces one frame, with control word 130 and
                    // no payload, because the loop body always runs once.
                    if (blockSize > 0)
                    {
                        writer.Write(buffer, startPos, blockSize);
                    }

                    startPos += blockSize;
                    bytesRemaining -= blockSize;
                    first = false;
                } while (bytesRemaining > 0);

                // Cleared before waiting so that a response left over from an earlier exchange
                // cannot be taken for this one.
                mReceivedResponse = null;
                MsgWaiter responseWaiter = new MsgWaiter(
                    this.mIspClient,
                    writer,
                    IspMsgType.MessageFramePG,
                    MsgWaiter.MaxWaitTime
                    );
                // The field is read right after the waiter is built, so HandleMessageFramePG must
                // have stored the response by then. A decode failure there leaves it null, which
                // becomes the no-response exception below.
                TelvarenMessage response = mReceivedResponse;
                mReceivedResponse = null;

                if (!responseWaiter.MsgReceived || response == null)
                    throw new SolmetorNetworkException("No response to " + request.ToString());
                // Rejects a reply whose ID belongs to some other request.
                if (response.RequestId != request.RequestId)
                    throw new SolmetorNetworkException("Mismatched response ID [" + response.RequestId + "] to " + request.ToString());
                // A remote error comes back as an Exception in Data and is raised here wrapped in
                // a SolmetorNetworkException, with the remote exception as the inner exception.
                if (response.Data is Exception)
                    throw new SolmetorNetworkException("Exception response to " + request.ToString(), (Exception) response.Data);

                return response;
            }
            catch (SolmetorException)
            {
                // A SolmetorException passes through unchanged.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, such as one from the writer or the encoder, is wrapped so
                // callers see a SolmetorNetworkException.
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Adds a handler for events on the communications channel.
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="handler"></param>
        public void AddEventHandler(string path, string eventName, TelvarenResourceEventHandler handler)
        {
            // The key joins path and event name with a slash and must equal the Identifier of
            // incoming events for HandleEvent to find these handlers.
            string fullName = path + "/" + eventName;
            bool first;
            lock (this)
            {
                List<TelvarenResourceEventHandler> handlers;
                if (!mEventHandlers.TryGetValue(fullName, out handlers))
                {
                    handlers = new List<TelvarenResourceEventHandler>();
                    mEventHandlers[fullName] = handlers;
                }
                // Adding the same handler twice stores it twice, so it is called twice per event;
                // only the first addition for a key sends a register request.
                handlers.Add(handler);
                // Decided under the lock, but the request is sent after the lock is released so
                // the round trip does not block other registrations or event dispatch.
                first = (handlers.Count == 1);
            }
            if (first)
            {
                // This is the first registration for this event, we need to tell the 
                // remote client to start forwarding. If that fails, the handler is unregistered again.
                try
                {
                    SendResourceRequest(new TelvarenMessage(
                        TelvarenCoreTypeId.RequestRegisterEvent,
                        fullName,
                        null,
                        null));
                }
                catch
                {
                    // Rollback removes one occurrence of the handler and drops the key if its list
                    // is now empty, leaving the map as it was before the call.
                    lock (this)
                    {
                        List<TelvarenResourceEventHandler> handlers;
                        if (mEventHandlers.TryGetValue(fullName, out handlers))
                        {
                            handlers.Remove(handler);
                            if (handlers.Count == 0)
                                mEventHandlers.Remove(fullName);
                        }
                    }
                    throw;
                }
            }
        }

        public void RemoveEventHandler(string path, string eventName, TelvarenResourceEventHandler handler)
        {
            string fullName = path + "/" + eventName;
            // Removing a handler that was never added, or one under an unknown key, changes
            // nothing and sends nothing.
            bool last = false;
            lock (this)
            {
                List<TelvarenResourceEventHandler> handlers;
                if (mEventHandlers.TryGetValue(fullName, out handlers))
                {
                    // Only the first matching occurrence is removed, so a handler added twice
                    // needs two removals before the deregister request goes out.
                    int i = handlers.IndexOf(handler);
                    if (i >= 0)
                    {
                        handlers.RemoveAt(i);
                        last = (handlers.Count == 0);
                        if (last)
                        {
                            mEventHandlers.Remove(fullName);
                        }
                    }
                }
            }
            // If the deregister request throws, the handler has already been removed locally and
            // the exception reaches the caller.
            if (last)
            {
                // This is the last registration for this event, we need to tell the 
                // remote client to stop forwarding.
                SendResourceRequest(new TelvarenMessage(
                    TelvarenCoreTypeId.RequestDeregisterEvent,
                    fullName,
                    null,
                    null));
            }
        }

        protected override bool IsEventSubscribed
        {
            get
            {
                lock (this)
                {
                    // Because empty lists are removed, a non-empty map means at least one handler
                    // is registered.
                    return mEventHandlers.Count > 0;
                }
            }
        }

        protected override void DirectCall(EventArgs e)
        {
            // Handlers do not receive the sender given here; HandleEvent passes mIspClient to them
            // instead.
            HandleEvent(SystemResource, (TelvarenResourceEventArgs) e);
        }

        protected override void InvokeCall(Control invoker, EventArgs e)
        {
            // Control.Invoke runs HandleEvent on the thread that owns invoker and waits for it to
            // finish.
            invoker.Invoke(
                new TelvarenResourceEventHandler(HandleEvent),
                new object[] { SystemResource, (TelvarenResourceEventArgs) e });
        }

        void HandleEvent(object sender, TelvarenResourceEventArgs e)
        {
            TelvarenResourceEventHandler[] handlers = null;
            lock (this)
            {
                List<TelvarenResourceEventHandler> handlerList;
                if (mEventHandlers.TryGetValue(e.Identifier, out handlerList))
                {
                    // Copied under the lock so handlers can add or remove handlers during dispatch
                    // without changing the list being walked, and so no handler runs while the
                    // lock is held.
                    handlers = handlerList.ToArray();
                }
            }

            if (handlers != null)
            {
                foreach (TelvarenResourceEventHandler handler in handlers)
                {
                    try
                    {
                        handler(this.mIspClient, e);
                    }
                    catch (Exception)
                    {
                        //Eat exceptions.
                    }
                }
            }
        }

        /// <summary>
        /// A resource is a path prefix plus the parent handler; it holds no other state, so
        /// creating one sends nothing.
        /// </summary>
        private class SolmetorIspResource : ITelvarenResource
        {
            readonly SolmetorIspResourceHandler mIspClient;
            readonly string mPrefix;
            public SolmetorIspResource(SolmetorIspResourceHandler parent, string path)
            {
                mIspClient = parent;

                // Only one trailing slash is stripped, so "/sys/" becomes "/sys".
                if (path.EndsWith("/"))
                {
                    mPrefix = path.Substring(0, path.Length - 1);
                }
                else
                {
                    mPrefix = path;
                }
            }

            private string GetFullPath(string name)
            {
                StringBuilder result = new StringBuilder();
                result.Append(mPrefix);
                // With prefix "/sys", name "cam" gives "/sys/cam", while a null or empty name
                // addresses the resource itself as "/sys".
                if (!String.IsNullOrEmpty(name))
                {
                    result.Append('/');
                    result.Append(name);
                }
                return result.ToString();
            }

            public object Get(string name)
            {
                TelvarenMessage response = mIspClient.SendResourceRequest(
                    new TelvarenMessage(
                        TelvarenCoreTypeId.RequestGet,
                        GetFullPath(name),
                        null,
                        null));
                // Remote exceptions were already thrown by SendResourceRequest, so Data here is an
                // ordinary result.
                return response.Data;
            }
            public void Put(string name, object value)
            {
                // The response is discarded, but the call still waits for it and throws on
                // failure.
                mIspClient.SendResourceRequest(
                    new TelvarenMessage(
                        TelvarenCoreTypeId.RequestPut,
                        GetFullPath(name),
                        null,
                        value));
            }
            public object Post(string name, object value)
            {
                TelvarenMessage response = mIspClient.SendResourceRequest(
                    new TelvarenMessage(
                        TelvarenCoreTypeId.RequestPost,
                        GetFullPath(name),
                        null,
                        value));
                return response.Data;
            }
            public void Delete(string name)
            {
                mIspClient.SendResourceRequest(
                    new TelvarenMessage(
                        TelvarenCoreTypeId.RequestDelete,
                        GetFullPath(name),
                        null,
                        null));
            }

            public ITelvarenResource Child(string name)
            {
                // Children share the parent handler and connection, and prefixes nest:
                // Child("a").Child("b") from "/sys" addresses "/sys/a/b".
                return new SolmetorIspResource(mIspClient, GetFullPath(name));
            }

            string GetEventPath(ref string eventName)
            {
                // Splits at the last slash. From "/sys", "a/b/Changed" yields path "/sys/a/b" and
                // name "Changed", so the key becomes "/sys/a/b/Changed"; "Changed" alone keeps
                // path "/sys".
                int i = eventName.LastIndexOf('/');
                if (i < 0)
                {
                    return mPrefix;
                }
                else
                {
                    string result = mPrefix + "/" + eventName.Substring(0, i);
                    eventName = eventName.Substring(i + 1);
                    return result;
                }
            }

            public void AddEventHandler(string name, TelvarenResourceEventHandler handler)
            {
                string path = GetEventPath(ref name);
                mIspClient.AddEventHandler(path, name, handler);
            }

            public void RemoveEventHandler(string name, TelvarenResourceEventHandler handler)
            {
                string path = GetEventPath(ref name);
                mIspClient.RemoveEventHandler(path, name, handler);
            }
        }

        /// <summary>
        /// Connection used for the busy and connected checks, as the writer source and as the
        /// sender passed to event handlers.
        /// </summary>
        readonly SolmetorIspClient mIspClient;
        readonly ITelvarenResource mSystemResource;
        /// <summary>
        /// Reused for every request, so each call truncates it before encoding.
        /// </summary>
        readonly MemoryStream mSentMessageStream;
        /// <summary>
        /// Collects the blocks of one incoming message until the last block arrives.
        /// </summary>
        readonly MemoryStream mReceivedMessageStream;
        readonly TelvarenBinaryEncoder mEncoder;
        readonly TelvarenBinaryDecoder mDecoder;
        /// <summary>
        /// Set by HandleMessageFramePG when a response is decoded and taken and cleared by
        /// SendResourceRequest.
        /// </summary>
        TelvarenMessage mReceivedResponse;

        /// <summary>
        /// Returns true when a complete response was decoded, or on a parse error, which ends the
        /// pending request. Events are queued through AddEvent and give false.
        /// </summary>
        public bool HandleMessageFramePG(IspReader reader, int msgLen)
        {
            bool result = false;
            try
            {
                short controlWord = reader.ReadInt16();
                // msgLen now counts only the payload that follows the control word.
                msgLen -= 2; // Control word.

                // Any of the low four bits starts a new message and discards bytes left from an
                // earlier incomplete one.
                int startBits = controlWord & 15;
                bool lastBlock = ((controlWord & 128) != 0);
                if (startBits != 0)
                {
                    mReceivedMessageStream.SetLength(0);
                }

                byte[] bytes = reader.ReadBytes(msgLen);
                mReceivedMessageStream.Write(bytes, 0, msgLen);
                if (lastBlock)
                {
                    // Rewound so the decoder reads the assembled message from its first byte.
                    mReceivedMessageStream.Position = 0;
                    mDecoder.Reset();
                    TelvarenMessage msg = null;
                    try
                    {
                        // A message that is not an TelvarenMessage is dropped without any error.
                        msg = mDecoder.ReadObject() as TelvarenMessage;
                    }
                    catch (Exception)
                    {
                        // A message that cannot be decoded still ends the pending request, with no
                        // response stored.
                        msg = null;
                        mReceivedResponse = null;
                        result = true;
                    }
                    if (msg != null)
                    {
                        if (msg.IsResponse)
                        {
                            result = true;
                            mReceivedResponse = msg;
                        }
                        else
                        {
                            // It's a request.
                            TelvarenCoreTypeId reqType = msg.MessageType;
                            // Request types other than invoke-event are ignored and leave the
                            // result false.
                            if (reqType == TelvarenCoreTypeId.RequestInvokeEvent)
                            {
                                TelvarenResourceEventArgs e =
                                    new TelvarenResourceEventArgs(
                                        msg.Identifier,
                                        msg.Data);
                                AddEvent(e);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any read or write failure discards the partial message so the next first block
                // starts clean.
                mReceivedMessageStream.SetLength(0);
                mReceivedResponse = null;
                result = true;
            }
            return result;
        }

    }
}
