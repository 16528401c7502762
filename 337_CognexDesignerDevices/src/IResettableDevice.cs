using Cognex.Designer.Core;

namespace Cognex.Designer.Devices
{
	/// <summary>
	/// Defines a base interface for all devices that support resetting.
	/// </summary>
	/// <seealso cref="T:Cognex.Designer.Core.IApplicationComponent"/>
	public interface IResettableDevice : IDevice, IApplicationComponent
	{
		/// <summary>
		/// Performs the device reset.
		/// </summary>
		void Reset();
	}
}
