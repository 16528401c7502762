namespace Cognex.Telvaren.Remoting
{
	/// <summary>
	/// Summary description for ITelvarenTransportMessage.
	/// </summary>
	public interface ITelvarenTransportMessage
	{
		/// <summary>
		/// Ties a reply to its request.
		/// </summary>
		int RequestId { get; }
	}
}
