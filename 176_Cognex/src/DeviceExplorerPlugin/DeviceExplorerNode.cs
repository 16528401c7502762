/*
 * Builds and maintains a device tree under this explorer node. Start subscribes to device
 * registration, then creates a nested category node for each known device category and adds a node
 * for each available device. Each device node is placed under a category path made of
 * dot-separated segments, with missing levels created as needed. Device nodes are kept in a
 * dictionary keyed by device UID, so each device is added once, whether it comes from the initial
 * load or a later registration event. Adds run on the UI dispatcher under a lock.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Scripting.IDE;
using Cognex.ServiceLocator;
using System.Windows.Threading;
using System.Windows;
using DeviceConfigurationTools;
using DeviceNodes;
using Properties = Cognex.Designer.Devices.IDE.Properties;

namespace DeviceExplorerPlugin
{
  /// <summary>
  /// Service that registers the device-related nodes.
  /// </summary>
  [Export(typeof(IDevService))]
  [Shared]
  internal partial class DeviceExplorerNode : ExplorerBaseNode, IDevService
  {
    /// <summary>
    /// Sets the one logger that all instances share.
    /// </summary>
    static DeviceExplorerNode()
    {
      logger = LogManager.GetLogger(typeof(DeviceExplorerNode));
    }

    #region Service

    public bool IsExpanded { get; set; }

    public int Index => 7;

    /// <summary>
    /// Reuses Index, so the custom index is also 7.
    /// </summary>
    public override double CustomIndex => this.Index;

    public override string HelpTopic => "Cameras_and_Setup.htm#HardwareSetup";

    public override string Text => Properties.Resources.Devices;

    public override string Description => Properties.Resources.ConnectAddExternalDevices;

    public override ImageSource Icon
    {
      get { return AssemblyResourceLoader.GetImage(new Uri(Images.DeviceNode)); }
    }

    /// <summary>
    /// Subscribing before loading means a device registered during the load still gets a node, and
    /// the UID check in AddDeviceNode prevents a second copy.
    /// </summary>
    public void Start()
    {
      this.deviceService.DeviceRegistered += DeviceRegistered;
      this.LoadCategoryNodes();
    }

    /// <summary>
    /// Nodes that were already added stay in the tree and in the dictionary.
    /// </summary>
    public void Stop()
    {
      this.deviceService.DeviceRegistered -= DeviceRegistered;
    }

    public override bool CanHaveChildren()
    {
      return true;
    }

    /// <summary>
    /// Removes the entry that holds the given device node.
    /// </summary>
    /// <param name="deviceNode">The device node</param>
    public void AttachDeviceNode(DeviceNode deviceNode)
    {
      // Scans the dictionary values with Equals and takes the first matching UID. If nothing
      // matches, the result is null and the dictionary is left unchanged. The node itself stays
      // attached to its parent.
      var uid = nodeIDeviceNodeToExplorerNodeDictionary.Where(kvp => kvp.Value.Equals(deviceNode)).Select(kvp => kvp.Key).FirstOrDefault();

      if (string.IsNullOrEmpty(uid) == false)
      {
        nodeIDeviceNodeToExplorerNodeDictionary.Remove(uid);
      }
    }

    #endregion

    private void DeviceRegistered(object sender, DeviceStatusEventArgs e)
    {
      // The event handler does not build the node itself. It hands the work to TaskManager, and
      // AddDeviceNode then moves it onto the UI dispatcher.
      TaskManager.StartNew(() => { this.AddDeviceNode(e.DeviceStatus); }, "Add registered device");
    }

    private void LoadCategoryNodes()
    {
      string[] deviceCategories = DriverAssociations.GetDeviceCategories();
      foreach (var deviceCategory in deviceCategories)
      {
        try
        {
          // GetPath throws KeyNotFoundException for an undefined category. That is logged at trace
          // level, and the loop moves on to the next category.
          var path = DriverAssociations.GetPath(deviceCategory);
          // The result is null, and no label is added, when the path is empty (the root is
          // returned) or when an existing node at that path is not a DeviceConfigurationNode.
          var categoryNode = this.PresenceNodeOfType(path) as DeviceConfigurationNode;
          if (categoryNode != null)
            categoryNode.GetLabels().Add(deviceCategory);
        }
        catch (KeyNotFoundException ex)
        {
          logger.TraceException($"Category '{deviceCategory}' not defined", ex);
        }
      }

      foreach (var deviceStatus in this.deviceService.GetAvailableDevices())
      {
        try
        {
          // One failing device does not stop the others. For example, a device with neither an
          // Address nor a Device throws NotSupportedException and is only logged.
          this.AddDeviceNode(deviceStatus);
        }
        catch (Exception ex)
        {
          logger.InfoException("Could not add device node", ex);
        }
      }
    }

    /// <summary>
    /// This method adds a device node for the device
    /// </summary>
    /// <param name="deviceStatus">the device</param>
    private void AddDeviceNode(DeviceStatusMonitor deviceStatus)
    {
      // Dispatcher.Invoke waits for the delegate to finish and rethrows its exceptions, so the
      // caller sees any failure. The lock keeps the UID check and the later Add together.
      Application.Current.Dispatcher.Invoke(() =>
      {
        lock (this.syncRoot)
        {
          if (this.nodeIDeviceNodeToExplorerNodeDictionary.ContainsKey(deviceStatus.UID) == false)
          {
            if (logger.IsTraceEnabled)
            {
              logger.Trace("Adding device node for {0}", deviceStatus.ToDisplayName());
            }

            var deviceNode = new DeviceNode(this.nodeContext, deviceStatus, this.ModeProvider, (IRegister)this.Register);

            // Without an Address, the category comes from the driver mapped to the device's
            // runtime type. Otherwise it comes from Address.DeviceCategory.
            if (deviceStatus.Address == null)
            {
              if (deviceStatus.Device == null)
              {
                throw new NotSupportedException("Device is not supported");
              }

              string deviceCategory = null;
              string adapterName = null;
              DriverAssociations.GetDriverDetails(deviceStatus.Device.GetType(), ref deviceCategory, ref adapterName);
              this.PresenceNodeOfType(DriverAssociations.GetPath(deviceCategory)).AddChild(deviceNode);
            }
            else
            {
              this.PresenceNodeOfType(DriverAssociations.GetPath(deviceStatus.Address.DeviceCategory)).AddChild(deviceNode);
            }
            // Recorded only after AddChild succeeds, so a device whose path lookup throws can be
            // tried again later.
            this.nodeIDeviceNodeToExplorerNodeDictionary.Add(deviceStatus.UID, deviceNode);
          }
        }
      });
    }

    private ExplorerBaseNode PresenceNodeOfType(string deviceCategory)
    {
      ExplorerBaseNode presenceNode = null;
      // A null or empty path places the node directly under this root.
      if (string.IsNullOrEmpty(deviceCategory))
      {
        return this;
      }

      // For example, "A.B" finds or creates a child whose Text is "A" (ignoring case), then finds
      // or creates "B" under it, and returns "B".
      string[] splitCategories = deviceCategory.Split('.');
      ExplorerBaseNode node = this;

      for (int index = 0; index < splitCategories.Length; index++)
      {
        string category = splitCategories[index];
        presenceNode = null;

        foreach (ExplorerBaseNode childNode in node.Children)
        {
          if (childNode.Text.Equals(category, StringComparison.OrdinalIgnoreCase))
          {
            presenceNode = childNode;
            break;
          }
        }

        if (presenceNode == null)
        {
          presenceNode = new DeviceConfigurationNode(category, this.nodeContext, this.ModeProvider, (IRegister)this.Register);
          node.AddChild(presenceNode);
        }

        node = presenceNode;
      }

      // For any non-empty path this is the node for the last segment. It is never null, because
      // each missing level is created.
      return presenceNode;
    }
  }
}
