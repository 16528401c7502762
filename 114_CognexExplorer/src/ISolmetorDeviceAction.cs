namespace Cognex.Explorer
{
	/// <summary>
	/// An action that can be executed on a device.
	/// </summary>
	public interface ISolmetorDeviceAction
	{
		/// <summary>
		/// Name of the action.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Execute the action.
		/// </summary>
		void Execute();
	}
}
