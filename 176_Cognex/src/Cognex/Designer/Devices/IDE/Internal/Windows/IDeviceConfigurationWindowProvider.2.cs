/*
 * Contract whose single method opens a window for a given DeviceStatusMonitor.
 */
using Cognex.Designer.Devices.Internal;

namespace Cognex.Designer.Devices.IDE.Internal.Windows
{
	public interface IDeviceConfigurationWindowProvider
	{
		void OpenWindow(DeviceStatusMonitor deviceStatusMonitor);
	}
}
