namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// Summary description for TelvarenIntellectImageQueueInfo.
	/// </summary>
	internal struct TelvarenIntellectImageQueueInfo
	{
		/// <summary>
		/// 	queue insertion policy
		/// </summary>
		public TelvarenIntellectImageQueueStrategy Strategy;

		/// <summary>
		/// List of images in the queue.
		/// </summary>
		public TelvarenIntellectQueuedImage[] Images;
	}
}
