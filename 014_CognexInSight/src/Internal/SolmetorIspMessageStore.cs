using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Cognex.Telvaren.Diagnostics;

using Cognex.InSight.Internal.Resources;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Cell;
using Cognex.Telvaren.Services;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Internal;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// This class is to be used to record ISP messages to be passed in the event handler specified.
    ///
    /// NOTE: this is a private API for internal use only   
    /// </summary>
    [Guid("63B60D0E-5915-4027-AE7B-E43C5D19567F")]
    public class SolmetorIspMessageStore : IDisposable
    {
        /// <summary>
        /// Guards Dispose so that stored messages are delivered once and storage is reset once.
        /// </summary>
        private bool mDisposed = false;
        private readonly SolmetorInSight mInSight;
        private readonly IspMessageEventHandler mMessageHandler;

        /// <summary>
        /// Create a new SolmetorIspMessageStore object, which registers to record the specific types of messages specified,
        /// and inform the caller about them in the specific event handler when the object is disposed
        /// </summary>
        public SolmetorIspMessageStore(SolmetorInSight inSight, IspMsgType[] messagesToStore, IspMessageEventHandler messageHandler)
        {
            mInSight = inSight;
            // Sets the message types that the shared event manager stores. A second store created
            // on the same sensor replaces this list rather than adding to it.
            mInSight.GetInternalIsp().EventManager.IspMessagesToStore = messagesToStore;
            mMessageHandler = messageHandler;
        }

        /// <summary>
        /// Create a new SolmetorIspMessageStore object, which registers to record the specific type of messages specified,
        /// and inform the caller about them in the specific event handler when the object is disposed
        /// </summary>
        public SolmetorIspMessageStore(SolmetorInSight inSight, IspMsgType messageToStore, IspMessageEventHandler messageHandler) :
            this(inSight, new IspMsgType[] { messageToStore }, messageHandler)
        {
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose of this object -- unregister for the messages and fire the event handler
        /// </summary>
        public void Dispose()
        {
            if (!mDisposed)
            {
                try
                {
                    // Collecting the stored messages also clears them, so each one reaches the
                    // handler at most once.
                    List<IspMessageEventArgs> storedMessages = mInSight.GetInternalIsp().EventManager.GetAndClearStoredMessages();
                    if (mMessageHandler != null)
                    {
                        foreach (IspMessageEventArgs e in storedMessages)
                        {
                            // Handlers run synchronously inside Dispose. An exception from one
                            // handler skips the remaining messages and is swallowed below.
                            mMessageHandler(this, e);
                        }                
                    }
                }
                catch (Exception)
                {
                    // We must guarantee that this method does not throw an exception.
                }
                finally
                {
                    // Runs even if collection or delivery failed, so the object is always marked
                    // disposed and the event manager stops storing messages.
                    mDisposed = true;
                    mInSight.GetInternalIsp().EventManager.IspMessagesToStore = null;
                }
            }
        }

        #endregion
    }
}
