/*
 * Splits a byte stream into packets that end at a configurable end-of-frame marker, and carries
 * bytes that have no marker yet over to the next call. SplitPacket joins the carried bytes with
 * each new chunk, scans for the marker and yields each completed packet. When
 * ShouldDeframeIncomingPacket is set, DeframePacket strips the marker from each packet first.
 * Reset clears the carried bytes, and FramePacket appends the marker to outgoing data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.VisionPro.Devices
{
        [DataContract(Name = "EndOfFramePacketSplitter")]
        public class EndOfFramePacketSplitter : IPacketSplitter
        {
            /// <summary>
            /// Cap on the carried bytes; once it is exceeded, only the newest half is kept.
            /// </summary>
            private const int cMAX_INTERNAL_BUFFER_SIZE = 900000;
            private static readonly byte[] emptyArr = Array.Empty<byte>();
            private byte[] _deviceStartOfFrameIdentifier = emptyArr;
            private byte[] _deviceEndOfFrameIdentifier = emptyArr;
            /// <summary>
            /// Bytes after the last complete marker, which are prepended to the next chunk. It is
            /// never null because the setter swaps null for an empty array.
            /// </summary>
            private byte[] _leftOverData = emptyArr;
            private bool _shouldDeframeIncomingPacket = true;
            private bool _shouldFrameOutgoingPacket = true;

            [Saved]
            [DataMember]
            public byte[] StartOfFrameIdentifier
            {
                get { return _deviceStartOfFrameIdentifier; }
                set { _deviceStartOfFrameIdentifier = value ?? emptyArr; }
            }

            [Saved]
            [DataMember]
            public byte[] EndOfFrameIdentifier
            {
                get { return _deviceEndOfFrameIdentifier; }
                set { _deviceEndOfFrameIdentifier = value ?? emptyArr; }
            }

            [Saved]
            [DataMember]
            public bool ShouldDeframeIncomingPacket
            {
                get { return _shouldDeframeIncomingPacket; }
                set { _shouldDeframeIncomingPacket = value; }
            }

            [Saved]
            [DataMember]
            public bool ShouldFrameOutgoingPacket
            {
                get { return _shouldFrameOutgoingPacket; }
                set { _shouldFrameOutgoingPacket = value; }
            }

            private byte[] leftOverData
            {
                get { return _leftOverData; }
                set { _leftOverData = value ?? emptyArr; }
            }

            /// <summary>
            /// Drops the trailing marker bytes, so the packet must be at least as long as the
            /// marker, as every packet cut by SplitPacket is.
            /// </summary>
            public byte[] DeframePacket(byte[] packet)
            {
                var output = new byte[packet.Length - EndOfFrameIdentifier.Length];
                Buffer.BlockCopy(packet, 0, output, 0, output.Length);
                return output;
            }

            public byte[] FramePacket(byte[] bytesToSend)
            {
                return bytesToSend.Concat(EndOfFrameIdentifier).ToArray();
            }


            public void Reset()
            {
                leftOverData = emptyArr;
            }

            /// <summary>
            /// This is an iterator, so nothing runs, and the carried bytes are not updated, until
            /// the caller enumerates it past its last yield.
            /// </summary>
            public IEnumerable<byte[]> SplitPacket(byte[] newData)
            {
                // no delimiter used so just echo back new data.
                if (EndOfFrameIdentifier.Length == 0)
                {
                    yield return newData;
                    yield break;
                }

                // join leftover data with newData
                var bytes = leftOverData.Concat(newData);

                // get position of end of frame. search starting just before the end of the leftover bytes.
                var searchPosition = Math.Max(leftOverData.Length - EndOfFrameIdentifier.Length, 0);
                // searchPosition and beginCopying are indexes into the joined stream, and scanning
                // restarts slightly inside the carried bytes to rebuild a match split across
                // chunks. Example with marker CR LF, carried "ab\r" and new "\ncd": scanning
                // starts at index 1, the match completes at index 3, so the 4-byte packet "ab\r\n"
                // is cut and deframed to "ab", and "cd" is carried over.
                var beginCopying = 0;
                var matchedBytes = 0;
                foreach (var bytePacket in bytes.Skip(searchPosition))
                {
                    if (bytePacket != EndOfFrameIdentifier[matchedBytes])
                    {
                        // Falls back to the longest marker prefix that is still matched rather
                        // than to zero, so overlapping input such as "]]]>" still finds "]]>".
                        matchedBytes = MatchLengthAfterMismatch(matchedBytes, bytePacket);
                    }
                    else if (matchedBytes + 1 != EndOfFrameIdentifier.Length)
                    {
                        matchedBytes++;
                    }
                    else
                    {
                        // when end of frame position is found, slice out packet.
                        var packet = new byte[searchPosition - beginCopying + 1];
                        // The packet runs from beginCopying to searchPosition inclusive. It may
                        // start in the carried bytes and continue into newData, so it is copied
                        // from each array in turn.
                        var localPacketCopyOffset = 0;
                        if (beginCopying < leftOverData.Length)
                        {
                            Buffer.BlockCopy(leftOverData, beginCopying, packet, localPacketCopyOffset, leftOverData.Length - beginCopying);
                            localPacketCopyOffset += leftOverData.Length - beginCopying;
                            Buffer.BlockCopy(newData, 0, packet, localPacketCopyOffset, packet.Length - localPacketCopyOffset);
                        }
                        else
                        {
                            // The packet lies wholly in newData, so the carried length is
                            // subtracted to map the joined index into newData.
                            Buffer.BlockCopy(newData, beginCopying - leftOverData.Length, packet, 0, packet.Length);
                        }

                        // only deframe if selected.
                        if (ShouldDeframeIncomingPacket)
                        {
                            yield return DeframePacket(packet);
                        }
                        else
                        {
                            yield return packet;
                        }

                        // The next packet begins right after this marker, and the match count
                        // restarts.
                        beginCopying = searchPosition + 1;
                        matchedBytes = 0;
                    }

                    searchPosition++;
                }

                // store remaining bytes and keep for next read(s).
                leftOverData = bytes.Skip(beginCopying)
                    .ToArray();

                // Example: 1,000,000 carried bytes skip 550,000 and keep the last 450,000.
                if (leftOverData.Length > cMAX_INTERNAL_BUFFER_SIZE)
                {
                    leftOverData = leftOverData.Skip(leftOverData.Length - cMAX_INTERNAL_BUFFER_SIZE / 2).ToArray();
                }
            }

            /// <summary>
            /// Length of the longest marker prefix that still ends at a byte that broke a match of
            /// matchCount bytes. Example: marker "]]>" and input "]]]>" keep two bytes at the third
            /// "]", so the marker is still found.
            /// </summary>
            private int MatchLengthAfterMismatch(int matchCount, byte current)
            {
                for (int k = matchCount; k > 0; k--)
                {
                    bool matches = EndOfFrameIdentifier[k - 1] == current;
                    // The last k-1 matched bytes are marker[matchCount-k+1..matchCount-1], and
                    // they must equal the marker's first k-1 bytes. Because k is tried from
                    // largest down, the longest valid fallback is returned.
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
}
