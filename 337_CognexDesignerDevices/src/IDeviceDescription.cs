namespace Cognex.Designer.Devices
{
	/// <summary>
	/// Describes a device to Acquisition tool.
	/// </summary>
	public interface IDeviceDescription
	{
		/// <summary>
		/// Gets the description of the device.
		/// </summary>
		string Description { get; }
	}
}
