namespace Cognex.InSight
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Provides information relating to events raised by the
	/// <see cref="SolmetorInSight.MessageReceived"/> and <see cref="SolmetorInSight.MessageSent"/>
	/// events.
	/// </summary>
	[ComVisible(true)]
	[Serializable]
	[Guid("F63DD11C-BD8A-40e5-8CE3-D91CC3F28174")]
	public class SolmetorInSightMessageEventArgs : EventArgs
	{
		/// <summary>
		/// Only this assembly can raise these; id and text are stored as given, including a null
		/// text.
		/// </summary>
		internal SolmetorInSightMessageEventArgs(
			SolmetorInSightMessageId messageId,
			String message)
		{
			mMessageId = messageId;
			mMessage = message;
		}

		private readonly SolmetorInSightMessageId mMessageId;

		public SolmetorInSightMessageId MessageId
		{
			get { return mMessageId; }
		}

		private readonly String mMessage;

		public String Message
		{
			get { return mMessage; }
		}
	}
}
