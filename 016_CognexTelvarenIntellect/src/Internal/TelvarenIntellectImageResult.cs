namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// 	Additional information to be returned with image returned from queue,
	/// </summary>
	internal enum TelvarenIntellectImageResult
	{
		/// <summary>
		/// 	no image was received in the timeout
		/// </summary>
		Timeout = -1,
		/// <summary>
		/// 	the queue is stopped for some reason
		/// </summary>
		NoWaiting = -2,
		/// <summary>
		/// 	the queue was flushed due to a termination
		/// </summary>
		Flushed = -4
	};
}
