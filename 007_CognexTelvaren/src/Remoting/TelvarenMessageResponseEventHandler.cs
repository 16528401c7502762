namespace Cognex.Telvaren.Remoting
{
	/// <summary>
	/// A TelvarenResponseEventHandler listens to a message event source.
	/// </summary>
	public delegate void TelvarenMessageRequestEventHandler(
		object sender,				// TelvarenMessageDispatcher
		TelvarenMessage e				// message handled by the TelvarenMessageDispatcher
		);


	/// <summary>
	/// A TelvarenMessageResponseEventHandler is an event handler to be used by the client.
	/// </summary>
	public delegate void TelvarenMessageResponseEventHandler(
		object sender,				// TelvarenMessageRequester
		TelvarenMessage e				// response message
		);
}
