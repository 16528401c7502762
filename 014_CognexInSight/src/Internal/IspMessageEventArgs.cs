namespace Cognex.InSight.Internal
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Contains information about ISP messages.
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	public class IspMessageEventArgs : EventArgs
	{
		private readonly IspMsgType mType;
		private readonly byte[] mMsgBytes;
		private readonly object mData;
		/// <summary>
		/// Starts false and is the only member handlers may change.
		/// </summary>
		private bool mHandled;

		/// <summary>
		/// Each constructor fills either the raw bytes or the decoded data; the other stays null.
		/// </summary>
		internal IspMessageEventArgs(
			IspMsgType type,
			byte[] msgBytes)
		{
			mType = type;
			mMsgBytes = msgBytes;
		}

		internal IspMessageEventArgs(
			IspMsgType type,
			object data)
		{
			mType = type;
			mData = data;
		}

		public IspMsgType Type
		{
			get { return mType; }
		}

		public byte[] MessageBytes
		{
			get { return mMsgBytes; }
		}

		public object Data
		{
			get { return mData; }
		}

		/// <summary>
		/// Gets or sets whether this message has been handled and should not
		/// be processed by the InSight ISP client.
		/// </summary>
		public bool Handled
		{
			get { return mHandled; }
			set { mHandled = value; }
		}
	}
}
