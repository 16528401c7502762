namespace Cognex.Designer.Devices
{
	/// <summary>
	/// Describes an acquisition device to Acquisition tool.
	/// </summary>
	public interface IAcquisitionDevice : IAcquisitionDeviceInfo, IDevice, Core.IApplicationComponent
	{
		/// <summary>
		/// Gets the name of the device.
		/// </summary>
		string Name { get; }
	}
}
