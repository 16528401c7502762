/*
 * Hosts the project's devices as child components. Loading project content creates each child,
 * registering a child connects it and records it in the device table, and removing it disconnects
 * it. Enabling and disabling switch the devices and the locator's scanning in opposite directions,
 * and start and stop switch connection checking on and off. A device whose connection fails is
 * still registered, and the error is stored on the table.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using NLog;
using System;
using System.Linq;

namespace Cognex.Designer.Devices.Internal
{
	[Layer(ApplicationLayer.Device, -500000d)]
	[TypeName("DeviceService")]
	[AutoImport(ConflictResolution.CopyLocal | ConflictResolution.Overwrite | ConflictResolution.RenameNew)]
	public partial class DeviceService : ProjectComponentContainerService
	{
        public DeviceTable Connections
		{
			get
			{
				return this.deviceTable;
			}
		}

		public static DeviceService Instance
		{
			get
			{
				return DeviceService.svcInst;
			}
		}

		public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
		{
			// If there are no sub-contents, even the service's own properties are left unapplied.
			if (content == null || content.SubContents == null)
			{
				return;
			}
			ProjectContentUtilities.ApplyProperties(this, content, largeObjects);
			foreach (ProjectContent projectContent in content.SubContents)
			{
				// A connection failure in one child is logged and loading goes on with the next;
				// any other exception stops the loop.
				try
				{
					base.AddChild((IProjectComponent)ProjectContentFactories.CreateInstance(projectContent, largeObjects));
				}
				catch (DeviceConnectionException ex)
				{
					DeviceService.logger.TraceException(ex.Message, ex);
				}
			}
		}

		internal DeviceLocator Monitor
		{
			get
			{
				return this.deviceLocator;
			}
		}

		protected override string GetServiceName()
		{
			return Strings.DeviceService;
		}

		protected override void OnAddingChild(IProjectComponent component)
		{
			base.OnAddingChild(component);
			// The cast requires every added child to be an IDevice. A UID already in the table
			// rejects the child with ArgumentException after the base hook has run.
			string uniqueIdentifier = ((IDevice)component).UID;
			if (this.deviceTable.IsDevicePresent(uniqueIdentifier))
			{
				throw new ArgumentException(string.Format(Strings.DuplicateDeviceUID, uniqueIdentifier));
			}
		}

		protected override void OnDisabled()
		{
			this.deviceTable.EnableDevices(false);
			// While the service is disabled, the locator scans; enabling stops the scan.
			this.deviceLocator.ScanEnabled = true;
		}

		protected override void OnEnabled()
		{
			this.deviceTable.EnableDevices(true);
			this.deviceLocator.ScanEnabled = false;
		}

		protected override void OnRegisterChild(IProjectComponent component)
		{
			base.OnRegisterChild(component);
			IDevice component2 = component as IDevice;
			Exception ex = null;
			try
			{
				ConnectionUtilities.SafeConnect(component2);
			}
			catch (Exception ex2)
			{
				// The failure is wrapped rather than rethrown, so registration in the finally
				// block still happens.
				ex = new DeviceConnectionException(string.Format(Strings.FailedToConnect, component.Name, Environment.NewLine, ex2.Message), ex2);
			}
			finally
			{
				// The device is subscribed and registered whether or not connecting succeeded, and
				// the connection error is recorded only after RegisterDevice has added it.
				component2.UniqueIdentifierChanged += EventHandlerUtils.MakeWeakEvent<EventHandler>(new EventHandler(this.OnDeviceUniqueIdentifierChanged), component2, "UniqueIdentifierChanged");
				this.deviceTable.RegisterDevice(component2);
				if (ex != null)
				{
					this.deviceTable.SetConnectionError(component2, ex);
				}
			}
		}

		protected override void OnRemoveChild(IProjectComponent component)
		{
			IDevice device = component as IDevice;
			// Children that are not devices are ignored, including the base removal.
			if (device == null)
			{
				return;
			}
			GateDevice gateDevice = component as GateDevice;
			if (gateDevice != null)
			{
				// A gate device's simulation link is cleared before the device is disconnected and
				// removed.
				gateDevice.SimulationDevice = string.Empty;
			}
			if (device.IsConnected)
			{
				ConnectionUtilities.SafeDisconnect(device);
			}
			base.OnRemoveChild(component);
		}

		protected override void OnStart()
		{
			base.OnStart();
			this.deviceTable.CheckConnectionsEnabled = true;
		}

		protected override void OnStop()
		{
			this.deviceTable.CheckConnectionsEnabled = false;
			// Connection checks stop and the locator is stopped and disposed before children are
			// removed. The children are copied to an array first, because RemoveChild changes the
			// collection during the loop.
			this.deviceLocator.Stop();
			((IDisposable)this.deviceLocator).Dispose();
			foreach (IProjectComponent projectComponent in base.ChildComponents.ToArray<IProjectComponent>())
			{
				base.RemoveChild(projectComponent);
			}
		}

		private void OnDeviceUniqueIdentifierChanged(object sender, EventArgs e)
		{
			this.deviceTable.UpdateDeviceIdentifiers((IDevice)sender);
		}

		private void OnLoadingComplete(object sender, EventArgs e)
		{
			// When loading completes, the locator runs only outside runtime mode.
			if (!Host.RunTimeEnabled)
			{
				this.deviceLocator.Start();
				return;
			}
			this.deviceLocator.Stop();
		}

		static DeviceService()
		{
			DeviceService.logger = SystemLog.GetCurrentClassLogger();
		}
	}
}
