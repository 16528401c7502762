/*
 * Manages the project's devices as child components, records each one in a device table, and runs
 * a device locator's scanning opposite to whether the devices are enabled. Applying project
 * content sets this service's properties and then builds one child per sub-content. Adding a child
 * checks its UID for uniqueness, and registering it attempts a connection, hooks identifier
 * changes and stores the device with any connection error. Stopping turns off connection checks,
 * stops and disposes the locator, then removes every child.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices;
using NLog;
namespace Cognex.Designer.Devices.Internal
{
  [TypeName("DeviceService")]
  [Layer(ApplicationLayer.Service, -500000.0)]
  [AutoImport(ConflictResolution.LoadProject)]
  public partial class DeviceService : ProjectComponentContainerService
  {
    private static Logger ms_Log;

    public DeviceTable Connections
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.m_DeviceTable;
      }
    }

    public static DeviceService Instance
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return DeviceService.ms_Instance;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
    {
      // Content with no sub-contents is ignored entirely, so its properties are not applied
      // either.
      if (content == null)
        return;
      if (content.SubContents == null)
        return;
      ProjectContentUtilities.ApplyProperties((IProjectComponent) this, content, largeObjects);
      // Each sub-content becomes a child; a DeviceConnectionException from one is logged and the
      // loop continues with the rest, while any other exception propagates.
      foreach (ProjectContent subContent in content.SubContents)
      {
        try
        {
          this.AddChild((IProjectComponent) ProjectContentFactories.CreateInstance(subContent, largeObjects));
        }
        catch (DeviceConnectionException ex)
        {
          DeviceService.ms_Log.TraceException(ex.Message, (Exception) ex);
        }
      }
    }

    internal DeviceLocator Monitor
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.m_Monitor;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string GetServiceName()
    {
      return SR.GetString(SR.ServiceDeviceService);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnAddingChild(IProjectComponent component)
    {
      // This runs after the base hook, and a UID already in the device table makes the add fail
      // with an ArgumentException.
      base.OnAddingChild(component);
      string deviceIdentifier = ((IDevice) component).UID;
      if (this.m_DeviceTable.IsDevicePresent(deviceIdentifier))
        throw new ArgumentException(string.Format(SR.GetString(SR.ExceptionDeviceIdentifierIsNotUnique), deviceIdentifier));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnDisabled()
    {
      // Disabling the service disables the devices and lets the locator scan; enabling does the
      // reverse.
      this.m_DeviceTable.EnableDevices(false);
      this.m_Monitor.ScanEnabled = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnEnabled()
    {
      this.m_DeviceTable.EnableDevices(true);
      this.m_Monitor.ScanEnabled = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnRegisterChild(IProjectComponent component)
    {
      base.OnRegisterChild(component);
      IDevice device = component as IDevice;
      Exception exception = (Exception) null;
      // A connection failure is wrapped with the component name and message rather than thrown, so
      // the child is still registered.
      try
      {
        ConnectionUtilities.SafeConnect(device);
      }
      catch (Exception ex)
      {
        exception = (Exception) new DeviceConnectionException(string.Format(SR.GetString(SR.ExceptionSafeConnectFormatString), component.Name, Environment.NewLine, ex.Message), ex);
      }
      finally
      {
        // The finally block runs whether or not connecting failed, so the device is hooked through
        // a weak event wrapper and registered before any stored error is attached, once the table
        // already knows the device.
        device.UniqueIdentifierChanged += EventHandlerUtils.MakeWeakEvent(new EventHandler(this.OnDeviceIdentifierChanged), device, "Subscriber:DeviceService:UniqueIdentifierChanged");
        this.m_DeviceTable.RegisterDevice(device);
        if (exception != null)
          this.m_DeviceTable.SetConnectionError(device, exception);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnRemoveChild(IProjectComponent component)
    {
      IDevice device = component as IDevice;
      if (device == null)
        return;
      // A gate device's simulation link is cleared before any disconnect and before the base
      // removal runs.
      GateDevice gateDevice = component as GateDevice;
      if (gateDevice != null)
        gateDevice.SimulationDevice = string.Empty;
      if (device.IsConnected)
        ConnectionUtilities.SafeDisconnect(device);
      base.OnRemoveChild(component);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnStart()
    {
      base.OnStart();
      this.m_DeviceTable.CheckConnectionsEnabled = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnStop()
    {
      this.m_DeviceTable.CheckConnectionsEnabled = false;
      this.m_Monitor.Stop();
      ((IDisposable) this.m_Monitor).Dispose();
      // The child list is copied to an array first because RemoveChild changes ChildComponents
      // during the loop.
      foreach (IProjectComponent projectComponent in Enumerable.ToArray<IProjectComponent>(this.ChildComponents))
        this.RemoveChild(projectComponent);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDeviceIdentifierChanged(object sender, EventArgs e)
    {
      this.m_DeviceTable.UpdateDeviceIdentifiers((IDevice) sender);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DeviceService_LoadingComplete(object sender, EventArgs eventArgs)
    {
      // When loading finishes, the locator scans only outside run time.
      if (Host.RunTimeEnabled)
        this.m_Monitor.Stop();
      else
        this.m_Monitor.Start();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static DeviceService()
    {
      DeviceService.ms_Log = SystemLog.GetCurrentClassLogger();
    }
  }
}
