using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Remoting;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Serialization.IO;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.InSight.Internal
{
    class SolmetorIspResourceHandler : EventManager.QueuedManagedEvent
    {
        private const int MaximumFragmentLength = 39992;
        private const int FragmentHeaderLength = 8;
        private const short FirstFragmentCommand = 2;
        private const short FinalFragmentCommand = 128;

        readonly SolmetorIspClient mIspClient;
        readonly Dictionary<string, List<TelvarenResourceEventHandler>> mEventHandlers = new Dictionary<string, List<TelvarenResourceEventHandler>>();
        readonly ITelvarenResource mSystemResource;
        readonly MemoryStream mSentMessageStream;
        readonly MemoryStream mReceivedMessageStream;
        readonly TelvarenBinaryEncoder mEncoder;
        readonly TelvarenBinaryDecoder mDecoder;

        public SolmetorIspResourceHandler(EventManager eventManager, SolmetorIspClient ispClient)
            : base(eventManager, true)
        {
            this.mIspClient = ispClient;
            this.mSystemResource = new SolmetorIspResource(this, "/");
            this.mSentMessageStream = new MemoryStream();
            this.mEncoder = new TelvarenBinaryEncoder(this.mSentMessageStream, 0);
            this.mReceivedMessageStream = new MemoryStream();
            this.mDecoder = new TelvarenBinaryDecoder(this.mReceivedMessageStream, 0);
        }

        protected override string Name
        {
            get { return "IspResource"; }
        }

        #region ITelvarenResource is used for encpapsulating network calls
        public ITelvarenResource SystemResource
        {
            get { return this.mSystemResource; }
        }
        #endregion

        #region Resource requests
        public TelvarenMessage SendResourceRequest(TelvarenMessage request)
        {
            using (ResourceRequestWaiter waiter = (ResourceRequestWaiter)this.SendResourceRequestAsync(request))
            {
                waiter.Start();
                if (!waiter.Wait(TimeSpan.FromMilliseconds(MsgWaiter.MaxWaitTime)))
                {
                    throw new SolmetorNetworkException("No response to " + request);
                }
                if (waiter.CompletedArguments.Exception != null)
                {
                    throw new SolmetorNetworkException("Exception response to " + request, waiter.CompletedArguments.Exception);
                }
                return waiter.ReceivedMessage;
            }
        }

        public IWaitableTelvarenAsyncMethod SendResourceRequestAsync(TelvarenMessage request)
        {
            try
            {
                IspWriter writer = this.WriteResourceRequestHeader(request);
                this.mReceivedResponse = null;
                return new ResourceRequestWaiter(this, request, this.mIspClient, writer);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new SolmetorNetworkException(e);
            }
        }

        private IspWriter WriteResourceRequestHeader(TelvarenMessage request)
        {
            this.mIspClient.CheckConnected();
            this.mIspClient.CheckBusy();
            IspWriter writer = this.mIspClient.Writer;
            this.mSentMessageStream.SetLength(0);
            request.Encode(this.mEncoder);
            this.mEncoder.Flush();
            byte[] buffer = this.mSentMessageStream.GetBuffer();
            int remaining = (int)this.mSentMessageStream.Position;
            int offset = 0;
            bool firstFragment = true;
            while (true)
            {
                short command = firstFragment ? FirstFragmentCommand : (short)0;
                int length;
                if (remaining <= MaximumFragmentLength)
                {
                    length = remaining;
                    command |= FinalFragmentCommand;
                }
                else
                {
                    length = MaximumFragmentLength;
                }
                writer.Compose(IspMsgType.MessageFrameGP, command, FragmentHeaderLength + length);
                if (length > 0)
                {
                    writer.Write(buffer, offset, length);
                }
                offset += length;
                remaining -= length;
                if (remaining <= 0)
                {
                    break;
                }
                // The last fragment is sent when the waiter is started
                this.mIspClient.SendBuffer(writer);
                firstFragment = false;
            }
            this.mReceivedResponse = null;
            return writer;
        }
        #endregion

        #region IspClient Interface
        private class SolmetorIspResource : ITelvarenResource
        {
            const string Separator = "/";
            const string LegacyPrefix = "/sys";
            readonly SolmetorIspResourceHandler mIspClient;
            readonly string mPrefix;

            public SolmetorIspResource(SolmetorIspResourceHandler parent, string path)
            {
                this.mIspClient = parent;
                this.mPrefix = CreatePrefix(path);
            }
       
            bool UseLegacyPrefix
            {
                get 
                {
                    bool useLegacyPrefix = this.mIspClient != null &&
                               this.mIspClient.mIspClient != null &&
                               this.mIspClient.mIspClient.Settings.UseLegacyResourceMessages;
                    return useLegacyPrefix;
                }
            }

            private static string CreatePrefix(string path)
            {
                StringBuilder prefix = new StringBuilder();
                if (!String.IsNullOrEmpty(path) && !path.Equals(Separator, StringComparison.OrdinalIgnoreCase))
                {
                    int pathLength = path.Length;
                    if (!path.StartsWith(Separator, StringComparison.OrdinalIgnoreCase))
                    {
                        prefix.Append(Separator);
                    }
                    if (path.EndsWith(Separator, StringComparison.OrdinalIgnoreCase))
                    {
                        pathLength -= Separator.Length;
                    }
                    if (pathLength > 0)
                    {
                        prefix.Append(path.Substring(0, pathLength));
                    }
                }
                return prefix.ToString();
            }

            private string GetFullPath(string name)
            {
                StringBuilder fullPath = new StringBuilder();
                if (String.IsNullOrEmpty(this.mPrefix) && this.UseLegacyPrefix)
                {
                    fullPath.Append(LegacyPrefix);
                }
                else
                {
                    fullPath.Append(this.mPrefix);
                }
                // Name cannot be empty/null, else we can append a leading slash here, which will mess up the full path
                //   sent to the camera
                if (!String.IsNullOrEmpty(name))
                {
					if (!name.StartsWith(Separator, StringComparison.OrdinalIgnoreCase))
                    {
						fullPath.Append(Separator);
                    }
                    fullPath.Append(name);
                }
                return fullPath.ToString();
            }
 
            public object Get(string name)
            {
                TelvarenMessage msg = new TelvarenMessage((TelvarenCoreTypeId)EVS_MsgTypeCore.EVS_MTC_GetResourceRequest,
                                                GetFullPath(name));
                return this.mIspClient.SendResourceRequest(msg).Data;
            }

            public void Put(string name, object value)
            {
                TelvarenMessage msg = new TelvarenMessage((TelvarenCoreTypeId)EVS_MsgTypeCore.EVS_MTC_PutResourceRequest,
                                                GetFullPath(name),
                                                null,
                                                value);
                this.mIspClient.SendResourceRequest(msg);
            }

            public object Post(string name, object value)
            {
                TelvarenMessage msg = new TelvarenMessage((TelvarenCoreTypeId)EVS_MsgTypeCore.EVS_MTC_PostResourceRequest,
                                                GetFullPath(name),
                                                null,
                                                value);
                return this.mIspClient.SendResourceRequest(msg).Data;
            }

            public void Delete(string name)
            {
                TelvarenMessage msg = new TelvarenMessage((TelvarenCoreTypeId)EVS_MsgTypeCore.EVS_MTC_DeleteResourceRequest,
                                                GetFullPath(name));
                this.mIspClient.SendResourceRequest(msg);
            }

            public IWaitableTelvarenAsyncMethod GetAsync(string name)
            {
                TelvarenMessage msg = new TelvarenMessage((TelvarenCoreTypeId)EVS_MsgTypeCore.EVS_MTC_GetResourceRequest,
                                                GetFullPath(name));

                IWaitableTelvarenAsyncMethod waitable = this.mIspClient.SendResourceRequestAsync(msg);
                return waitable;
            }

            public IWaitableTelvarenAsyncMethod PutAsync(string name, object value)
            {
                TelvarenMessage msg = new TelvarenMessage((TelvarenCoreTypeId)EVS_MsgTypeCore.EVS_MTC_PutResourceRequest,
                                                GetFullPath(name),
                                                null,
                                                value);

                IWaitableTelvarenAsyncMethod waitable = this.mIspClient.SendResourceRequestAsync(msg);
                return waitable;
            }

            public IWaitableTelvarenAsyncMethod PostAsync(string name, object value)
            {
                TelvarenMessage msg = new TelvarenMessage((TelvarenCoreTypeId)EVS_MsgTypeCore.EVS_MTC_PostResourceRequest,
                                                GetFullPath(name),
                                                null,
                                                value);

                IWaitableTelvarenAsyncMethod waitable = this.mIspClient.SendResourceRequestAsync(msg);
                return waitable;
            }

            public IWaitableTelvarenAsyncMethod DeleteAsync(string name)
            {
                TelvarenMessage msg = new TelvarenMessage((TelvarenCoreTypeId)EVS_MsgTypeCore.EVS_MTC_DeleteResourceRequest,
                                                GetFullPath(name));

                IWaitableTelvarenAsyncMethod waitable = this.mIspClient.SendResourceRequestAsync(msg);
                return waitable;
            }
  
            public ITelvarenResource Child(string name)
            {
                return new SolmetorIspResource(this.mIspClient, this.GetFullPath(name));
            }

            private string GetEventPath(ref string eventName)
            {
                int index = eventName.LastIndexOf('/');
                if (index < 0)
                {
                    return this.mPrefix;
                }
                string path = this.GetFullPath(eventName.Substring(0, index));
                eventName = eventName.Substring(index + 1);
                return path;
            }
           
            public void AddEventHandler(string name, TelvarenResourceEventHandler handler)
            {
                string path = this.GetEventPath(ref name);
                this.mIspClient.AddEventHandler(path, name, handler);
            }
           
            public void RemoveEventHandler(string name, TelvarenResourceEventHandler handler)
            {
                string path = this.GetEventPath(ref name);
                this.mIspClient.RemoveEventHandler(path, name, handler);
            }

            public bool TryRemoveEventHandler(string name, TelvarenResourceEventHandler handler)
            {
                string path = GetEventPath(ref name);
                return this.mIspClient.TryRemoveEventHandler(path, name, handler);
            }
        }

        private sealed class ResourceRequestWaiter : AsyncMsgWaiter
        {
            private const int MaximumMismatchedResourceResponses = 8;
            readonly SolmetorIspResourceHandler mOwner;
            readonly TelvarenMessage mRequest;
            int mUnmatchedResourceRequestCount;

            public ResourceRequestWaiter(SolmetorIspResourceHandler owner, TelvarenMessage request,
                SolmetorIspClient isp, IspWriter writer)
                : base(isp, writer, IspMsgType.MessageFramePG)
            {
                this.mOwner = owner;
                this.mRequest = request;
                this.mUnmatchedResourceRequestCount = 0;
            }

            public TelvarenMessage ReceivedMessage
            {
                get;
                private set;
            }

            protected override void HandleMessageReceived()
            {
                TelvarenMessage response = this.mOwner.mReceivedResponse;

                if (response == null)
                {
                    this.ResolveWithException(new SolmetorNetworkException("No response to " + this.mRequest));
                    return;
                }

                if (response.RequestId != this.mRequest.RequestId)
                {
                    // This indicates that there is a mismatch between the original ISP request and the GP response.
                    mUnmatchedResourceRequestCount++;

                    if (mUnmatchedResourceRequestCount > MaximumMismatchedResourceResponses)
                    {
                        // After too many mismatched responses, give up so that we aren't waiting forever.
                        this.ResolveWithException(new SolmetorNetworkException("Mismatched response ID [" + response.RequestId + "] to " + this.mRequest));
                    }
                    else
                    {
                        // As long as we aren't at the mismatch limit, reset wait for another response
                        this.ResetMessageReceived();
                    }
                }
                else if (response.Data is Exception)
                {
                    // if we get a system error response to a request, report error
                    this.ResolveWithException(new SolmetorNetworkException("Exception response to " + this.mRequest,
                        (Exception)response.Data));
                }
                else
                {
                    // response was a match, return the data, if it was a Get request type
                    this.ReceivedMessage = response;
                    object data;
                    switch ((EVS_MsgTypeCore)this.mRequest.MessageType)
                    {
                        case EVS_MsgTypeCore.EVS_MTC_GetResourceRequest:
                        case EVS_MsgTypeCore.EVS_MTC_PostResourceRequest:
                            data = response.Data;
                            break;
                        default:
                            data = null;
                            break;
                    }
                    this.ResolveWithValue(data);
                }
            }
        }

        public bool HandleMessageFramePG(IspReader reader, int msgLen)
        {
            bool isResponse = false;
            try
            {
                EVS_MessageFrameFragmentCommand command = (EVS_MessageFrameFragmentCommand)reader.ReadInt16();
                msgLen -= sizeof(short);
                EVS_MessageFrameFragmentCommand subCmd = command & EVS_MessageFrameFragmentCommand.EVS_MFFC_SubCommandMask;
                bool finalFragment = (command & EVS_MessageFrameFragmentCommand.EVS_MFFC_FinalFragmentMask) != 0;

                if (subCmd != 0)
                {
                    this.mReceivedMessageStream.SetLength(0);
                }

                byte[] bytes = reader.ReadBytes(msgLen);
                this.mReceivedMessageStream.Write(bytes, 0, msgLen);

                if (finalFragment)
                {
                    this.mReceivedMessageStream.Position = 0;
                    this.mDecoder.Reset();

                    TelvarenMessage msg = null;
                    try
                    {
                        msg = this.mDecoder.ReadObject() as TelvarenMessage;
                    }
                    catch (Exception)
                    {
                        // At the very least, we need to stop our spinning on ResourceRequest responses.
                        this.mReceivedResponse = null;
                        isResponse = true;
#if DEBUG
                        TelvarenTrace.Comm.Isp.Warning.Trace("Caught an exception while defragging larger resource messages.");
#endif
                    }
                    if (msg != null)
                    {
                        if (msg.IsResponse)
                        {
                            isResponse = true;
                            this.mReceivedResponse = msg;
                        }
                        else
                        {
                            TelvarenCoreTypeId type = msg.MessageType;
                            if (type == (TelvarenCoreTypeId)EVS_MsgTypeCore.EVS_MTC_ResourceEvent)
                            {
                                string path = msg.Identifier;
                                if (!path.StartsWith("/"))
                                {
                                    path = "/" + path;
                                }
                                TelvarenResourceEventArgs e = new TelvarenResourceEventArgs(path, msg.Data);
                                AddEvent(e);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.mReceivedMessageStream.SetLength(0);
                this.mReceivedResponse = null;
                isResponse = true;
            }
#if DEBUG
            TelvarenTrace.Comm.Isp.Info.Trace("resp: {0}", isResponse);
#endif
            return isResponse;
        }

        TelvarenMessage mReceivedResponse = null;

        #endregion

        #region Event handler support

        public void AddEventHandler(string path, string eventName, TelvarenResourceEventHandler handler)
        {
            this.AddEventHandler(path + "/" + eventName, handler);
        }

        private void AddEventHandler(string identifier, TelvarenResourceEventHandler handler)
        {
            bool needsSend;
            lock (this)
            {
                List<TelvarenResourceEventHandler> list;
                if (!this.mEventHandlers.TryGetValue(identifier, out list))
                {
                    list = new List<TelvarenResourceEventHandler>();
                    this.mEventHandlers[identifier] = list;
                }
                list.Add(handler);
                needsSend = (list.Count == 1);
            }
            if (needsSend)
            {
                // Sending a subscription message for an already subscribed message has no effect on
                // the sensor side.  So avoid resending. If it fails, the handler is unregistered again.
                try
                {
                    this.SendResourceRequest((TelvarenMessage)new TelvarenMessage(
                        (TelvarenCoreTypeId)EVS_MsgTypeCore.EVS_MTC_SubscribeEventRequest,
                        identifier));
                }
                catch
                {
                    lock (this)
                    {
                        List<TelvarenResourceEventHandler> list;
                        if (this.mEventHandlers.TryGetValue(identifier, out list))
                        {
                            list.Remove(handler);
                            if (list.Count == 0)
                                this.mEventHandlers.Remove(identifier);
                        }
                    }
                    throw;
                }
            }
        }

        private bool InternalRemoveEventHandler(string path, string eventName, TelvarenResourceEventHandler handler, bool checkConnection)
        {
            string identifier = path + "/" + eventName;

            bool needsSend = false;
            lock (this)
            {
                List<TelvarenResourceEventHandler> list;
                if (this.mEventHandlers.TryGetValue(identifier, out list))
                {
                    int index = list.IndexOf(handler);
                    if (index >= 0)
                    {
                        list.RemoveAt(index);
                        needsSend = (list.Count == 0);
                        if (needsSend)
                        {
                            this.mEventHandlers.Remove(identifier);
                        }
                    }
                }
            }
            if (needsSend)
            {
                if (checkConnection && mIspClient.State == SolmetorInSightState.NotConnected)
                {
                    return false;
                }
                // Sending an unsubscription message for an already subscribed message has no effect on
                // the sensor side.  So avoid resending.
                this.SendResourceRequest(new TelvarenMessage(
                    (TelvarenCoreTypeId)EVS_MsgTypeCore.EVS_MTC_UnsubscribeEventRequest,
                    identifier));
                return true;
            }
            return true;
        }

        public void RemoveEventHandler(string path, string eventName, TelvarenResourceEventHandler handler)
        {
            this.InternalRemoveEventHandler(path, eventName, handler, false);
        }

        public bool TryRemoveEventHandler(string path, string eventName, TelvarenResourceEventHandler handler)
        {
            try
            {
                return this.InternalRemoveEventHandler(path, eventName, handler, true);
            }
            catch
            {
                return false;
            }
        }

        protected override bool IsEventSubscribed
        {
            get { lock (this) { return this.mEventHandlers.Count > 0; } }
        }

        protected override void DirectCall(EventArgs e)
        {
            this.HandleEvent(this.SystemResource, (TelvarenResourceEventArgs)e);
        }

        private void HandleEvent(Object sender, TelvarenResourceEventArgs e)
        {
            TelvarenResourceEventHandler[] list = null;
            lock (this)
            {
                List<TelvarenResourceEventHandler> handlers;
                if (this.mEventHandlers.TryGetValue(e.Identifier, out handlers))
                {
                    list = handlers.ToArray();
                }
            }
            if (list != null)
            {
                foreach (TelvarenResourceEventHandler handler in list)
                {
                    try
                    {
                        handler(this.mIspClient, e);
                    }
                    catch (Exception)
                    {
                        // Eat exceptions so that the other handlers get called.
                    }
                }
            }
        }
        #endregion
    }
}
