using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.Devices.Internal
{
	/// <summary>Service that provides device definitions to other applications.</summary>
	[TypeNameAttribute("DeviceService"), AutoImportAttribute(ConflictResolution.ReplaceAndKeepSources), LayerAttribute(ApplicationLayer.CoreServices, -500000.0)]
	public partial class DeviceService : ProjectComponentContainerService
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
		{
			// A null content or a content without sub-contents leaves the service untouched,
			// properties included.
			if (content == null)
			{
				return;
			}
			if (content.SubContents == null)
			{
				return;
			}
			ProjectContentUtilities.ApplyProperties(this, content, largeObjects);
			foreach (ProjectContent projectContent in content.SubContents)
			{
				// A device that fails to connect is logged and skipped, so one bad device does not
				// stop the rest of the project from loading; other exceptions still propagate.
				try
				{
					this.AddChild(ProjectContentFactories.CreateInstance(projectContent, largeObjects));
				}
				catch (DeviceConnectionException ex)
				{
					DeviceService.Logger.TraceException(ex.Message, ex);
				}
			}
		}

		/// <summary>Gets the list of devices configured.</summary>
		/// <value>The devices configured.</value>
		public DeviceTable Connections
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.deviceTable;
			}
		}

		/// <summary>Gets the single object instance of this service.</summary>
		/// <value>The instance.</value>
		/// <remarks>
		/// This property allows this service to be both SingeltonService that typically only exists one instance in the
		/// service container and that Adaptable Services including this service can reference it directly via
		/// this property.
		/// </remarks>
		/// <seealso cref="P:Cognex.Designer.Core.Services.Internal.SingletonService.Instance" />
		public static DeviceService Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return DeviceService.instance;
			}
		}

		/// <summary>Gets the device locator used by DeviceService.</summary>
		/// <value>The device locator.</value>
		internal DeviceLocator Monitor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.deviceLocator;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetServiceName()
		{
			return StringTable.Get(2266);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnAddingChild(IProjectComponent component)
		{
			base.OnAddingChild(component);
			// Throws for a non-device child; a duplicate UID is rejected before the child is
			// added.
			string text = ((IDevice)component).UID;
			if (this.deviceTable.IsDevicePresent(text))
			{
				throw new ArgumentException(string.Format(StringTable.Get(2284), text));
			}
		}

		/// <summary>Called when container becomes disabled.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDisabled()
		{
			// While disabled, devices are switched off and discovery scanning runs; enabling
			// reverses both.
			this.deviceTable.EnableDevices(false);
			this.deviceLocator.ScanEnabled = true;
		}

		/// <summary>Called when container becomes enabled.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnEnabled()
		{
			this.deviceTable.EnableDevices(true);
			this.deviceLocator.ScanEnabled = false;
		}

		/// <summary>Called when the child is registered with the container.</summary>
		/// <param name="component">The child that is being registered.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRegisterChild(IProjectComponent component)
		{
			base.OnRegisterChild(component);
			IDevice device = component as IDevice;
			// Connection failures are captured instead of thrown so the device is still
			// registered; the error is stored on the table afterwards.
			Exception first = null;
			try
			{
				try
				{
					ConnectionUtilities.SafeConnect(device);
				}
				catch (Exception ex)
				{
					first = new DeviceConnectionException(string.Format(StringTable.Get(2426), new object[]
					{
						component.Name,
						Environment.NewLine,
						ex.Message
					}), ex);
				}
			}
			finally
			{
				// Subscription and registration sit in finally so they happen even when the
				// connect attempt throws something unexpected. The weak event keeps the device
				// from holding this service alive.
				device.UniqueIdentifierChanged += EventHandlerUtils.MakeWeakEvent(new EventHandler(this.OnDeviceUniqueIdentifierChanged), device, StringTable.Get(2504));
				this.deviceTable.RegisterDevice(device);
				if (first != null)
				{
					// Set only after RegisterDevice, since the table records the error against an
					// already registered device.
					this.deviceTable.SetConnectionError(device, first);
				}
			}
		}

		/// <summary>Called when the child is removed from the container.</summary>
		/// <param name="component">The child that is being removed.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRemoveChild(IProjectComponent component)
		{
			IDevice device = component as IDevice;
			if (device == null)
			{
				return;
			}
			GateDevice gateDevice = component as GateDevice;
			if (gateDevice != null)
			{
				// Clearing the simulation link before disconnecting and before the base removal.
				gateDevice.SimulationDevice = string.Empty;
			}
			if (device.IsConnected)
			{
				ConnectionUtilities.SafeDisconnect(device);
			}
			// Base removal runs last, after the device is disconnected.
			base.OnRemoveChild(component);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnStart()
		{
			base.OnStart();
			this.deviceTable.CheckConnectionsEnabled = true;
		}

		/// <summary>Called when the component is stopped.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnStop()
		{
			// Connection checks are stopped first so nothing reconnects while devices are being
			// torn down.
			this.deviceTable.CheckConnectionsEnabled = false;
			this.deviceLocator.Stop();
			// The locator is disposed here; the service is not expected to restart it afterwards.
			((IDisposable)this.deviceLocator).Dispose();
			// Copied to an array because RemoveChild changes ChildComponents during the loop.
			IProjectComponent[] array = Enumerable.ToArray<IProjectComponent>(base.ChildComponents);
			for (int i = 0; i < array.Length; i++)
			{
				this.RemoveChild(array[i]);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDeviceUniqueIdentifierChanged(object sender, EventArgs e)
		{
			this.deviceTable.UpdateDeviceIdentifiers((IDevice)sender);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRunTimeEnabledChanged(object sender, EventArgs e)
		{
			// Discovery runs only while run time is off.
			if (Host.RunTimeEnabled)
			{
				this.deviceLocator.Stop();
				return;
			}
			this.deviceLocator.Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DeviceService()
		{
			DeviceService.Logger = SystemLog.GetCurrentClassLogger();
		}
	}
}
