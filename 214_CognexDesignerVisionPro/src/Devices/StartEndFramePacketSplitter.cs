using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.VisionPro.Devices
{
	/// <summary>
	/// A IPacketSplitter that uses START and END delimiters to split apart packets of data.
	/// </summary>
	[DataContract(Name = "StartEndFramePacketSplitter")]
	public class StartEndFramePacketSplitter : NotifyObject, IPacketSplitter
	{
		/// <summary>
		/// This is the lower bound for MaxInternalBufferSize. Settings at or below it are raised to
		/// it.
		/// </summary>
		private const int cMIN_MAX_INTERNAL_BUFFER_SIZE = 10000;

		private Encoding encoding = System.Text.Encoding.UTF8;
		private byte[] endOfFrame = Array.Empty<byte>();
		private byte[] leftOverBuffer = Array.Empty<byte>();
		private int maxInternalBufferSize = 900000;
		private StartEndPacketFormat packetOption;
		private byte[] startOfFrame = Array.Empty<byte>();
		private bool frameOutgoingPacket = true;
		private bool deframeIncomingPacket = true;

		/// <summary>
		/// Encoding used to encode frames delimiters.
		/// </summary>
		public Encoding Encoding
		{
			get { return encoding; }
			// Changing the encoding reapplies the current preset so its markers are re-encoded.
			// Custom markers stay as set.
			set
			{
				if (SetBackingField(ref encoding, value, nameof(Encoding)))
				{
					OnOptionChanged(Option);
				}
			}
		}

		/// <summary>
		/// Frame to use for end of frame.
		/// </summary>
		[DataMember]
		public byte[] EndOfFrameIdentifier
		{
			get { return endOfFrame; }
			set { SetBackingField(ref endOfFrame, value == null ? Array.Empty<byte>() : value, nameof(EndOfFrameIdentifier)); }
		}

		/// <summary>
		/// The maximum number of bytes allowed in the internal buffer when searching for the END identifier.
		/// </summary>
		[DataMember]
		public int MaxInternalBufferSize
		{
			get { return maxInternalBufferSize; }
			set { SetBackingField(ref maxInternalBufferSize, value > cMIN_MAX_INTERNAL_BUFFER_SIZE ? value : cMIN_MAX_INTERNAL_BUFFER_SIZE, nameof(MaxInternalBufferSize)); }
		}

		/// <summary>
		///     Packet option.
		///     Check StartEndPacketFormat for more information.
		/// </summary>
		[DataMember]
		public StartEndPacketFormat Option
		{
			get { return packetOption; }
			set
			{
				if (SetBackingField(ref packetOption, value, nameof(Option)))
				{
					OnOptionChanged(value);
				}
			}
		}

		/// <summary>
		/// Should the incoming packet be deframed using the provided start and end frame.
		/// </summary>
		[DataMember]
		public bool ShouldDeframeIncomingPacket
		{
			get { return deframeIncomingPacket; }
			set { SetBackingField(ref deframeIncomingPacket, value, nameof(ShouldDeframeIncomingPacket)); }
		}

		/// <summary>
		///	Should the outgoing packet be framed using the provided start and end frame.
		/// </summary>
		[DataMember]
		public bool ShouldFrameOutgoingPacket
		{
			get { return frameOutgoingPacket; }
			set { SetBackingField(ref frameOutgoingPacket, value, nameof(ShouldFrameOutgoingPacket)); }
		}

		/// <summary>
		/// Frame to use for start of frame.
		/// </summary>
		[DataMember]
		public byte[] StartOfFrameIdentifier
		{
			get { return startOfFrame; }
			set { SetBackingField(ref startOfFrame, value ?? Array.Empty<byte>(), nameof(StartOfFrameIdentifier)); }
		}

		private byte[] leftOverData
		{
			get { return leftOverBuffer; }
			set { leftOverBuffer = value ?? Array.Empty<byte>(); }
		}

		/// <summary>
		/// Given a packet, remove any frames and trim the packet to just the inner data.
		/// </summary>
		/// <param name="packet"></param>
		/// <returns></returns>
		public byte[] DeframePacket(byte[] packet)
		{
			// Strips StartOfFrameIdentifier.Length bytes from the front and
			// EndOfFrameIdentifier.Length bytes from the back. Example: "<AB>" with "<" and ">"
			// gives "AB".
			var output = new byte[packet.Length - EndOfFrameIdentifier.Length - StartOfFrameIdentifier.Length];
			Buffer.BlockCopy(packet, StartOfFrameIdentifier.Length, output, 0, output.Length);
			return output;
		}

		/// <summary>
		/// Given data meant to be sent, append start and end frames.
		/// </summary>
		/// <param name="bytesToSend">Data to send.</param>
		/// <returns>Input data with framing appended.</returns>
		public byte[] FramePacket(byte[] bytesToSend)
		{
			return StartOfFrameIdentifier.Concat(bytesToSend).Concat(EndOfFrameIdentifier).ToArray();
		}
		/// <summary>
		/// Removes any saved data from the splitter. This can be useful if you are changing out a connection to a device to start from a clean slate.
		/// </summary>
		public void Reset()
		{
			leftOverData = Array.Empty<byte>();
		}

		/// <summary>
		/// Split a packet data based upon start and end frames.
		/// </summary>
		/// <param name="newData"></param>
		/// <returns>List of packet data that can be split within the string data.</returns>
		public IEnumerable<byte[]> SplitPacket(byte[] newData)
		{
			// The whole list is built before returning, so the leftover is updated as soon as the
			// call returns. Without a start marker, each packet begins right where the previous
			// one ended.
			var useStartFrame = StartOfFrameIdentifier != null && StartOfFrameIdentifier.Length != 0;

			var beginCopying = 0;
			var endPos = -1;
			var searchForFrames = true;
			var bytes = leftOverData.Concat(newData);
			var result = new List<byte[]>();

			// With no end marker, newData is returned as one packet and the leftover is left
			// unchanged.
			if (EndOfFrameIdentifier.Length == 0)
			{
				// no delimiters used so are just echoing back new data.
				result.Add(newData);
				return result;
			}

			do
			{
				var startPos = beginCopying;

				// With a start marker, bytes between the previous packet and the next start marker
				// are never returned.
				if (useStartFrame)
				{
					// start search at the end of startOfFrame position
					startPos = GetPositionOfIdentifier(StartOfFrameIdentifier, bytes, beginCopying);
				}

				if (startPos >= 0)
				{
					// start end frame search at end of start frame
					endPos = GetPositionOfIdentifier(EndOfFrameIdentifier, bytes, startPos + StartOfFrameIdentifier.Length);

					if (endPos >= 0)
					{
						// Passes the inclusive index of the last end-marker byte. Example: "<AB>"
						// gives startPos 0 and endPos 3, which makes a 4-byte packet.
						result.Add(ReadBufferedData(bytes, newData, startPos, endPos + EndOfFrameIdentifier.Length - 1, ShouldDeframeIncomingPacket));
						beginCopying = Math.Min(endPos + EndOfFrameIdentifier.Length, bytes.Count());
					}
				}

				// save data for later if delimiters are missing or reached end of data.
				if (startPos < 0 || endPos < 0 || beginCopying >= bytes.Count())
				{
					// The search stops when a marker is missing or all bytes are consumed.
					// Everything from beginCopying onward is kept for the next call, including a
					// start marker whose end has not arrived.
					searchForFrames = false;

					if (beginCopying < bytes.Count())
					{
						// The leftover is replaced only here, after all ReadBufferedData calls,
						// because their offsets are relative to the previous leftover.
						SetExistingDataForTest(bytes.Skip(beginCopying)
							.ToArray());

						if (leftOverData.Length > MaxInternalBufferSize)
						{
							// Example: with the default of 900000, a 900001-byte tail keeps only
							// its last 450000 bytes.
							leftOverData = leftOverData.Skip(leftOverData.Length - MaxInternalBufferSize / 2).ToArray();
						}
					}
					else
					{
						SetExistingDataForTest(Array.Empty<byte>());
					}
				}
			} while (searchForFrames);

			return result;
		}

		public override string ToString()
		{
			return string.Format("{0}", Option);
		}

		/// <summary>
		/// Find the starting position of an identifier with the given set of bytes, starting at a given start offset
		/// </summary>
		/// <param name="identifier">Identifier to search for</param>
		/// <param name="bytesToSearch">Byte set to search from</param>
		/// <param name="startSearchPosition">start offset to start search from in the bytes</param>
		/// <returns>Position (0 based) in the bytes that denotes where the identifier starts in the set of bytes plus start offset. -1 denotes
		/// the identifier coild not be found in the bytes</returns>
		internal int GetPositionOfIdentifier(byte[] identifier, IEnumerable<byte> bytesToSearch, int startSearchPosition)
		{
			// A null or empty input or identifier counts as not found.
			if (bytesToSearch == null || !bytesToSearch.Any() || identifier == null || identifier.Length == 0)
			{
				return -1;
			}
			var bytes = bytesToSearch.ToArray();
			var isMatch = false;
			// This is the last index where the identifier still fits. A start offset beyond it
			// yields -1.
			var endPositionToSearchForIdentifier = bytesToSearch.Count() - identifier.Length;
			for (var i = startSearchPosition; i <= endPositionToSearchForIdentifier; ++i)
			{
				if (bytes[i] == identifier[0])
				{
					isMatch = true;
					for (var j = 0; j < identifier.Length; ++j)
					{
						if (bytes[i + j] != identifier[j])
						{
							isMatch = false;
							break;
						}
					}

					if (isMatch)
					{
						return i;
					}
				}
			}
			return -1;
		}

		internal void SetExistingDataForTest(byte[] data)
		{
			leftOverData = data;
		}

		private void OnOptionChanged(StartEndPacketFormat option)
		{
			switch (option)
			{
				// None turns framing off and clears both markers, so SplitPacket returns each read
				// unchanged.
				case StartEndPacketFormat.None:
					{
						ShouldDeframeIncomingPacket = false;
						ShouldFrameOutgoingPacket = false;
						StartOfFrameIdentifier = Array.Empty<byte>();
						EndOfFrameIdentifier = Array.Empty<byte>();
						break;
					}
				// The presets clear the start marker, so packets split on the end marker alone.
				case StartEndPacketFormat.CRLFTerminator:
					{
						StartOfFrameIdentifier = Array.Empty<byte>();
						EndOfFrameIdentifier = Encoding.GetBytes("\r\n");
						break;
					}
				case StartEndPacketFormat.CRTerminator:
					{
						StartOfFrameIdentifier = Array.Empty<byte>();
						EndOfFrameIdentifier = Encoding.GetBytes("\r");
						break;
					}
				case StartEndPacketFormat.LFTerminator:
					{
						StartOfFrameIdentifier = Array.Empty<byte>();
						EndOfFrameIdentifier = Encoding.GetBytes("\n");
						break;
					}
				case StartEndPacketFormat.NullTerminator:
					{
						StartOfFrameIdentifier = Array.Empty<byte>();
						EndOfFrameIdentifier = Encoding.GetBytes("\0");
						break;
					}
				// Custom keeps the markers already set.
				case StartEndPacketFormat.Custom:
					{
						break;
					}
			}
		}

		/// <summary>
		/// startPos and endPos index the previous leftover followed by newData, and endPos is
		/// inclusive.
		/// </summary>
		private byte[] ReadBufferedData(IEnumerable<byte> bytes, byte[] newData, int startPos, int endPos, bool isReadingDeframedPacket)
		{
			var packet = new byte[endPos - startPos + 1];

			// A packet that starts in the leftover takes its bytes from the leftover, then any
			// remaining bytes from the head of newData.
			if (startPos < leftOverData.Length)
			{
				var fromLeftOver = Math.Min(leftOverData.Length - startPos, packet.Length);
				Buffer.BlockCopy(leftOverData, startPos, packet, 0, fromLeftOver);
				Buffer.BlockCopy(newData, 0, packet, fromLeftOver, packet.Length - fromLeftOver);
			}
			else
			{
				Buffer.BlockCopy(newData, startPos - leftOverData.Length, packet, 0, packet.Length);
			}

			// only deframe if selected.
			if (ShouldDeframeIncomingPacket)
			{
				return DeframePacket(packet);
			}
			else
			{
				return packet;
			}

		}
	}
}
