using System;
using System.Globalization;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using NLog;

namespace Cognex.Designer.Devices.Internal
{
  /// <summary>
  /// Controls the monitoring and error reporting of the device connections.
  /// </summary>
  [TypeNameAttribute("DeviceService")]
  [LayerAttribute(ApplicationLayer.Base, -500000)]
  [AutoImportAttribute(ConflictResolution.Replace)]
  public class DeviceService : ProjectComponentContainerService
  {
    #region Private Static Fields

    private static Logger _logger = SystemLog.GetCurrentClassLogger();

    #endregion Private Static Fields

    #region Public Properties

    /// <summary>
    /// The collection of devices currently known by this design project.
    /// </summary>
    public DeviceTable Connections
    {
      get { return _connections; }
    }

    /// <summary>
    /// Gets the singleton instance of the root object.
    /// </summary>
    public static DeviceService Instance
    {
      get { return Host.Register.DeviceService; }
    }

    public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
    {
      // we are about to receive the initial content
      if (content != null)
      {
        // Properties and children are applied only when the content carries sub-contents;
        // otherwise nothing changes.
        if (content.SubContents != null)
        {
          ProjectContentUtilities.ApplyProperties(this, content, largeObjects);

          // apply all device objects
          foreach (var subContent in content.SubContents)
          {
            var deviceContent = ProjectContentFactories.CreateInstance(subContent, largeObjects);
            try
            {
              // A device whose connection fails is logged and skipped, so one bad device does not
              // stop the rest of the content from loading.
              this.AddChild((IProjectComponent)deviceContent);
            }
            catch (DeviceConnectionException ex)
            {
              _logger.TraceException(ex.Message, ex);
            }
          }
        }
      }
    }

    /// <summary>
    /// Intended for internal use.
    /// </summary>
    internal DeviceLocator Monitor
    {
      get { return _monitor; }
    }

    /// <summary>
    /// Gets the name of this service.
    /// </summary>
    protected override string GetServiceName()
    {
      return "Devices";
    }

    /// <summary>
    /// Adds a new device and rejects it if its unique identifier is already present.
    /// </summary>
    protected override void OnAddingChild(IProjectComponent component)
    {
      // NOTE: it is fine for us to add a device
      // even if it is already in devices at this point, as
      // it is being re-added from the Remove stage

      base.OnAddingChild(component);

      // make sure that no second device with the same unique
      // identifier is created by the project.
      string uid = ((IDevice)component).UID;
      // A device whose identifier is already in the connections table is refused with an
      // ArgumentException, after the base class has seen it.
      if (_connections.IsDevicePresent(uid))
      {
        throw new ArgumentException(string.Format(Internal.Strings.DuplicateDeviceAdded, uid));
      }
    }

    /// <summary>
    /// Enables or disables cycle checking and network scanning functions.
    /// </summary>
    protected override void OnDisabled()
    {
      _connections.EnableDevices(false);
      _monitor.ScanEnabled = true;
    }

    /// <summary>
    /// Enables or disables cycle checking and network scanning functions.
    /// </summary>
    protected override void OnEnabled()
    {
      _connections.EnableDevices(true);
      _monitor.ScanEnabled = false;
    }

    /// <summary>
    /// Adds the new component to the connections collection.
    /// </summary>
    /// <param name="component">The new component that is being attached to this container.</param>
    protected override void OnRegisterChild(IProjectComponent component)
    {
      base.OnRegisterChild(component);

      var device = component as IDevice;

      DeviceConnectionException capturedException = null;

      // hook the added devices event
      try
      {
        ConnectionUtilities.SafeConnect(device);
      }
      catch (Exception ex)
      {
        // The failure is wrapped rather than rethrown, so adding a device never fails because its
        // connection could not be made.
        capturedException = new DeviceConnectionException(string.Format(CultureInfo.CurrentCulture,
                                                                        Strings.DeviceConnectionFailed,
                                                                        component.Name,
                                                                        Environment.NewLine,
                                                                        ex.Message), ex);
      }
      finally
      {
        // The handler keeps the connections table keyed by the device's current identifier
        // whenever the device reports a change.
        device.UniqueIdentifierChanged += (EventHandler)EventHandlerUtils.MakeWeakEvent(new EventHandler(device_UniqueIdentifierChanged), device, "DeviceService");
        _connections.RegisterDevice(device);

        if (capturedException != null)
        {
          // The error is recorded only after RegisterDevice, so the table already holds the device
          // it refers to.
          _connections.SetConnectionError(device, capturedException);
        }
      }
    }

