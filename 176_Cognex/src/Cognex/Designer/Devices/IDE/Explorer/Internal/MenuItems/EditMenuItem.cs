using Cognex.Designer.Devices.IDE.Internal.Windows;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

using LogManager = Cognex.Diagnostics.Logging.LogManager;
using System.Composition;

namespace Cognex.Designer.Devices.IDE.Explorer.Internal.MenuItems
{
	/// <summary>
	/// The "Edit" context menu item on the <see cref="ExplorerView"/>'s item
	/// context menu.
	/// </summary>
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), nameof(Resources._Edit), null, OrderSet = 1.0, CategorySet = "0New")]
	public class EditMenuItem : SingleSubjectMenuItem
	{
		private static readonly ILogger Log = LogManager.GetLogger(typeof(EditMenuItem));

		/// <summary>
		/// Supplied by composition; because the item is [Shared], every explorer menu uses this
		/// same provider.
		/// </summary>
		private readonly IDeviceConfigurationWindowProvider windowProvider;

		/// <summary>
		/// Creates the <see cref="EditMenuItem"/>
		/// </summary>
		/// <param name="windowProvider">The provider that opens device configuration windows</param>
		[ImportingConstructor]
		public EditMenuItem(IDeviceConfigurationWindowProvider windowProvider)
		{
			this.windowProvider = windowProvider;
		}

		#region Overrides
		/// <summary>
		/// Executes the <see cref="EditMenuItem"/>
		/// </summary>
		/// <param name="subject">The subject DeviceStatusMonitor for the menu item to execute on</param>
		protected override void InternalExecuteDefault(object subject)
		{
			// Subjects that are not a DeviceStatusMonitor are ignored rather than reported.
			if (!(subject is DeviceStatusMonitor device))
				{ return; }

			// The window receives the monitor, not its inner Device.
			windowProvider.OpenWindow(device);
		}

		/// <summary>
		/// Returns whether the <see cref="EditMenuItem"/> should be visible
		/// </summary>
		/// <param name="subject">The subject DeviceStatusMonitor for the menu item to check for visibility on</param>
		/// <returns>True if the subject's device can reconnect</returns>
		protected override bool InternalGetIsVisible(object subject)
		{
			if (!(subject is DeviceStatusMonitor deviceMonitor))
			{ return false; }

			// Hidden when the monitor's Device is null or is not a Device, so only devices that
			// can reconnect offer Edit.
			return !(deviceMonitor.Device is Device device)
				? false
				: device.CanReconnect();
		}
		#endregion Overrides
	}
}
