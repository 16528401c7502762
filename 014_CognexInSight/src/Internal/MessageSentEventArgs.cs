/*
 * Describes one ISP message sent from client to host: its type, an optional cell location, and an
 * optional raw payload whose usable size is set by DataLength rather than by the array. The
 * ByteData, Int16Data and Int32Data accessors read little-endian values from the payload at a byte
 * offset. Equality uses type and location and ignores the payload.
 */
namespace Cognex.InSight.Internal
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// A MessageSentEventArgs contains information about ISP messages that are
	/// transmitted from the client to the host.
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	public class MessageSentEventArgs : EventArgs
	{
		/// <summary>
		/// This constructor leaves the payload null and DataLength at 0, so every data accessor
		/// throws IndexOutOfRangeException.
		/// </summary>
		public MessageSentEventArgs(IspMsgType messageType, SolmetorCellLocation location)
			: this(messageType, location, null, 0)
		{
		}

		public MessageSentEventArgs(IspMsgType messageType, SolmetorCellLocation location, byte[] messageData, int dataLength)
		{
			this.mMessageType = messageType;
			this.mLocation = location;
			this.mMessageData = messageData;
			this.mDataLength = dataLength;
		}

		private readonly IspMsgType mMessageType;

		public IspMsgType MessageType
		{
			get { return mMessageType; }
		}
		private readonly byte[] mMessageData;

		public byte[] MessageData
		{
			get { return mMessageData; }
		}
		private readonly int mDataLength;

		public int DataLength
		{
			get { return mDataLength; }
		}
		private SolmetorCellLocation mLocation;

		public SolmetorCellLocation Location
		{
			get { return mLocation; }
		}

		/// <summary>
		/// The location is appended in parentheses only when it is valid; otherwise just the type
		/// name is returned.
		/// </summary>
		public override  string ToString()
		{
			if (mLocation.IsValid)
			{
				return mMessageType + Resources.Strings.NL("(") + mLocation.ToString() + Resources.Strings.NL(")");
			}
			return mMessageType.ToString();
		}

		/// <summary>
		/// Hashing on location alone agrees with Equals, because equal objects always share a
		/// location.
		/// </summary>
		public override int GetHashCode()
		{
			return mLocation.GetHashCode();
		}

		public override bool Equals(Object obj)
		{
			MessageSentEventArgs lObject = obj as MessageSentEventArgs;
			if (lObject == null)
				return false;

			return lObject.MessageType == MessageType && lObject.Location == Location;
		}

		public byte ByteData(int byteOffset)
		{
			if (byteOffset + 1 > mDataLength)
				throw new IndexOutOfRangeException();
			return mMessageData[byteOffset];
		}

		public short Int16Data(int byteOffset)
		{
			if (byteOffset + 2 > mDataLength)
				throw new IndexOutOfRangeException();
			// The low byte comes first: bytes 0x34, 0x12 at the offset give 0x1234.
			return (short) ((mMessageData[byteOffset + 1] << 8) | mMessageData[byteOffset]);
		}

		public int Int32Data(int byteOffset)
		{
			// Bounds are checked against DataLength, not the array length: offset 0 with
			// DataLength 3 throws because 0 + 4 > 3.
			if (byteOffset + 4 > mDataLength)
				throw new IndexOutOfRangeException();
			return (mMessageData[byteOffset + 3] << 24) | (mMessageData[byteOffset + 2] << 16) | (mMessageData[byteOffset + 1] << 8) | mMessageData[byteOffset];
		}
	}
}
