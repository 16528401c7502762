using System.Collections.Generic;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Intellect.Internal
{
    /// <summary>
    /// Contains the state variables derived from a history message.
    /// </summary>
    internal class TelvarenIntellectReceivedHistory
    {
        #region Public Methods

        /// <summary>
        /// Value containing the new internal state of the inspection application.
        /// </summary>
        public TelvarenIntellectInspectionState InspectionState
        {
            get { return _inspectionState; }
        }

        /// <summary>
        /// Values within the SmartLink mapping table.
        /// </summary>
        public TelvarenIntellectSmartLinkOutput SmartLinkOutput
        {
            get { return _smartLinkOutput; }
        }

        /// <summary>
        /// Returns whether the inspection product has changed.
        /// </summary>
        public bool InspectionProductChanged
        {
            get { return _inspectionProductChanged; }
            set { _inspectionProductChanged = value; }
        }

        /// <summary>
        /// Returns whether the inspection operating mode of the Intellect has changed.
        /// </summary>
        public bool InspectionModeChanged
        {
            get { return _inspectionModeChanged; }
            set { _inspectionModeChanged = value; }
        }

        /// <summary>
        /// Extracts state information out of a history message packet 
        /// read off the network and stores it in the results.
        /// </summary>
        
        /// <param name="response">The packet containing the history message.</param>
        /// <param name="expectedImageId">The id of the expected image (0 at startup).</param>
        /// <param name="productId">The product selected at the time of capture (-1 if unknown).</param>
        public void ProcessPacket(
            TelvarenIntellectBinaryReader response,
            int expectedImageId, short productId)
        {
            // The first byte selects the packet type. Types not handled below are ignored, and the
            // rest of the packet is left unread.
            TelvarenIntellectHistoryPacketType packetType =
                (TelvarenIntellectHistoryPacketType)response.ReadUInt8();

            switch (packetType)
            {
                case TelvarenIntellectHistoryPacketType.SmartLinkTable:
                {
                    int id = response.ReadInt32();
                    // An expected id of 0 accepts any image id.
                    if (expectedImageId != 0 && expectedImageId != id)
                    {
                        // If this is not the expected image then pretend we didn't get it
                        // by bailing out here.  Essentially it is as if we caught a glimpse
                        // of a packet as it was being sent.  This is legal under TCP/IP 
                        // (although it would be rare to see it happen).
                        throw new TelvarenCommunicationException();
                    }
                    // A new image id starts a fresh table. Packets for the same id add to it, one
                    // entry per packet, and a repeated index overwrites the earlier value.
                    if (!_smartLinkOutput.Initialized || _smartLinkOutput.ImageId != id)
                    {
                        _smartLinkOutput.ImageId = id;
                        _smartLinkOutput.Values = new Dictionary<ushort, string>();
                        _smartLinkOutput.Initialized = true;
                    }

                    // These reads must keep wire order, since the skipped fields still occupy
                    // space in the packet.
                    ushort outputIndex = (ushort)response.ReadUInt16();
                    response.ReadInt16(); // (unused field)
                    response.ReadInt16(); // (unused field)
                    response.ReadInt16(); // (unused field)

                    string value = response.ReadString();
                    _smartLinkOutput.Values[outputIndex] = value;
                    break;
                }
                case TelvarenIntellectHistoryPacketType.SystemState:
                {
                    TelvarenIntellectInspectionState historyState;
                    historyState.Inspecting = response.ReadPlusMinus();
                    historyState.InternalTrigger = response.ReadPlusMinus();
                    historyState.DigitalSelection = response.ReadPlusMinus();
                    historyState.TriggerPeriod = response.ReadInt32();
                    historyState.CpuLoad = (int)response.ReadUInt8();
                    historyState.FlashAvailable = response.ReadInt32();
                    historyState.Clock = response.ReadUInt32();

                    // The CPU load is replicated there in the packet
                    // per the embedded spec, even the Intellect code
                    // does it twice.
                    historyState.CpuLoad = (int)response.ReadUInt8();

                    // The CCD type and the selected product follow.
					historyState.CcdType 						= response.ReadInt16();
					historyState.InspectionProduct 				= response.ReadInt16();
					historyState.Initialized 					= true;

                    // If this is in effect we need to notify one
                    // of the event handlers to say so...
                    if (_inspectionState.Initialized)
                    {
                        if (_inspectionState.Inspecting != historyState.Inspecting)
                        {
                            _inspectionModeChanged = true;
                        }
                        if (_inspectionState.InspectionProduct != historyState.InspectionProduct)
                        {
                            _inspectionProductChanged = true;
                        }
                    }

                    _inspectionState = historyState;
                    break;
                }
            }
        }

        /// <summary>
        /// Extracts state information out of a history message packet 
        /// read off the network and stores it in the results.
        /// </summary>
        /// <param name="response">The packet containing the history message.</param>
        public void ProcessPacket(TelvarenIntellectBinaryReader response)
        {
            // Passing 0 accepts a table packet for any image id.
            ProcessPacket(response, 0, (short)0);
        }

        #endregion

        private TelvarenIntellectInspectionState _inspectionState;
        private TelvarenIntellectSmartLinkOutput _smartLinkOutput;
        private bool _inspectionProductChanged;
        private bool _inspectionModeChanged;
    }
}
