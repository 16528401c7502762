/*
 * CanCreateNode tells whether CreateNode can build a DeviceNode from the given
 * DeviceStatusMonitor.
 */
using Cognex.Designer.Devices.Internal;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
	public interface IDeviceNodeCreator
	{
		bool CanCreateNode(DeviceStatusMonitor deviceStatusMonitor);

		DeviceNode CreateNode(DeviceStatusMonitor deviceStatusMonitor);
	}
}
