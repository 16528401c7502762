namespace Cognex.Designer.Remote
{
	/// <summary>
	/// The remote connection service controller is responsible for connecting the remote
	/// host and local designer instance together.
	/// </summary>
	public interface IRemoteConnectionServiceController : IRemoteConnectionService
	{
		/// <summary>
		/// Gets the connection status of the <see cref="IRemoteConnection"/>
		/// </summary>
		bool IsConnected { get; }

		/// <summary>
		/// Connect remote communication
		/// </summary>
		void Connect();

		/// <summary>
		/// Disconnect remote communication
		/// </summary>
		void Disconnect();
	}
}
