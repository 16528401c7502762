namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Handler for custom message filtering of incoming messages.
	/// </summary>
	/// <returns>True if the incoming message should be processed; false otherwise.</returns>
	public delegate bool SolmetorAcceptMessageHandler();
}
