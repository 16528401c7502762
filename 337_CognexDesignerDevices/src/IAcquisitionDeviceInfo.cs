namespace Cognex.Designer.Devices
{
	/// <summary>
	/// Describes information related to an acquisition device.
	/// </summary>
	public interface IAcquisitionDeviceInfo
	{
		/// <summary>
		/// Gets the model name of the device.
		/// </summary>
		string ModelName { get; }

		/// <summary>
		/// Gets the port number for the associated device.
		/// </summary>
		int Port { get; }

		/// <summary>
		/// Gets the camera path for the device.
		/// </summary>
		string CameraPath { get; }
	}
}
