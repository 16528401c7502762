namespace Cognex.Designer.Remote
{
	/// <summary>
	/// Represents a single client connection to a designer instance.
	/// </summary>
	public interface IClientConnection : IRemoteConnection
	{
		/// <summary>
		/// Gets the id for this connection.
		/// </summary>
		int ConnectionId { get; }
	}
}
