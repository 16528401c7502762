using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Cognex.Common;
using Cognex.Controls.ViewModel;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Sensor;

using Newtonsoft.Json;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>Provider of PropertySheet messages that can convey the effects of arguments.</summary>
    /// <remarks>
    /// The Sensor may emit textual variable related messages, and this class provides those messages
    /// for the user interface. The messages are presented when editing argument values and are updated
    /// after committing a new value.
    /// </remarks>
    internal class PropertySheetArgumentMessageProvider : BaseNotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Dispose the current InSight and release resources.
        /// </summary>
        public void Dispose()
        {
            // Clearing InSight detaches the ResultsChanged handler, so the sensor stops refreshing
            // this provider after disposal.
            InSight = null;
        }

        /// <remarks>
        /// Represent the current InSight.
        /// </remarks>
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // Unsubscribe from the previous InSight first; otherwise its result changes would
                // keep replacing the messages.
                if (mInSight != null)
                {
                    mInSight.ResultsChanged -= InSight_ResultsChanged;
                }
                mInSight = value;
                // Any assignment, even of the same InSight or null, re-asserts support, so a
                // sensor that lost the resource is probed again on the next fetch.
                mSupported = true;
                if (mInSight != null)
                {
                    mInSight.ResultsChanged += InSight_ResultsChanged;
                }
            }
        }

        /// <remarks>
        /// Represent the current messages.
        /// Notify listeners when the messages change.
        /// </remarks>
        public IEnumerable<PropertySheetArgumentMessage> Messages
        {
            get
            {
                return mMessages;
            }

            private set
            {
                // Listeners are notified unless the list was empty before and after. Replacing a
                // non-empty list with identical content still fires.
                bool emptyBefore = (mMessages.Count == 0);
                mMessages.Clear();
                mMessages.AddRange(value);
                bool emptyAfter = (mMessages.Count == 0);

                if (!emptyBefore || !emptyAfter)
                {
                    FirePropertyChanged("Messages");
                }
            }
        }

        /// <summary>Update the controller when the sheet "changes".</summary>
        public void Update()
        {
            Messages = FetchMessages();
        }

        private bool InSightConnected
        {
            get
            {
                // A null InSight and a Disconnected state both count as not connected.
                return (InSight != null) && (InSight.State != SolmetorInSightState.Disconnected);
            }
        }

        private ITelvarenResource SystemResource
        {
            get
            {
                if (InSight == null)
                {
                    return null;
                }
                Cognex.InSight.Internal.SolmetorIspClient isp = InSight.GetInternalIsp();
                return isp.SystemResource;
            }
        }

        /// <summary>
        /// Indicates whether the sensor supports the system resource.
        /// The Supported flag can be asserted at creation, cleared when the support is lost,
        /// and re-asserted when the InSight property is set to something different.
        /// </summary>
        private bool Supported
        {
            // A null Sensor or Version makes the comparison null, which is not >= 0, so the
            // resource is treated as unsupported. Versions below 5.5.0 are unsupported too.
            get { return mSupported && (SystemResource != null) && (mInSight?.Sensor?.Version?.CompareTo(5, 5, 0) >= 0); }
        }

        /// <summary>
        /// Returns whether the Exception was the result of retrieving a member that isn't defined
        /// in the sensor.
        /// </summary>
        static private bool IsMemberNotFoundError(Exception ex)
        {
            bool result = false;
            if (ex != null)
            {
                if (ex is COMException)
                {
                    // Only a COMException's HResult is tested. Other exceptions are unwrapped
                    // through InnerException recursively. A COMException with a different code
                    // ends the search even if it has inner exceptions.
                    result = (ex.HResult == -1610606927) || 
                             (ex.HResult == int.MinValue);
                }
                else if (ex.InnerException != null)
                {
                    result = IsMemberNotFoundError(ex.InnerException);
                }
            }
            return result;
        }

        /// <summary>
        /// Retrieves messages from the sensor system resource.
        /// </summary>
        /// <returns>Messages from the sensor system resource</returns>
        private IEnumerable<PropertySheetArgumentMessage> FetchMessages()
        {
            IEnumerable<PropertySheetArgumentMessage> messages = null;
            if (InSightConnected && Supported)
            {
                try
                {
                    // A null resource value is replaced before ToString is called. A body that
                    // deserializes to null falls back to an empty sequence at the end.
                    object text = SystemResource.Get(ResourcePath) ?? string.Empty;
                    messages = JsonConvert.DeserializeObject<PropertySheetArgumentMessage[]>(text.ToString());
                }
                catch (SolmetorNetworkException ex)
                {
                    // Determine whether the error was related to the resource not being supported.
                    // This should mostly eliminate the need to catch exceptions on further Get calls.
                    if (IsMemberNotFoundError(ex))
                    {
                        // Clearing the flag stops further Gets on this InSight until the InSight
                        // property is assigned again.
                        mSupported = false;
                    }
                    ExceptionHelper.Log(ex);
                }
                catch (Exception ex)
                {
                    // Other failures, including malformed JSON, are only logged and yield no
                    // messages. Support stays asserted, so the next fetch retries.
                    ExceptionHelper.LogAndDebug(ex);
                }
            }
            // This never returns null, because the Messages setter passes the result to AddRange.
            return messages ?? Enumerable.Empty<PropertySheetArgumentMessage>();
        }

        /// <summary>Refreshes the messages when the results change.</summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void InSight_ResultsChanged(object sender, EventArgs eventArgs)
        {
            // Exceptions are logged here rather than propagated into the code raising
            // ResultsChanged.
            try
            {
                Messages = FetchMessages();
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex);
            }
        }

        /// <summary>External path to message resource</summary>
        private const string ResourcePath = "/job/app/sheet/getEditCellData/argumentMessages";

        /// <summary>Maintain the run-time copy of messages here</summary>
        readonly List<PropertySheetArgumentMessage> mMessages = new List<PropertySheetArgumentMessage>();

        /// <summary>Maintain the current InSight</summary>
        SolmetorInSight mInSight;

        /// <summary>
        /// Maintain whether the InSight supports the system resource.
        /// The Supported flag can be asserted at creation, cleared when the support is lost,
        /// and re-asserted when the InSight property is set to an InSight.
        /// </summary>
        bool mSupported = true;
    }
} //namespace Cognex.InSight.Controls.Display.Internal
