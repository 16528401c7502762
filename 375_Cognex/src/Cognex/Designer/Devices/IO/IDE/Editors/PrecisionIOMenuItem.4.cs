/*
 * Adds a context-menu entry that shows only for device status monitors whose device is a
 * communication card component. Choosing the entry opens the editor for that device as a
 * communication card.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Composition;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), "_PrecisionIOConfiguration", null, OrderSet = (1.0), CategorySet = "2PrecisionIO")]
	public class PrecisionIOMenuItem : SingleSubjectMenuItem
	{
		protected override void InternalExecuteDefault(object subject)
		{
			// The visibility check below lets through only monitors whose device is a card
			// component, and each as cast yields null for any other subject or device.
			ICommunicationCard obj = (subject as DeviceStatusMonitor).Device as ICommunicationCard;
			ObjectEditor<ICommunicationCardComponent>.OpenEditor(obj, "");
		}

		protected override bool InternalGetIsVisible(object subject)
		{
			DeviceStatusMonitor deviceStatusMonitor = subject as DeviceStatusMonitor;
			if (deviceStatusMonitor != null && deviceStatusMonitor.Device is ICommunicationCardComponent)
			{
				return true;
			}
			return false;
		}
	}
}
