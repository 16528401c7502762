using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Devices
{
    /// <summary>
    /// Scans for an end marker only, keeping bytes that have not yet been terminated in
    /// PartialFrame between calls.
    /// </summary>
    [DataContract(Name = "EndOfFramePacketSplitter")]
    public class EndOfFramePacketSplitter : IPacketSplitter
    {
        private byte[] _restOfData = emptyData;

        /// <summary>
        /// Shared empty array so null assignments never leave a null reference.
        /// </summary>
        static readonly byte[] emptyData = new byte[0];

        byte[] endOfFrameIdentifierField = emptyData;
        byte[] startOfFrameIdentifierField = emptyData;
        [DataMember]
        [Saved]
        public byte[] StartOfFrameIdentifier
        {
            get { return startOfFrameIdentifierField; }
            set { startOfFrameIdentifierField = value ?? emptyData; }
        }

        [Saved]
        [DataMember]
        public byte[] EndOfFrameIdentifier
        {
            get { return endOfFrameIdentifierField; }
            set { endOfFrameIdentifierField = value ?? emptyData; }
        }

        private byte[] PartialFrame
        {
            get { return _restOfData; }
            set { _restOfData = value ?? emptyData; }
        }

        bool shouldDeframeIncomingPacketField = true;
        [Saved]
        [DataMember]
        public bool ShouldDeframeIncomingPacket
        {
            get { return shouldDeframeIncomingPacketField; }
            set { shouldDeframeIncomingPacketField = value; }
        }

        bool shouldFrameOutgoingPacketField = true;
        [Saved]
        [DataMember]
        public bool ShouldFrameOutgoingPacket
        {
            get { return shouldFrameOutgoingPacketField; }
            set { shouldFrameOutgoingPacketField = value; }
        }

        /// <summary>
        /// Drops the trailing end marker. For example, a 7-byte packet with a 2-byte marker gives 5
        /// payload bytes.
        /// </summary>
        public byte[] DeframePacket(byte[] packet)
        {
            byte[] deframedPacket = new byte[packet.Length - EndOfFrameIdentifier.Length];
            Buffer.BlockCopy(packet, 0, deframedPacket, 0, deframedPacket.Length);
            return deframedPacket;
        }

        public byte[] FramePacket(byte[] bytesToSend)
        {
            return bytesToSend.Concat(EndOfFrameIdentifier).ToArray();
        }

        public void Reset()
        {
            PartialFrame = emptyData;
        }

        public IEnumerable<byte[]> SplitPacket(byte[] newData)
        {
            // With no end marker, data passes through unsplit and nothing is buffered.
            if (EndOfFrameIdentifier.Length == 0)
            {
                yield return newData;
                yield break;
            }

            // Deferred concatenation; it is re-enumerated on every Skip over it.
            IEnumerable<byte> data = PartialFrame.Concat(newData);

            // the end of frame identifier may have begun in the data left over from the last call
            int posEndOfData = Math.Max(PartialFrame.Length - EndOfFrameIdentifier.Length, 0);
            int packetStart = 0;
            int endOfFrameMatchCount = 0;

            // posEndOfData counts positions in the combined buffer (leftover bytes followed by
            // newData), because the scan skipped the first posEndOfData bytes.
            foreach (byte current in data.Skip(posEndOfData))
            {
                // A mismatched byte falls back to the longest marker prefix still ending here, so
                // only an unbroken run of marker bytes completes a frame.
                if (current != EndOfFrameIdentifier[endOfFrameMatchCount])
                {
                    endOfFrameMatchCount = MatchLengthAfterMismatch(endOfFrameMatchCount, current);
                }
                else if (endOfFrameMatchCount + 1 == EndOfFrameIdentifier.Length)
                {
                    // We found the end of data, the packet runs from the end of the previous packet up to here
                    byte[] packet = new byte[posEndOfData - packetStart + 1];

                    // The packet begins inside the leftover bytes, so those bytes come first and
                    // the rest is taken from newData.
                    if (packetStart < PartialFrame.Length)
                    {
                        System.Buffer.BlockCopy(PartialFrame, 0, packet, 0, PartialFrame.Length);
                        System.Buffer.BlockCopy(newData, packetStart, packet, PartialFrame.Length, packet.Length - PartialFrame.Length);
                    }
                    else
                    {
                        // Converts the combined-buffer offset into an offset within newData.
                        System.Buffer.BlockCopy(newData, packetStart - PartialFrame.Length, packet, 0, packet.Length);
                    }

                    yield return ShouldDeframeIncomingPacket ? DeframePacket(packet) : packet;

                    // The next packet starts right after the final marker byte.
                    packetStart = posEndOfData + 1;
                }
                else
                {
                    endOfFrameMatchCount++;
                }

                posEndOfData++;
            }

            // Keeps every byte after the last complete frame for the next call. An empty tail
            // resets the buffer.
            PartialFrame = packetStart != posEndOfData ?
                data.Skip(packetStart).ToArray() :
                emptyData;
        }

        private int MatchLengthAfterMismatch(int matchCount, byte current)
        {
            for (int k = matchCount; k > 0; k--)
            {
                bool matches = EndOfFrameIdentifier[k - 1] == current;
                for (int i = 0; matches && i < k - 1; i++)
                {
                    matches = EndOfFrameIdentifier[i] == EndOfFrameIdentifier[matchCount - k + 1 + i];
                }
                if (matches)
                {
                    return k;
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// Extracts the pulled data and splits the packets.
    /// </summary>
    [DataContract(Name = "StartEndFramePacketSplitter")]
    public class StartEndFramePacketSplitter : NotifyObject, IPacketSplitter
    {
        #region fields

        private Encoding _encoding = Encoding.UTF8;

        private byte[] _restOfData = Array.Empty<byte>();

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the encoding used to convert the start and end frame to a byte array.
        /// </summary>
        public Encoding Encoding
        {
            get { return _encoding; }
            set
            {
                // Changing the encoding re-encodes the preset markers. Custom markers are left as
                // set.
                if (SetBackingField(ref _encoding, value, ConstantsDotNet.PropertyNames.encoding))
                {
                    ResetSettingsForSelectedOption(Option);
                }
            }
        }

        private byte[] endOfFrameIdentifierField = Array.Empty<byte>();

        /// <summary>
        /// Defines the string the data network packet ends with. All packets with a different end-of-packet are dropped.
        /// </summary>
        [DataMember]
        public byte[] EndOfFrameIdentifier
        {
            get
            {
                return endOfFrameIdentifierField;
            }
            set
            {
                SetBackingField(ref endOfFrameIdentifierField, value ?? Array.Empty<byte>(), ConstantsDotNet.PropertyNames.endOfFrameIdentifier);
            }
        }

        /// <summary>
        /// Internal buffer reset at this size. All current buffer content prior to packet start due to wrong mesage format is lost.
        /// </summary>
        private int maxInternalBufferSizeField = 900000;

        [DataMember]
        public int MaxInternalBufferSize
        {
            get
            {
                return maxInternalBufferSizeField;
            }
            set
            {
                // Values of 10000 or below are raised to 10000, so the trimming in SplitPacket
                // always keeps at least 5000 bytes.
                SetBackingField(ref maxInternalBufferSizeField, value > 10000 ? value : 10_000, ConstantsDotNet.PropertyNames.maxInternalBufferSize);
            }
        }

        private StartEndPacketFormat optionField;

        [DataMember]
        public StartEndPacketFormat Option
        {
            get { return optionField; }
            set
            {
                // Only an actual change reapplies the preset, so setting the same option again
                // keeps custom edits.
                if (SetBackingField(ref optionField, value, ConstantsDotNet.PropertyNames.option))
                {
                    ResetSettingsForSelectedOption(Option);
                }
            }
        }

        private byte[] RestOfData
        {
            get { return _restOfData; }
            set { _restOfData = value ?? Array.Empty<byte>(); }
        }

        private bool shouldDeframeIncomingPacketField = true;

        [DataMember]
        public bool ShouldDeframeIncomingPacket
        {
            get { return shouldDeframeIncomingPacketField; }
            set
            {
                SetBackingField(ref shouldDeframeIncomingPacketField, value, ConstantsDotNet.PropertyNames.shouldDeframeIncomingPacket);
            }
        }

        private bool shouldFrameOutgoingPacketField = true;

        [DataMember]
        public bool ShouldFrameOutgoingPacket
        {
            get { return shouldFrameOutgoingPacketField; }
            set
            {
                SetBackingField(ref shouldFrameOutgoingPacketField, value, ConstantsDotNet.PropertyNames.shouldFrameOutgoingPacket);
            }
        }

        private byte[] startOfFrameIdentifierField = Array.Empty<byte>();

        /// <summary>
        /// Defines the string the data network packet with starts.
        /// </summary>
        [DataMember]
        public byte[] StartOfFrameIdentifier
        {
            get
            {
                return startOfFrameIdentifierField;
            }
            set
            {
                SetBackingField(ref startOfFrameIdentifierField, value ?? Array.Empty<byte>(), ConstantsDotNet.PropertyNames.startOfFrameIdentifier);
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// remove extra data after framing the packet
        /// </summary>
        public byte[] DeframePacket(byte[] packet)
        {
            // Payload length is the packet length minus both markers. For example, 10 bytes with a
            // 1-byte start and a 2-byte end give 7 bytes, copied from offset 1.
            byte[] packetPayload = new byte[packet.Length - EndOfFrameIdentifier.Length - StartOfFrameIdentifier.Length];
            System.Buffer.BlockCopy(packet, StartOfFrameIdentifier.Length, packetPayload, 0, packetPayload.Length);
            return packetPayload;
        }

        /// <summary>
        /// add necesary data for framing the packet
        /// </summary>
        public byte[] FramePacket(byte[] bytesToSend)
        {
            // Wraps the payload as start marker, data, end marker.
            return StartOfFrameIdentifier.Concat(bytesToSend).Concat(EndOfFrameIdentifier).ToArray();
        }

        /// <summary>
        /// Reset internal buffer.
        /// </summary>
        public void Reset()
        {
            RestOfData = Array.Empty<byte>();
        }

        /// <summary>
        /// Split data into packets. The data does not need to meet the packet criteria, because data may get cached till the next call
        /// to finish the packet.
        /// </summary>
        /// <param name="newData">New data received delimited.</param>
        /// <returns>packets meeting criteria. If no newData was sent or no end-of-packet was found, no packets are returned. In this case, no data is lost.</returns>
        public IEnumerable<byte[]> SplitPacket(byte[] newData)
        {
            // The setter replaces null with an empty array, so in practice only the length check
            // matters.
            bool hasStartIdentifier = StartOfFrameIdentifier != null && StartOfFrameIdentifier.Length > 0;
            int positionOfSearchStart = 0;
            int positionEndIdentifier = -1;
            bool dataRemaining = true;
            // RestOfData comes before newData, so offsets found in currentBuffer are
            // combined-buffer offsets. CreatePacketFromBuffers maps them back to the two arrays.
            IEnumerable<byte> currentBuffer = RestOfData.Concat(newData);

            List<byte[]> packets = new List<byte[]>();

            // don't search for end of frame identifier, just move the whole frame along
            if (EndOfFrameIdentifier.Length == 0)
            {
                packets.Add(newData);
                return packets;
            }

            while (dataRemaining)
            {
                int positionStartIdentifier = positionOfSearchStart;

                if (hasStartIdentifier)
                {
                    // Without a start marker, a packet begins wherever the previous one ended.
                    positionStartIdentifier = GetPositionOfIdentifier(StartOfFrameIdentifier, currentBuffer, positionOfSearchStart);
                }

                if (positionStartIdentifier >= 0)
                {
                    //try to get EndOfFrame, indicating full packet on begin identifier ... must be avaliable in buffer or new data
                    positionEndIdentifier = GetPositionOfIdentifier(EndOfFrameIdentifier, currentBuffer, positionStartIdentifier + StartOfFrameIdentifier.Length);

                    if (positionEndIdentifier >= 0)
                    {
                        packets.Add(CreatePacketFromBuffers(currentBuffer, newData, positionStartIdentifier, positionEndIdentifier + EndOfFrameIdentifier.Length - 1, ShouldDeframeIncomingPacket));
                        // Clamped to the buffer length so the end-of-data check below stops the
                        // loop once the buffer is consumed.
                        positionOfSearchStart = Math.Min(positionEndIdentifier + EndOfFrameIdentifier.Length, currentBuffer.Count());
                    }
                }

                // finished searching for now
                if (positionStartIdentifier < 0 || positionEndIdentifier < 0 || positionOfSearchStart >= currentBuffer.Count())
                {
                    dataRemaining = false;

                    // Bytes from positionOfSearchStart onward did not form a complete packet. They
                    // are kept so the next call can finish them.
                    if (positionOfSearchStart < currentBuffer.Count())
                    {
                        // save unused data
                        RestOfData = currentBuffer.Skip(positionOfSearchStart).ToArray();
                        if (RestOfData.Length > MaxInternalBufferSize)
                        {
                            // On overflow, keeps only the newest half of the limit. For example,
                            // with a limit of 900000 and 950000 buffered bytes, the last 450000
                            // remain. Older bytes, including any partial frame start, are lost.
                            RestOfData = RestOfData.Skip(RestOfData.Length - (MaxInternalBufferSize / 2)).ToArray(); // restore half max buffer SIze
                        }
                    }
                    else
                    {
                        RestOfData = Array.Empty<byte>();   // all data is used
                    }
                }
            }

            return packets;
        }


        /// <summary>
        /// Describes the selected packet format.
        /// </summary>
        /// <returns>Information about this data packet splitter.</returns>
        public override string ToString()
        {
            return string.Format(ConstantsDotNet.DataPacketSplitter.settings, Option);
        }

        #endregion

        #region internal methods

        /// <summary>
        /// get index of the identified in byte array.
        /// </summary>
        /// <param name="identifier">array to find if exists.</param>
        /// <param name="bytes">data stream to searc in.</param>
        /// <returns> alway -1 or int > startSearchPosition </returns>
        internal int GetPositionOfIdentifier(byte[] identifier, IEnumerable<byte> bytes, int startSearchPosition)
        {
            // Empty data or an empty identifier never matches.
            if (bytes == null || !bytes.Any() || identifier == null || identifier.Length == 0)
            {
                return -1;
            }

            byte[] buffer = bytes.ToArray();
            bool found = false;
            // Last index at which the whole identifier still fits. For example, 10 bytes and a
            // 2-byte identifier give 8.
            int endSearchPosition = bytes.Count() - identifier.Length;

            // A start position past endSearchPosition skips the loop and returns -1.
            for (int start = startSearchPosition; start <= endSearchPosition; start++)
            {
                // Compares the first byte before the full identifier to skip most positions
                // cheaply.
                if (buffer[start] == identifier[0])
                {
                    found = true;
                    for (int i = 0; i < identifier.Length; i++)
                    {
                        if (buffer[start + i] != identifier[i])
                        {
                            found = false;
                            break;
                        }
                    }
                    if (found)
                    {
                        return start;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Seeds the leftover buffer directly so tests can simulate earlier reads.
        /// </summary>
        internal void SetExistingDataForTest(byte[] data)
        {
            RestOfData = data;
        }

        #endregion


        /// <summary>
        /// Update the user provided data based upon the options selected.
        /// 
        /// Note that StartEndPacketFormat.Custom will not change the user provided settings.
        /// </summary>
        /// <param name="option">option selected</param>
        private void ResetSettingsForSelectedOption(StartEndPacketFormat option)
        {
            // Presets overwrite both markers. None also turns off framing and deframing in both
            // directions.
            switch (option)
            {
                case StartEndPacketFormat.NullTerminator:
                    StartOfFrameIdentifier = Array.Empty<byte>();
                    EndOfFrameIdentifier = Encoding.GetBytes(ConstantsDotNet.DataPacketSplitter.encodeNullTerminator);
                    break;

                case StartEndPacketFormat.CRTerminator:
                    StartOfFrameIdentifier = Array.Empty<byte>();
                    EndOfFrameIdentifier = Encoding.GetBytes(ConstantsDotNet.DataPacketSplitter.encodeCRTerminator);
                    break;

                case StartEndPacketFormat.CRLFTerminator:
                    StartOfFrameIdentifier = Array.Empty<byte>();
                    EndOfFrameIdentifier = Encoding.GetBytes(ConstantsDotNet.DataPacketSplitter.encodeCRLFTerminator);
                    break;

                case StartEndPacketFormat.LFTerminator:
                    StartOfFrameIdentifier = Array.Empty<byte>();
                    EndOfFrameIdentifier = Encoding.GetBytes(ConstantsDotNet.DataPacketSplitter.encodeLFTerminator);
                    break;

                case StartEndPacketFormat.None:
                    StartOfFrameIdentifier = Array.Empty<byte>();
                    EndOfFrameIdentifier = Array.Empty<byte>();
                    ShouldDeframeIncomingPacket = false;
                    ShouldFrameOutgoingPacket = false;
                    break;

                case StartEndPacketFormat.Custom:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// start and end are inclusive offsets into the combined buffer. Offsets below
        /// RestOfData.Length refer to the buffered bytes, and the rest refer to newData.
        /// </summary>
        private byte[] CreatePacketFromBuffers(IEnumerable<byte> buffer, byte[] newData, int start, int end, bool shouldDeframe)
        {
            byte[] packet = new byte[end - start + 1];
            if (start < RestOfData.Length)
            {
                // A packet that also ends in the buffered bytes takes only its own length from them.
                int fromRestOfData = Math.Min(RestOfData.Length - start, packet.Length);
                System.Buffer.BlockCopy(RestOfData, start, packet, 0, fromRestOfData);
                System.Buffer.BlockCopy(newData, 0, packet, fromRestOfData, packet.Length - fromRestOfData);
            }
            else
            {
                // The packet lies entirely in newData, so the offset is shifted by the buffered
                // length.
                System.Buffer.BlockCopy(newData, start - RestOfData.Length, packet, 0, packet.Length);
            }

            //remove network framing information from the data, if configured
            if (ShouldDeframeIncomingPacket)
            {
                packet = DeframePacket(packet);
            }

            return packet;
        }
    }
}