    /// <summary>
    /// Removes the component from the monitoring collection
    /// </summary>
    /// <param name="component">The component that is being detached from this container.</param>
    protected override void OnRemoveChild(IProjectComponent component)
    {
      IDevice device = component as IDevice;
      // Components that are not devices are not passed to the base removal.
      if (device != null)
      {
        GateDevice gateDevice = component as GateDevice;
        if (gateDevice != null)
        {
          // The simulation device setting is cleared before the gate device leaves the container.
          gateDevice.SimulationDevice = String.Empty;
        }

        // remove from monitoring
        if (device.IsConnected)
        {
          // Only connected devices are disconnected; the base removal below runs for every device
          // either way.
          ConnectionUtilities.SafeDisconnect(device);
        }

        // then let the base do the unregistering
        base.OnRemoveChild(component);
      }
    }

    protected override void OnStart()
    {
      base.OnStart();

      _connections.CheckConnectionsEnabled = true;
    }

    protected override void OnStop()
    {
      // Connection checks are switched off before the locator is stopped and disposed and the
      // devices are removed.
      _connections.CheckConnectionsEnabled = false;

      _monitor.Stop();
      ((IDisposable)_monitor).Dispose();

      // The children are copied to an array first because RemoveChild changes ChildComponents
      // during the loop.
      foreach (var component in Enumerable.ToArray(this.ChildComponents))
      {
        base.RemoveChild(component);
      }
    }

    #endregion Protected Methods

    #region Private Fields

    /// <summary>
    /// Responsible for pinging the network and detecting when our devices are online.
    /// </summary>
    private DeviceLocator _monitor = new DeviceLocator();

    /// <summary>
    /// Keeps a list of devices grouped by their connection properties.
    /// </summary>
    private DeviceTable _connections = null;

    #endregion Private Fields

    #region Private Methods

    /// <summary>
    /// Updates the identifiers of the device in the connections table.
    /// </summary>
    private void device_UniqueIdentifierChanged(object sender, EventArgs e)
    {
      _connections.UpdateDeviceIdentifiers((IDevice)sender);
    }

    private void TagStore_ProjectLoaded(object sender, EventArgs e)
    {
      // The locator runs only when the host is not in run-time mode, and is stopped otherwise.
      if (!Host.RunTimeEnabled)
      {
        _monitor.Start();
      }
      else
      {
        _monitor.Stop();
      }
    }
    #endregion
  }

  namespace Control.Polling
  {
    class PollExtension : TagExtension
    {
      internal static TagExtensionField UpdateRateField;

      public override bool AppliesTo(IMemoryTag tagState)
      {
        string deviceId = null;

        string address = null;

        string schema;
        // Tags whose path does not parse into a device identifier and address get no update-rate
        // setting.
        if (!DeviceAddressResolver.ParsePath(tagState.Path, ref deviceId, ref address, out schema))
        {
          return false;
        }

        if (Host.Register.Exists(deviceId))
        {
          IApplicationComponent device = (IApplicationComponent)Host.Register.GetComponent(deviceId);
          if (device is IAddressableObject)
          {
            // The setting applies only to devices that can be addressed but not subscribed to; all
            // other tags fall through to false.
            return !(device is ISubscribableObject);
          }
        }

        return false;
      }

      static PollExtension()
      {
        // Tags this extension applies to get an integer Update_Rate field with a default value of
        // 1000.
        TagExtensionField updateRateField = new TagExtensionField
        {
          Name = "Update_Rate",
          DataType = typeof(int),
          Category = "Source Properties",
          DefaultValue = 1000
        };

        UpdateRateField = updateRateField;
      }

    }}
}
