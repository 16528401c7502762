/*
 * Collects ISP messages of chosen types while it is alive and hands them to a callback when
 * disposed. The constructor sets the event manager's list of types to store, replacing any list
 * set before. Dispose takes and clears the stored messages, passes each one to the handler in
 * order, then sets the list back to null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;

namespace Cognex.InSight.Internal
{
    [GuidAttribute("63B60D0E-5915-4027-AE7B-E43C5D19567F")]
    public class SolmetorIspMessageStore : IDisposable
    {
        private bool mDisposed;
        readonly SolmetorInSight mInSight;
        readonly IspMessageEventHandler mMessageHandler;

        public SolmetorIspMessageStore(SolmetorInSight inSight, IspMsgType[] messagesToStore, IspMessageEventHandler messageHandler)
        {
            this.mInSight = inSight;
            this.mInSight.GetInternalIsp().EventManager.IspMessagesToStore = messagesToStore;
            this.mMessageHandler = messageHandler;
        }

        public SolmetorIspMessageStore(SolmetorInSight inSight, IspMsgType messageToStore, IspMessageEventHandler messageHandler)
            : this(inSight, new IspMsgType[] { messageToStore }, messageHandler)
        {
        }

        /// <summary>
        /// A handler exception stops delivery of the remaining messages and is only traced; the
        /// finally block still marks the store disposed and clears the type list, so a second
        /// Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (!this.mDisposed)
            {
                try
                {
                    List<IspMessageEventArgs> messages = this.mInSight.GetInternalIsp().EventManager.GetAndClearStoredMessages();
                    if (this.mMessageHandler != null)
                    {
                        foreach (var message in messages)
                        {
                            this.mMessageHandler(this, message);
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine(String.Format("{0} thrown from SolmetorIspMessageStore message handler.\n{1}", e.GetType().Name, e.ToString()));
                }
                finally
                {
                    this.mDisposed = true;
                    this.mInSight.GetInternalIsp().EventManager.IspMessagesToStore = null;
                }
            }
        }
    }
}
