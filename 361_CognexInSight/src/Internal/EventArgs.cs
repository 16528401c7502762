using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Event arguments class used when a wizard has been activated.
    /// The arguments include Title of the wizard, Location of the
    /// corresponding cell and wizard index.<para/>
    /// This class is internal and once it is populated, is used by
    /// the WizardDialog.
    /// </summary>
    [ComVisible(false)]
    public sealed class SolmetorWizardData
    {
        private readonly string mTitle;
        private readonly SolmetorCellLocation mLocation;
        private readonly int mIndex;

        /// <summary>
        /// Constructor for a new WizardDialogArgs object. It requires the title of the wizard,
        /// the location of the corresponding cell and the cell index.
        /// </summary>
        /// <param name="title">Wizard title</param>
        /// <param name="location">Cell location</param>
        /// <param name="index">Wizard index</param>
        public SolmetorWizardData(string title, SolmetorCellLocation location, int index)
        {
            // If title is null or empty, there is an internal error
            if ((title != null) && (title.Length > 0))
                mTitle = title;
            else
                mTitle = String.Format(Resources.InSight.InvalidWizardDataTitle, location.ToString());
            mLocation = location;

            // Index can be -1, fill in later
            mIndex = index;
        }

        #region Public Properties

        /// <summary>
        /// Wizard title
        /// </summary>
        public string Title
        {
            get { return mTitle; }
        }

        /// <summary>
        /// Cell location
        /// </summary>
        public SolmetorCellLocation Location
        {
            get { return mLocation; }
        }

        /// <summary>
        /// Wizard index
        /// </summary>
        public int Index
        {
            get { return mIndex; }
        }

        #endregion // Public Properties


        /// <summary>
        /// Used by Wizard Dialog.
        /// </summary>
        /// <param name="wizardData">Parameter to show which dialog is first</param>
        /// <param name="currentIndex">Starting index</param>
        /// <param name="cells">Cells associated with dialog</param>
        /// <returns>True if the dialog is the first dialog, false otherwise</returns>
        public static bool IsFirstDialog(SolmetorWizardData[] wizardData, int currentIndex, SolmetorCellCollection cells)
        {
            // True when no enabled dialog lies before currentIndex, that is, when the backward
            // walk runs off the start to -1.
            return (GetNextDialog(wizardData, currentIndex, true, cells) < 0);
        }

        /// <summary>
        /// Used by Wizard Dialog.
        /// </summary>
        /// <param name="wizardData">Parameter to show which dialog is last</param>
        /// <param name="currentIndex">Starting index</param>
        /// <param name="cells">Cells associated with dialog</param>
        /// <returns>True if the dialog is the last dialog, false otherwise</returns>
        public static bool IsLastDialog(SolmetorWizardData[] wizardData, int currentIndex, SolmetorCellCollection cells)
        {
            // True when no enabled dialog follows currentIndex, so the forward walk ends at
            // wizardData.Length.
            return (GetNextDialog(wizardData, currentIndex, false, cells) >= wizardData.Length);
        }

        /// <summary>
        /// Used by Wizard Dialog.
        /// </summary>
        /// <param name="wizardData">Index of first dialog</param>
        /// <param name="cells">Cells associated with dialog</param>
        /// <returns>Dialog index for first dialog</returns>
        public static int GetFirstDialog(SolmetorWizardData[] wizardData, SolmetorCellCollection cells)
        {
            // Starting from -1 makes the forward walk begin at entry 0. When no entry is usable,
            // -1 is returned instead of Length.
            int value = GetNextDialog(wizardData, -1, false, cells);
            return value >= wizardData.Length ? -1 : value;
        }

        /// <summary>
        /// Used by Wizard Dialog.
        /// </summary>
        /// <param name="wizardData">Dialog type being used</param>
        /// <param name="currentIndex">Starting index</param>
        /// <param name="backwards">Direction</param>
        /// <param name="cells">Cells associated with dialog</param>
        /// <returns>Index of next dialog</returns>
        public static int GetNextDialog(SolmetorWizardData[] wizardData, int currentIndex, bool backwards, SolmetorCellCollection cells)
        {
            // With a null array, currentIndex comes back unchanged.
            int value = currentIndex;

            if (wizardData != null)
            {
                int direction = backwards ? -1 : 1;
                value += direction;

                // The walk ends either on a usable entry or just outside the array: -1 going back,
                // Length going forward. Example: with three entries and current 0, if entry 1 is
                // disabled and entry 2 enabled, the result is 2; if entry 2 is also disabled, the
                // result is 3.
                while ((value < wizardData.Length) && (value >= 0))
                {
                    SolmetorWizardData wizDlgData = wizardData[value];
                    // Entries whose Index is still negative are skipped without looking up their
                    // cell.
                    if (wizDlgData.Index >= 0)
                    {
                        SolmetorCell cell = cells[wizDlgData.Location];
                        // Stop and use this one when its cell exists and is enabled
                        if ((cell != null) && cell.Enabled)
                            break;
                    }
                    value += direction;
                }
            }

            return (value);
        }
    }


    /// <summary>
    /// Event arguments associated with <see cref="SolmetorIspClient.MessageSent"/> and
    /// <see cref="SolmetorIspClient.MessageReceived"/> events. <para/>
    ///
    /// Any message sent or received will be with this information including type of message,
    /// location of the cell if any and raw data. The location may not be valid
    /// for EvCmd, EvResp2.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class MessageSentEventArgs : EventArgs
    {
        private readonly IspMsgType mMessageType;
        private SolmetorCellLocation mLocation;
        private readonly byte[] mMessageData;
        private readonly int mDataLength;

        /// <summary>
        /// This constructor should be used when there is no message data,
        /// as can be the case for Connect, Disconnect and other event networking messages.
        /// </summary>
        /// <param name="messageType">Type of Event send ISP message</param>
        /// <param name="location">Cell location associated for this event</param>
        public MessageSentEventArgs(IspMsgType messageType, SolmetorCellLocation location) :
            this(messageType, location, null, 0)
        {
        }

        /// <summary>
        /// This constructor should be used when the message is associated with
        /// raw data, or command that will send raw data as in an EvCmd, EvResponse2.
        /// </summary>
        /// <param name="messageType">Type of Event send ISP message</param>
        /// <param name="location">Cell location associated for this event</param>
        /// <param name="messageData">Arguments of the message to be commit</param>
        /// <param name="dataLength">Length of the data field</param>
        public MessageSentEventArgs(IspMsgType messageType, SolmetorCellLocation location, byte[] messageData,
                                    int dataLength)
        {
            mMessageType = messageType;
            mLocation = location;
            // The caller's array is kept by reference. dataLength may be smaller than the array
            // and is what bounds the reads below.
            mMessageData = messageData;
            mDataLength = dataLength;
        }

        /// <summary>
        /// Gets sent/received message type.
        /// </summary>
        public IspMsgType MessageType
        {
            get { return (mMessageType); }
        }

        /// <summary>
        /// Gets sent/received message data.
        /// </summary>
        public byte[] MessageData
        {
            get { return (mMessageData); }
        }

        /// <summary>
        /// Gets sent/received message data length.
        /// </summary>
        public int DataLength
        {
            get { return (mDataLength); }
        }

        /// <summary>
        /// Gets sent/received message's related location.
        /// May be invalid if tied to EvResp2, EvCmd, EvResp messages
        /// </summary>
        public SolmetorCellLocation Location
        {
            get { return (mLocation); }
        }

        /// <summary>
        /// ToString override to help with diagnostics.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A message without a valid location prints only its type.
            return (mLocation.IsValid)
                        ? (mMessageType + "(" + mLocation + ")")
                        : (mMessageType.ToString());
        }

        /// <summary>
        /// Colition avoidance, and convnienced when storing this in a hashtable.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Only tied to location - who cares about the rest of the data
            // used for lookups, however
            return (mLocation.GetHashCode());
        }

        /// <summary>
        /// Determine, if this item has equality to our own.
        /// </summary>
        /// <param name="obj">Object referenced to ourself</param>
        /// <returns>Returns true of our data is equal</returns>
        public override bool Equals(object obj)
        {
            MessageSentEventArgs args = obj as MessageSentEventArgs;
            if (args == null)
                return (false);
            // Equality ignores the data bytes: two messages with the same type and location are
            // equal, which agrees with the location-only hash.
            return ((args.MessageType == MessageType) && (args.Location == Location));
        }

        /// <summary>
        /// Lookup helper function.
        /// </summary>
        /// <param name="byteOffset">customer request offset</param>
        /// <returns>found/requested byte</returns>
        public byte ByteData(int byteOffset)
        {
            // Bounds are checked against DataLength, not the array length. With the no-data
            // constructor DataLength is 0, so every read throws here before touching the null
            // array.
            if ((byteOffset + 1) > mDataLength)
                throw new IndexOutOfRangeException();

            return mMessageData[byteOffset];
        }

        /// <summary>
        /// Lookup helper function.
        /// </summary>
        /// <param name="byteOffset">customer request offset</param>
        /// <returns>found/requested Int16</returns>
        public Int16 Int16Data(int byteOffset)
        {
            if ((byteOffset + 2) > mDataLength)
                throw new IndexOutOfRangeException();

            // Bytes are little-endian: 0x34 then 0x12 at the offset give 0x1234. The cast keeps
            // the low 16 bits, so 0xFF, 0xFF reads as -1.
            return (Int16) ((mMessageData[byteOffset + 1] << 8) |
                            (mMessageData[byteOffset + 0]));
        }

        /// <summary>
        /// Lookup helper function.
        /// </summary>
        /// <param name="byteOffset">customer request offset</param>
        /// <returns>found/requested Int32</returns>
        public Int32 Int32Data(int byteOffset)
        {
            if ((byteOffset + 4) > mDataLength)
                throw new IndexOutOfRangeException();

            // The byte order matches Int16Data. The top byte is shifted by 24 into the sign bit,
            // so 0x80 there yields a negative value.
            return ((mMessageData[byteOffset + 3] << 24) |
                    (mMessageData[byteOffset + 2] << 16) |
                    (mMessageData[byteOffset + 1] << 8) |
                    (mMessageData[byteOffset + 0]));
        }
    }

    /// <summary>
    /// Event arguments class used when an integer argument is requested
    /// through a <see cref="SolmetorIspClient.ArgIntegerRequested"/> event.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class ArgIntegerEventArgs : EventArgs
    {
        private readonly SolmetorCellInt mCellInt;

        /// <summary>
        /// Constructor for a new ArgIntegerEventArgs object. It requires a given initial value.
        /// </summary>
        /// <param name="cellInt">Integer cell</param>
        internal ArgIntegerEventArgs(SolmetorCellInt cellInt)
        {
            mCellInt = cellInt;
        }

        /// <summary>
        /// Gets integer argument (data) requested for this event.
        /// </summary>
        public SolmetorCellInt IntegerArgument
        {
            get { return mCellInt; }
        }
    }


    /// <summary>
    /// Event arguments class used when a single (float) argument is requested
    /// through a <see cref="SolmetorIspClient.ArgFloatRequested"/> event.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class ArgFloatEventArgs : EventArgs
    {
        private readonly SolmetorCellFloat mCellFloat;

        /// <summary>
        /// Constructor for a new ArgFloatEventArgs object. It requires a given initial value.
        /// </summary>
        /// <param name="cellFloat">Float cell</param>
        internal ArgFloatEventArgs(SolmetorCellFloat cellFloat)
        {
            mCellFloat = cellFloat;
        }

        /// <summary>
        /// Gets floating point argument (data) requested for this event.
        /// </summary>
        public SolmetorCellFloat FloatArgument
        {
            get { return mCellFloat; }
        }
    }


    /// <summary>
    /// Event arguments class used when a string argument is requested
    /// through a <see cref="SolmetorIspClient.ArgStringRequested"/> event.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class ArgStringEventArgs : EventArgs
    {
        private readonly SolmetorCellString mCellString;

        /// <summary>
        /// Constructor for a new ArgStringEventArgs object. It requires a given initial value.
        /// </summary>
        /// <param name="cellString">String cell</param>
        internal ArgStringEventArgs(SolmetorCellString cellString)
        {
            mCellString = cellString;
        }

        /// <summary>
        /// Gets string argument (data) requested for this event.
        /// </summary>
        public SolmetorCellString StringArgument
        {
            get { return mCellString; }
        }
    }


    /// <summary>
    /// Event arguments class used when an event is linked to a cell through a
    /// <see cref="SolmetorIspClient.LinkedEvent"/> event.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class LinkEventArgs : EventArgs
    {
        private readonly SolmetorCellFlags mFlags;
        private readonly SolmetorCellLocation mLocation;
        private readonly int mEventId;
        private bool mHandled;

        /// <summary>
        /// Constructor for a new LinkEventArgs object. It requires the cell flags, cell
        /// location, and the ephemeral event ID.
        /// </summary>
        /// <param name="flags">SolmetorCellFlag associated with event</param>
        /// <param name="location">Location associated with the event</param>
        /// <param name="eventId">Ephemeral event ID associated with the cell</param>
        internal LinkEventArgs(SolmetorCellFlags flags, SolmetorCellLocation location, int eventId)
        {
            mFlags = flags;
            mLocation = location;
            mEventId = eventId;
        }

        /// <summary>
        /// Gets the cell flags for the event.
        /// </summary>
        public SolmetorCellFlags Flags
        {
            get { return mFlags; }
        }

        /// <summary>
        /// Gets the cell location for the event.
        /// </summary>
        public SolmetorCellLocation Location
        {
            get { return mLocation; }
        }

        /// <summary>
        /// Gets the ephemeral event ID for the event.
        /// </summary>
        public int EventId
        {
            get { return mEventId; }
        }

        /// <summary>
        /// Update event handled state.
        /// </summary>
        public bool Handled
        {
            get { return mHandled; }
            set { mHandled = value; }
        }
    }


    /// <summary>
    /// Event arguments class supplied by expression related events.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class ExpressionEventArgs : EventArgs
    {
        private readonly SolmetorExpression mExpression;

        /// <summary>
        /// Constructor for a new ExpressionEventArgs object. It requires a SolmetorExpression object.
        /// </summary>
        /// <param name="expression">Updated SolmetorExpression to pass along</param>
        internal ExpressionEventArgs(SolmetorExpression expression)
        {
            mExpression = expression;
        }

        /// <summary>
        /// Gets the expression requested for this event.
        /// </summary>
        public SolmetorExpression Expression
        {
            get { return mExpression; }
        }
    }


    /// <summary>
    /// Creates an CellErrorEventArgs event handler so that the
    /// <see cref="SolmetorIspClient.FormulaFailure"/> and
    /// <see cref="SolmetorIspClient.WizardFailure"/> events can update the changes
    /// that have occurred.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class CellErrorEventArgs : EventArgs
    {
        private readonly SolmetorCellError mCellError;

        /// <summary>
        /// Constructor for a new CellErrorEventArgs object. It requires a SolmetorCellError object.
        /// </summary>
        /// <param name="cellError">Associated CellError with event</param>
        internal CellErrorEventArgs(SolmetorCellError cellError)
        {
            mCellError = cellError;
        }

        /// <summary>
        /// Gets cell error if contained in the event.
        /// </summary>
        public SolmetorCellError CellError
        {
            get { return mCellError; }
        }
    }


    /// <summary>
    /// Event arguments sent for all unhandled ISP messages.  The Type determines
    /// the type of message, and there are two ways to retrieve the actual data,
    /// either as a raw byte buffer through the MessageBytes parameter or with
    /// an instantiated event class object which overrides ToString() with a
    /// user-readable form.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class IspMessageEventArgs : EventArgs
    {
        private readonly IspMsgType mType;
        private readonly byte[] mMsgBytes;
        private readonly object mData;
        private bool mHandled;

        /// <summary>
        /// Constructor for a new IspMessageEventArgs object. It requires the type of
        /// ISP message and a raw data byte buffer.
        /// </summary>
        /// <param name="type">Message type</param>
        /// <param name="msgBytes">Message raw data</param>
        internal IspMessageEventArgs(IspMsgType type, byte[] msgBytes)
        {
            // Only one of MessageBytes and Data is set, depending on the constructor; the other
            // stays null.
            mType = type;
            mMsgBytes = msgBytes;
        }

        /// <summary>
        /// Constructor for a new IspMessageEventArgs object. It requires the type of
        /// ISP message and an instantiated event class that understands
        /// the messages format and overrides ToString() with a user-readable
        /// form.
        /// </summary>
        /// <param name="type">Message type</param>
        /// <param name="data">Message processed data</param>
        internal IspMessageEventArgs(IspMsgType type, object data)
        {
            mType = type;
            mData = data;
        }

        /// <summary>
        /// Gets type of message.
        /// </summary>
        public IspMsgType Type
        {
            get { return mType; }
        }

        /// <summary>
        /// Gets message data raw bytes.  Some method of iteration is
        /// required to obtain the actual message data.
        /// </summary>
        public byte[] MessageBytes
        {
            get { return mMsgBytes; }
        }

        /// <summary>
        /// Gets event class that provides a ToString() method providing
        /// a user-readable form of the data.
        /// </summary>
        public object Data
        {
            get { return mData; }
        }

        /// <summary>
        /// Update event handled state.
        /// </summary>
        public bool Handled
        {
            get { return mHandled; }
            set { mHandled = value; }
        }
    }


    /// <summary>
    /// Event arguments sent for a ISolmetorEditGraphicRequest
    /// from an Expression when the display of the expression results
    /// is set to show the display Cognex Link.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class EditGraphicRequestedEventArg : EventArgs
    {
        private readonly ISolmetorEditGraphicRequest mRequest;

        /// <summary>
        /// Constructor for a new EditGraphicRequestedEventArg object.
        /// </summary>
        /// <param name="request">
        /// ISolmetorEditGraphicsRequest The request object
        /// </param>
        internal EditGraphicRequestedEventArg(ISolmetorEditGraphicRequest request)
        {
            mRequest = request;
        }

        /// <summary>
        /// Gets ISolmetorEditGraphicRequest event object.
        /// </summary>
        public ISolmetorEditGraphicRequest Request
        {
            get { return mRequest; }
        }

        /// <summary>
        /// Update event handled state.
        /// </summary>
        public bool Handled { get; set; }
    }


    [Serializable]
    [ComVisible(false)]
    internal class MsgWaiterProgressRequestedEventArgs : EventArgs
    {
        public MsgWaiterProgressRequestedEventArgs(MsgWaiter token)
        {
            mToken = token;
        }

        public MsgWaiter Token
        {
            get { return mToken; }
        }

        private readonly MsgWaiter mToken;
    }



    /// <summary>
    /// Provides event handler for incoming EvCmd and EvResp messages,
    /// and provides a POJO for the symbolic tag mapping
    /// from cell location to name exposed by OPC.
    /// </summary>
    [ComVisible(false)]
    public sealed class EvMessageHandler : MarshalByRefObject
    {
        private readonly SolmetorIspClient mIsp;
        private readonly SolmetorSymbolicTagCollection mTagMapCollection = new SolmetorSymbolicTagCollection();
        private IspWriter mWriter;
        private int mLastResponseCode;
        private string mLastResponse;

        /// <summary>
        /// Constructor for a new EvMessageHandler object.
        /// </summary>
        /// <param name="ispClient">owner of EvMessageHandler</param>
        /// <remarks>Limited to creation by SolmetorIspClient.</remarks>
        public EvMessageHandler(SolmetorIspClient ispClient)
        {
            // Initialize must supply the writer before any command is sent, because the send
            // methods use mWriter without a null check.
            mIsp = ispClient;
        }

        /// <summary>
        /// Sets the writer used to compose outgoing messages.
        /// </summary>
        /// <param name="writer">Network writer context</param>
        internal void Initialize(IspWriter writer)
        {
            mWriter = writer;
        }

        /// <summary>
        /// Hashtable containing current symbolic tag mapping, with the key
        /// being the cell location, and the contents being the tag
        /// name with "." converted to "_".
        /// </summary>
        public SolmetorSymbolicTagCollection TagMapCollection
        {
            get { return (mTagMapCollection); }
        }

        /// <summary>
        /// Accesses last evresponse from evcommand.
        /// </summary>
        public string LastResponse
        {
            get { return (mLastResponse); }
        }

        /// <summary>
        /// Allows access to the last response code received from
        /// an evcmd evresponse cycle.
        /// </summary>
        public int LastResponseCode
        {
            get { return (mLastResponseCode); }
        }

        /// <summary>
        /// Takes an EvCmd command string, sends it to the camera through
        /// SendMessage, and returns either 0 or an error code. If the camera
        /// does not support EV commands, -1 is returned.
        /// </summary>
        /// <param name="command">A valid EvCmd command string</param>
        /// <returns>The EvResponse error code</returns>
        public int SendEvCommand(string command)
        {
            return (SendEvCommand(command, MsgWaiter.MaxWaitTime));
        }

        /// <summary>
        /// Takes an EvCmd command string, sends it to the camera through
        /// SendMessage, and returns either 0 or an error code. If the camera
        /// does not support EV commands, -1 is returned.
        /// </summary>
        /// <param name="command">A valid EvCmd command string</param>
        /// <param name="maxWaitTime">time out value</param>
        /// <returns>The EvResponse error code</returns>
        public int SendEvCommand(string command, int maxWaitTime)
        {
            // The connection and busy checks run before anything is written, and their exceptions
            // are outside the wrapping below.
            mIsp.CheckConnected();
            mIsp.CheckBusy();

            try
            {
                // Are EV commands supported
                if (mIsp.Settings.SupportsIspMsgType(IspMsgType.EvCmd))
                {
                    // The previous command's code and text are cleared first, so a reply without
                    // text never returns stale data.
                    mLastResponseCode = 0;
                    mLastResponse = null;
                    // The reply type asked for in the header and the type the waiter listens for
                    // must agree, so both are taken from this one test.
                    bool useEvResp2 = mIsp.Settings.SupportsIspMsgType(IspMsgType.EvResp2);
                    int commandLength = mWriter.GetStringSize(command);
                    mWriter.Compose(IspMsgType.EvCmd, 0, 20 + commandLength);
                    mWriter.Write((int) 1);
                    // This field is 4 only when EvResp2 is supported and 0 otherwise. The waiter
                    // below waits for EvResp2 or EvResp to match.
                    mWriter.Write((int) (useEvResp2 ? 4 : 0));
                    mWriter.Write((int) 0);
                    mWriter.Write((int) commandLength);
                    mWriter.Write(command, commandLength + 1);

                    Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Sent.TraceMessage("EvCmd:{0}", command);

                    // The reply is unpacked by HandleEvResponse or HandleEvResponse2, which set
                    // the code and text returned below.
                    MsgWaiter mw = new MsgWaiter(mIsp, mWriter, useEvResp2 ? IspMsgType.EvResp2 : IspMsgType.EvResp, maxWaitTime);
                    if (!mw.MsgReceived)
                    {
                        // A timeout leaves LastResponseCode at -1 and throws. A returned -1
                        // therefore comes from the unsupported branch or from the camera's own
                        // code.
                        mLastResponseCode = -1;
                        throw new SolmetorNetworkException(Resources.InSight.NoResponse);
                    }
                }
                else
                {
                    // unsupported EvCmd and EvResp - fake it
                    mLastResponseCode = -1;
                    // Without EvCmd support nothing is sent, and -1 is returned without an
                    // exception.
                    mLastResponse = null;
                }
            }
            catch (SolmetorException)
            {
                // SolmetorException types pass through unchanged. Any other exception, such as one from
                // the writer, is wrapped in a SolmetorNetworkException.
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }

            return (mLastResponseCode);
        }

        /// <summary>
        /// Issues EvCmd "OutputNameList" to get cell location to name mapping for
        /// currently online job.  Appropriate length parsers are selected based
        /// upon camera information.
        /// </summary>
        /// <returns>zero if successful</returns>
        public int SendOutputNameList()
        {
            // The map is rebuilt from scratch here. The passes below pass clearCurrent as false so
            // they add to it instead of emptying it.
            mTagMapCollection.Clear();

            int result = 0;
            if (!mIsp.Settings.AuditMessagesSupported)
            {
                // Deprecated protocol, that expose the the non-audit OPC names in Mode1, and
                // all non-exposed tags as non-audit names.  This is to maintain backward compatibility.
                result = -2;
                // The result starts at -2 and each successful pass adds one: two successes give 0,
                // one gives -1, none gives -2, which Math.Max raises to -1. So 0 means both lists
                // were read.
                if (SendOutputNameList(OutputNameListMode.OpcNames, false) == 0 && (mLastResponse != null))
                {
                    // Names from the OPC pass are marked exposed; names from the second pass are
                    // not.
                    AddSymbolicTags(mLastResponse, true, false);
                    ++result;
                }

                // Mode one
                if (SendOutputNameList(OutputNameListMode.NonOpcNames, false) == 0 && (mLastResponse != null))
                {
                    AddSymbolicTags(mLastResponse, false, false);
                    ++result;
                }

                // Norm to non-error
                result = Math.Max(-1, result);
            }
            else
            {
                // New, bit mask protocol
                if (SendOutputNameList(OutputNameListMode.Default, false) == 0 && (mLastResponse != null))
                    AddSymbolicTags(mLastResponse, false, true);
            }

            // With audit support the result stays 0 even if the command fails or returns no text.
            // In that case exposure and audit flags come from each entry's TagType attribute.
            return (result);
        }

        /// <summary>
        /// Issues EvCmd "SendOutputNameList(mode)" to get cell location to name mapping for
        /// currently online job.  Appropriate length parsers are selected based
        /// upon camera information.<para/>
        ///
        /// To maintain backward compatibility, two passes are made selecting <see cref="OutputNameListMode.OpcNames"/>
        /// first, and then <see cref="OutputNameListMode.NonOpcNames"/> in the case that the <see cref="SolmetorInSightController"/>
        /// has not yet been updated, or is pre-5.6 firmware (i.e. they don't support the mode argument).
        /// </summary>
        /// <param name="mode">Mode of operation for the OutputNameList EV command (i.e. what to include in the output)</param>
        /// <param name="clearCurrent">Should the SolmetorSymbolicTagCollection be first cleared before inserting parsed tags</param>
        /// <returns>zero if successful</returns>
        public int SendOutputNameList(OutputNameListMode mode, bool clearCurrent)
        {
            // Only the non-OPC mode runs when OPC is unsupported. The -1 here means nothing was
            // sent.
            if ((mode != OutputNameListMode.NonOpcNames) && !mIsp.ProcessorConstants.IsOpcSupported)
                return (-1); // not an error, since it's dependent on a job

            int result;

            // Deprecated protocol, so if the the version doesn't support it, defer
            // to the previous command version
            if (!mIsp.Settings.OutputNameListModeSupported)
            {
                // Firmware without the mode argument has no separate non-OPC query, so this mode
                // clears the last response and returns 0 without sending anything.
                if (mode == OutputNameListMode.NonOpcNames)
                {
                    mLastResponse = null;
                    return 0;
                }

                // Every other mode sends the same plain command, so the reply does not depend on
                // which of those modes was asked for.
                result = SendEvCommand("OutputNameList");
            }
            else
            {
                // New command/command version
                result = SendEvCommand(("OutputNameList(" + (int) mode) + ")");
            }

            // Clearing happens after the command. The reply stays in LastResponse for the caller
            // to parse into the emptied map.
            if (clearCurrent)
            {
                mTagMapCollection.Clear();
            }
            return (result);
        }

        /// <summary>
        /// Issues one or more EvCmd "SetCellName" to create name to cell mapping.
        /// Will update OPC as required if available and if any tags are exposed to OPC.
        /// </summary>
        /// <param name="tags">Collection of tags to output</param>
        /// <returns>zero if successful (although name(s) aren't necessarily changed)</returns>
        public int SendSetCellNames(SolmetorSymbolicTagCollection tags)
        {
            // -1 is returned without OPC support. This check comes before the online test, so no
            // exception is raised in that case.
            if (!mIsp.ProcessorConstants.IsOpcSupported)
                return (-1);

            if (mIsp.State == SolmetorInSightState.Online)
                throw new SolmetorNotOfflineException();

            // Tags are sent in order, and the loop stops at the first nonzero code. Tags already
            // sent stay renamed on the camera and in the map.
            foreach (SolmetorSymbolicTag tag in tags)
            {
                // Per-tag OPC updates are suppressed here, and at most one update runs after the
                // loop.
                int result = SendSetCellName(tag, false);
                if (result != 0)
                    return (result);
            }

            // Need to see if any tags exposed
            if (mTagMapCollection.Count > 0)
                mIsp.UpdateOpcTags(true);

            return (0);
        }

        /// <summary>
        /// Issues one or more EvCmd "SetCellName" to create name to
        /// cell mapping for each location and name specified in its parameters.
        /// Makes no attempt to make any changes after a break in case of failure.
        /// If OPC is required and available, the routine will do a
        /// <see cref="SolmetorIspClient.UpdateOpcTags"/> if it determines
        /// that one of the tags has been enabled for exposure.<para/>
        ///
        /// EvCmd "SetCellName" behavior:
        /// -Empty string is treated the same as Null.
        /// -Null or empty string clears name for the cell.
        /// -Setting name to cell location, clears name for this cell.
        /// -Setting a name that exists at another location clears the name
        ///   for the other cell.  Since we update OPC tags, then OPC names
        ///   will also migrate to the new cell.
        /// -Specifying name of "automatic", clears user name for the cell.
        /// </summary>
        /// <param name="cell">Cell location associated with the cell</param>
        /// <param name="name">Symbolic tag name assigned to the cell</param>
        /// <returns>EvResponse return code</returns>
        public int SendSetCellName(SolmetorCellLocation cell, string name)
        {
            return (SendSetCellName(cell, name, false));
        }

        /// <summary>
        /// Issues one or more EvCmd "SetCellName" to create name to
        /// cell mapping for each location and name specified in its parameters.
        /// Makes no attempt to make any changes after a break in case of failure.
        /// If OPC is required and available, the routine will do a
        /// <see cref="SolmetorIspClient.UpdateOpcTags"/> if it determines
        /// that one of the tags has been enabled for exposure.<para/>
        ///
        /// EvCmd "SetCellName" behavior:
        /// -Empty string is treated the same as Null.
        /// -Null or empty string clears name for the cell.
        /// -Setting name to cell location, clears name for this cell.
        /// -Setting a name that exists at another location clears the name
        ///   for the other cell.  Since we update OPC tags, then OPC names
        ///   will also migrate to the new cell.
        /// -Specifying name of "automatic", clears user name for the cell.
        /// </summary>
        /// <param name="cell">Cell location associated with the cell</param>
        /// <param name="name">Symbolic tag name assigned to the cell</param>
        /// <param name="exposeToOpc">Tag is exposed to OPC, as opposed to being internal</param>
        /// <returns>EvResponse return code</returns>
        public int SendSetCellName(SolmetorCellLocation cell, string name, bool exposeToOpc)
        {
            bool auditTag = false;

            // The audit flag is not a parameter here. It is carried over from the tag at this
            // location, or else from a tag already holding this name, so moving a name keeps its
            // audit setting. Without audit support it stays false.
            if (mIsp.Settings.AuditMessagesSupported)
            {
                SolmetorSymbolicTag audit = mTagMapCollection[cell];
                if (audit != null)
                {
                    auditTag = audit.AuditMessage;
                }
                else
                {
                    // Check if audit message has recently been set
                    audit = mTagMapCollection[name];
                    if (audit != null)
                        auditTag = audit.AuditMessage;
                }
            }

            SolmetorSymbolicTag tag = new SolmetorSymbolicTag(cell, name, exposeToOpc, auditTag, false);
            return (SendSetCellName(tag, true));
        }

        /// <summary>
        /// Issues one or more EvCmd "SetCellName" to create name to
        /// cell mapping for each location and name specified in its parameters.
        /// Makes no attempt to make any changes after a break in case of failure.
        /// If OPC is required and available, the routine will do a
        /// <see cref="SolmetorIspClient.UpdateOpcTags"/> if it determines
        /// that one of the tags has been enabled for exposure.<para/>
        ///
        /// EvCmd "SetCellName" behavior:
        /// -Empty string is treated the same as Null.
        /// -Null or empty string clears name for the cell.
        /// -Setting name to cell location, clears name for this cell.
        /// -Setting a name that exists at another location clears the name
        ///   for the other cell.  Since we update OPC tags, then OPC names
        ///   will also migrate to the new cell.
        /// -Specifying name of "empty", clears user name for the cell.
        /// </summary>
        /// <param name="tag">User symbolic tag requesting OPC exposure</param>
        /// <returns>EvResponse return code</returns>
        public int SendSetCellName(SolmetorSymbolicTag tag)
        {
            return SendSetCellName(tag, true);
        }

        /// <summary>
        /// Issues one or more EvCmd "SetCellName" to create name to
        /// cell mapping for each location and name specified in its parameters.
        /// Makes no attempt to make any changes after a break in case of failure.
        /// If OPC is required and available, the routine will do a
        /// <see cref="SolmetorIspClient.UpdateOpcTags"/> if it determines
        /// that one of the tags has been enabled for exposure.<para/>
        ///
        /// EvCmd "SetCellName" behavior:
        /// -Empty string is treated the same as Null.
        /// -Null or empty string clears name for the cell.
        /// -Setting name to cell location, clears name for this cell.
        /// -Setting a name that exists at another location clears the name
        ///   for the other cell.  Since we update OPC tags, then OPC names
        ///   will also migrate to the new cell.
        /// -Specifying name of "empty", clears user name for the cell.
        /// </summary>
        /// <param name="tag">User symbolic tag requesting OPC exposure</param>
        /// <param name="triggerUpdate">If true, triggers the update of the opc symbolic name.</param>
        /// <returns>EvResponse return code</returns>
        public int SendSetCellName(SolmetorSymbolicTag tag, bool triggerUpdate)
        {
            // Unsupported OPC returns -1 before the online check, and an online camera throws
            // before anything is sent.
            if (!mIsp.ProcessorConstants.IsOpcSupported)
                return (-1);

            if (mIsp.State == SolmetorInSightState.Online)
                throw new SolmetorNotOfflineException();

            int result;

            SolmetorCellLocation cell = tag.Location;

            // Build the optional expose to OPC parameter
            int flags = (tag.ExposeToOpc ? 2 : 0);

            // Add audit message flag to protocol, if supported
            if (mIsp.Settings.AuditMessagesSupported)
                flags += (tag.AuditMessage ? 8 : 0);

            // Build the cell name parameter
            string name = null;
            // Only a non-empty name is validated. A null or empty name is sent as an empty string
            // between the quotes.
            if (!String.IsNullOrEmpty(tag.Name))
            {
                name = tag.Name;

                ValidateCellName(cell, name, mTagMapCollection, mIsp.Sensor);
            }

            string evCmd = string.Empty;

            // The audit format always sends a flags argument: 2 for OPC exposure plus 8 for audit.
            // An exposed audit tag sends 10, the same values AddSymbolicTags reads back from
            // TagType.
            if (mIsp.Settings.AuditMessagesSupported)
                evCmd = String.Format("SetCellName({0},\"{1}\",{2})", cell, name ?? string.Empty, flags);
            else
            {
                // Use old command format before protocol support is added
                string hasOpcName = !tag.ExposeToOpc ? ",0" : string.Empty;
                // The older format has no flags argument. An exposed tag omits the third argument,
                // and any other tag sends ",0".
                evCmd = String.Format("SetCellName({0},\"{1}\"{2})", cell, name ?? string.Empty, hasOpcName);
            }

            result = SendEvCommand(evCmd);

            // The local map changes only after the camera accepts the command, and a failed
            // command leaves it untouched.
            if (result == 0)
            {
                mTagMapCollection.SetName(cell, name, tag.ExposeToOpc, tag.AuditMessage);
                if (triggerUpdate)
                {
                    // Batch callers pass triggerUpdate as false and run a single update
                    // themselves.
                    mIsp.UpdateOpcTags(true);
                }
            }

            return (result);
        }

        /// <summary>
        /// Validates the new cell name is valid and that no other cell has that name.
        /// Throws an ArgumentException if the name is not valid.
        /// </summary>
        /// <param name="cell">The cell location associated with the new name.</param>
        /// <param name="name">Cell name used as OPC tag</param>
        /// <param name="tagMapCollection">Symbolic tag collection</param>
        /// <param name="sensor">Sensor used to validate the name</param>
        public static void ValidateCellName(SolmetorCellLocation cell, string name, SolmetorSymbolicTagCollection tagMapCollection, Sensor.SolmetorSensor sensor)
        {
            // A missing sensor is reported as ArgumentException, not ArgumentNullException.
            if (sensor == null)
                throw new ArgumentException("sensor is null");

            // Make sure it's not a built-in
            sensor.ValidateCellName(name);

            // Make sure no other cell already uses this name
            if (tagMapCollection != null)
            {
                int matchCount = 0;
                foreach (SolmetorSymbolicTag tag in tagMapCollection)
                {
                    if (tag.Name == name && !(tag.Location == cell))
                        matchCount += 1;
                }
                if (matchCount > 0)
                    throw new ArgumentException("Cell name already exists.");
            }

            // Make sure name doesn't match one of our builtins
            foreach (string predefinedTag in sPredefinedTags)
            {
                // name must be non-null here. Callers in this class pass only non-empty names. The
                // comparison ignores case, so "online" is rejected as well as "Online".
                if (name.Equals(predefinedTag, StringComparison.InvariantCultureIgnoreCase))
                    throw new ArgumentException("Cell name matches a pre-defined tag.");
            }
        }

        /// <summary>
        /// Issues EvCmd "ClearAllName".
        /// If OPC is required and available, the routine will do a
        /// <see cref="SolmetorIspClient.UpdateOpcTags"/>.
        /// </summary>
        /// <returns>EvResponse return code</returns>
        public int SendClearAllNames()
        {
            if (!mIsp.ProcessorConstants.IsOpcSupported)
                return (-1);

            int result = SendEvCommand("ClearAllNames");

            // Should be cleared now
            if (result == 0)
            {
                // The local map and the OPC tags are reset only when the camera reports success.
                mTagMapCollection.Clear();
                mIsp.UpdateOpcTags(true);
            }

            return (result);
        }

        /// <summary>
        /// Issues EvCmd "ClearName".
        /// If OPC is required and available, the routine will do a
        /// <see cref="SolmetorIspClient.UpdateOpcTags"/>.
        /// </summary>
        /// <param name="cell">Cell location associated with the name</param>
        /// <param name="name">Symbolic tag associated with the cell</param>
        /// <returns>EvResponse return code</returns>
        public int SendClearName(SolmetorCellLocation cell, string name)
        {
            if (!mIsp.ProcessorConstants.IsOpcSupported)
                return (-1);

            // The camera is addressed by name while the local map is updated by location, so both
            // arguments must refer to the same tag.
            int result = SendEvCommand(("ClearName(\"" + name) + "\")");

            // Should be cleared now
            if (result == 0)
            {
                mTagMapCollection.SetName(cell, null);
                mIsp.UpdateOpcTags(true);
            }

            return (result);
        }

        /// <summary>
        /// Issues EvCmd, and returns response as string,
        /// or null on error.
        /// </summary>
        /// <param name="cmd">EvCmd to send</param>
        /// <returns>response string, or null</returns>
        public string SendEvCommandAndGetResponse(string cmd)
        {
            return (SendEvCommandAndGetResponse(cmd, MsgWaiter.MaxWaitTime));
        }

        /// <summary>
        /// Issues EvCmd, and returns response as string,
        /// or null on error.
        /// </summary>
        /// <param name="cmd">EvCmd to send</param>
        /// <param name="maxWaitTime">Max wait time for command</param>
        /// <returns>response string, or null</returns>
        public string SendEvCommandAndGetResponse(string cmd, int maxWaitTime)
        {
            var xml = SendEvCommandAndGetXmlResponse(cmd, maxWaitTime);
            // XElement.Value concatenates the text of all descendant nodes, so a nested response
            // is flattened to plain text.
            return xml == null ? null : xml.Value;
        }

        internal System.Xml.Linq.XElement SendEvCommandAndGetXmlResponse(string cmd)
        {
            return SendEvCommandAndGetXmlResponse(cmd, MsgWaiter.MaxWaitTime);
        }

        internal System.Xml.Linq.XElement SendEvCommandAndGetXmlResponse(string cmd, int maxWaitTime)
        {
            // The return code is not checked here. The caller gets whatever text the last exchange
            // left, and an empty or missing text yields null.
            SendEvCommand(cmd, maxWaitTime);

            string lastResponseString = LastResponse;
            if (string.IsNullOrEmpty(lastResponseString))
                return null;

            try
            {
                // A well-formed response is returned as parsed. A response that LINQ to XML
                // rejects, such as a value holding an unescaped '<', falls through to the
                // root-element recovery below.
                return System.Xml.Linq.XElement.Parse(lastResponseString);
            }
            catch (System.Xml.XmlException xmlEx)
            {
                // if parsing fails, then try to parse out the root xml element and
                // see if a hammered response has made it out.
                try
                {
                    // parse out the first xml element (start or empty)
                    var match = System.Text.RegularExpressions.Regex.Match(lastResponseString, @"<([^/<>]+)>");
                    // The recovery accepts only a response that begins with a plain start tag. The
                    // pattern excludes '/', '<' and '>' between the brackets, so an end tag or a
                    // self-closing tag at the start never counts as the root.
                    if (!match.Success || match.Index != 0) // must be the first element
                        throw new SolmetorNetworkException(Resources.InSight.InternalError, xmlEx);

                    // determine the pseudo end-tag for the first element
                    var name = match.Groups[1].Value;
                    var tail = string.Format("</{0}>", name);

                    // make sure what remains is an end-tag for our element
                    int valueLength = lastResponseString.Length - tail.Length;
                    // The closing tag must end the string, and IndexOf finds its first occurrence,
                    // so a raw value that also contains the same end tag is rejected. Example:
                    // "<Name>a<b</Name>" has length 16 and the tail "</Name>" has length 7, so
                    // valueLength is 9. IndexOf returns 9, and the value becomes Substring(6, 3),
                    // which is "a<b".
                    if (lastResponseString.IndexOf(tail) != valueLength)
                        throw new SolmetorNetworkException(Resources.InSight.InternalError, xmlEx);

                    // return the element with its value set
                    return new System.Xml.Linq.XElement(name) { Value = lastResponseString.Substring(match.Length, valueLength - match.Length) };
                }
                catch (Exception ex)
                {
                    // This also catches the SolmetorNetworkException thrown inside the recovery above,
                    // so those failures reach the caller wrapped once more as an internal error.
                    throw new SolmetorNetworkException(Resources.InSight.InternalError, ex);
                }
            }
            catch (Exception ex)
            {
                // Any failure other than XmlException is reported as an internal error, with the
                // original exception kept as the inner exception.
                throw new SolmetorNetworkException(Resources.InSight.InternalError, ex);
            }
        }

        internal float SendEvCommandAndGetFloatResponse(string cmd)
        {
            return SendEvCommandAndGetFloatResponse(cmd, MsgWaiter.MaxWaitTime);
        }

        internal float SendEvCommandAndGetFloatResponse(string cmd, int maxWaitTime)
        {
            try
            {
                var xml = SendEvCommandAndGetXmlResponse(cmd, maxWaitTime);
                return EvResponseParser.ParseFloat(xml);
            }
            catch (System.Xml.XmlException xmlEx)
            {
                throw new SolmetorNetworkException(xmlEx);
            }
        }

        /// <summary>
        /// Helper function which parses the XML response from the camera and parses for "Settings" elements
        /// </summary>
        /// <param name="attrName">Name of the attribute to search for</param>
        /// <param name="results">Filled with the name/value pairs of the matching settings, or null if none</param>
        public void ParseXMLResponse(string attrName, out System.Collections.Generic.Dictionary<string, string> results)
        {
            results = null;
            // results stays null for an empty response or when no Settings element matches. A
            // malformed response throws XmlException from XElement.Parse, unwrapped.
            if (string.IsNullOrEmpty(LastResponse))
                return;

            var dummyAttr = new System.Xml.Linq.XAttribute("empty", "#$%^");
            var settings =
                System.Xml.Linq.XElement.Parse(LastResponse).DescendantsAndSelf("Settings").FirstOrDefault(e => (e.Attribute("name") ?? dummyAttr).Value == attrName);
            // Only the first matching Settings element is used, searched from the root element
            // down. Setting elements without a name are dropped, and each value is the element's
            // text. Two settings with the same name make ToDictionary throw ArgumentException.
            if (settings != null)
                results = settings.Elements("Setting").Select(e => new { name = e.Attribute("name"), value = (string)e }).Where(a => a.name != null).ToDictionary(k => k.name.Value, v => v.value);
        }

        /// <summary>
        /// Adds symbolic tags to the TagMapHashtable.
        /// </summary>
        private void AddSymbolicTags(string xml, bool exposeToOpc, bool pullFromTagTypeAttr)
        {
            // never process null or empty xml strings
            if (string.IsNullOrEmpty(xml))
                return;

            //
            // <input name="input0" Id="L0000" TagType="0"/>
            // <cognexTag name="cognexTag0" Id="L0000"/>
            // <tool name="tool1" Id="L1000"/>
            // <resultsTable name="0" Id="R0000"/>
            //

            XmlTextReader reader = new XmlTextReader(xml, XmlNodeType.Element, null);
            // The reader is built in element-fragment context, so a reply with several top-level
            // tag elements parses without a single root.
            while (reader.Read())
            {
                reader.MoveToElement();
                // The NameList wrapper and nodes without attributes are skipped. Every other
                // element with attributes is read as a tag entry.
                if (reader.HasAttributes && !"NameList".Equals(reader.Name))
                {
                    string id = null;
                    string name = null;
                    string tagType = null;
                    // Attribute names match regardless of case, and the scan stops once three
                    // recognised attributes have been counted.
                    int remaining = 3;
                    if (reader.MoveToFirstAttribute())
                    {
                        do
                        {
                            if (String.Compare(reader.Name, "Name", true) == 0)
                            {
                                name = reader.Value;
                                --remaining;
                            }
                            else if (String.Compare(reader.Name, "Id", true) == 0)
                            {
                                id = reader.Value;
                                --remaining;
                            }
                            else if (String.Compare(reader.Name, "TagType", true) == 0)
                            {
                                tagType = reader.Value;
                                --remaining;
                            }
                        } while ((remaining > 0) && reader.MoveToNextAttribute());
                    }

                    // Entries lacking a name or an Id are skipped without error.
                    var found = ((name != null) && (id != null));
                    if (found)
                    {
                        var cell = new SolmetorCellLocation(id);

                        var auditMessage = false;
                        if (pullFromTagTypeAttr && tagType != null)
                        {
                            try
                            {
                                // TagType 2 means exposed, 8 means audit and 10 means both. Any
                                // other number clears both. An unparsable value is ignored, which
                                // leaves exposure as it was and audit false.
                                var tt = int.Parse(tagType);
                                exposeToOpc = (tt == 2 || tt == 10);
                                auditMessage = (tt == 8 || tt == 10);
                            }
                            catch { }
                        }

                        var tag = new SolmetorSymbolicTag(cell, name, exposeToOpc, auditMessage, false);
                        mTagMapCollection.Add(tag);
                    }
                }
            }
        }

        internal void SendSetStartupLanguage(SolmetorInSightLanguage language, bool writeProcSet)
        {
            // Does nothing when the camera lacks this setting.
            if (!mIsp.Settings.ProcSetLanguageSupported)
                return;

            var procLang = SendEvCommandAndGetResponse("SetSystemConfig(\"ProcSetLanguage\")");
            if (!string.IsNullOrEmpty(procLang))
            {
                var current = procLang;
                var requested = language.ToString();

                // Comparing case-insensitively with the enum name avoids rewriting an unchanged
                // setting. An empty reply sends nothing, and the write flag goes out as 1 or 0.
                if (String.Compare(current, requested, true) != 0)
                    SendEvCommand(String.Format(System.Globalization.CultureInfo.InvariantCulture, "SetSystemConfig(\"ProcSetLanguage\",\"{0}\",{1})", requested, writeProcSet ? 1 : 0));
            }
        }

        /// <summary>
        /// Unpacks EvResp messages when recieved.
        /// </summary>
        /// <param name="reader">Network reader context.</param>
        internal void HandleEvResponse(IspReader reader)
        {
            // Extract data from ISP message
            reader.ReadInt16();                    // flags
            // Every header field must be read in wire order even when it is unused, because each
            // read advances the reader to the next field.
            reader.ReadInt32();                    // msgId
            reader.ReadInt32();                    // reqId
            mLastResponseCode = reader.ReadInt32();        // errorCode
            int length = reader.ReadInt32();       // length
            // When the reply has no text, mLastResponse keeps the null that SendEvCommand set
            // before sending.
            if (length > 0)
                mLastResponse = reader.ReadString(length);
        }

        /// <summary>
        /// Unpacks EvResp2 messages when recieved.
        /// </summary>
        /// <param name="reader">Network reader context.</param>
        internal void HandleEvResponse2(IspReader reader)
        {
            // Extract data from ISP message
            reader.ReadInt16();                    // flags
            reader.ReadInt32();                    // msgId
            reader.ReadInt32();                    // reqId

            int errorCode = reader.ReadInt32();    // errorCode
            int totalLength = reader.ReadInt32();  // number of total string bytes
            int curBlockNumber = reader.ReadInt32();  // block number
            int length = reader.ReadInt32();       // length

            // A zero total length starts an empty buffer. Each block's text is then appended in
            // arrival order.
            if (totalLength == 0)
                mTempResponse2 = string.Empty;
            if (length > 0)
            {
                string tempString = reader.ReadString(length);
                mTempResponse2 += tempString;
            }
            // Block number 1 is treated as the final block. A nonzero error code also ends the
            // sequence, whatever the block number.
            mResponse2LastBlock = ((curBlockNumber == 1) || (errorCode != 0));

            if (mResponse2LastBlock)
            {
                // The code and text are published only on the final block, so LastResponse never
                // holds part of a multi-block reply.
                mLastResponseCode = errorCode;
                mLastResponse = mTempResponse2;
            }
        }

        /// <summary>
        /// True once the final block, or a block carrying an error, has been handled.
        /// </summary>
        internal bool Response2LastBlock
        {
            get { return (mResponse2LastBlock); }
        }
        private string mTempResponse2;
        private bool mResponse2LastBlock;

        // Predefined OPC tags that MUST not be used as user tags
        static readonly string[] sPredefinedTags = new string[] {
            "GuiOnline", "NativeOnline", "DiscreteOnline", "JobName", "LiveMode",
            "Online", "SaveJobAs", "TriggerEvent", "AcquisitionCount" };
    } // end of EvMessageHandler class



    /// <summary>Event arguments raised when the connection to the server is closed.</summary>
    [Serializable]
    [Guid("F5EE0C00-AE43-4708-A5B1-9970D540AB8F")]
    [ComVisible(false)]
    public class SolmetorServerDisconnectedEventArgs : EventArgs
    {
        public SolmetorServerDisconnectedEventArgs(bool unexpectedShutdown)
        {
            mUnexpectedShutdown = unexpectedShutdown;
        }

        /// <summary>Determines whether the server disconnected unexpectedly.</summary>
        /// <returns>true if the server was shutdown unexpectedly; false if the app manually closed the connection.</returns>
        public bool UnexpectedShutdown
        {
            get
            {
                return mUnexpectedShutdown;
            }
        }
        private readonly bool mUnexpectedShutdown;
    } // end of SolmetorServerDisconnectedEventArgs class
} // end of Cognex.InSight.Internal namespace
