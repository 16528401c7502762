/*
 * Builds and keeps the device section of an explorer tree. Start subscribes to device registration
 * and then loads the known categories and the devices already available. Each device becomes a
 * DeviceNode placed under group nodes found or created from a dot-separated path. devicesById,
 * keyed by device UID, stops the same device from being added twice. Additions run on the UI
 * dispatcher under syncRoot, and devices registered later arrive through a background task.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Themes;
using Cognex.ServiceLocator;
using Cognex.Diagnostics;
using System.Composition;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Editor.Modes;
using DeviceExplorer;
namespace DeviceExplorer2
{
    [Shared]
    [Export(typeof(IDevService))]
	internal partial class DeviceExplorerNode : ExplorerBaseNode, IDevService
	{
		/// <summary>
		/// Creates the logger once for the type, so every instance shares it.
		/// </summary>
		static DeviceExplorerNode( )
		{
            Logger = LogManager.GetLogger(typeof(DeviceExplorerNode));
		}

		public bool GetIsEnabled( )
		{
return isEnabled;
}

		public void SetIsEnabled( bool   d )
		{
isEnabled = d;
}

	    public int Index => 7;
	    
	    /// <summary>
	    /// Reports the same fixed value as Index.
	    /// </summary>
	    public override double CustomIndex => Index;

        public override string HelpTopic => ResourceTable.ResourceLookup.G1neZuMgDi(282);

        public override string Text => global::Cognex.Designer.Devices.IDE.Properties.Resources.Devices;

        public override string Description => global::Cognex.Designer.Devices.IDE.Properties.Resources.ConnectAddExternalDevices;

        public override ImageSource      Icon => AssemblyResourceLoader.GetImage(new Uri(Images.DeviceNode));
        
        public void Start( )
        {
            // Subscribing before the initial load means a device that registers during LoadDevices
            // is still seen. If it is also returned by GetAvailableDevices, the UID check in
            // AddDevice drops the second copy.
            deviceTable.DeviceRegistered += OnDeviceRegistered;

            LoadDevices();
        }

        public void Stop( )
        {
            deviceTable.DeviceRegistered -= OnDeviceRegistered;
        }

        public override bool CanHaveChildren( )
        {
            return true;
        }

        public void RemoveDeviceNode( DeviceNode d )
        {
            // Does a linear search of the values and takes the first key whose node equals d. A
            // null or empty key means no match, so the method does nothing.
            string key = devicesById.Where(kvp => kvp.Value.Equals(d)).Select(kvp => kvp.Key).FirstOrDefault();
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            // Only the lookup entry is removed here; the node's place in the tree is not changed
            // by this method. AddDevice can then add the same UID again.
            devicesById.Remove( key );
	    }
	    
        void OnDeviceRegistered( object sender, DeviceStatusEventArgs e )
        {
            // Hands the work to a background task, and AddDevice then goes back to the UI thread
            // through the dispatcher.
            TaskManager.StartNew( () => AddDevice( (DeviceStatusMonitor)e.DeviceStatus ), ResourceTable.ResourceLookup.G1neZuMgDi( 1002 ) );
        }
        
        void LoadDevices()
        {
            string[] categories = DriverAssociations.GetDeviceCategories();
            for (int localLoop = 0;localLoop < categories.Length;localLoop++)
            {
                string category = categories[localLoop];
                try
                {
                    string path = DriverAssociations.GetPath( category );
                    // The category is only added when the node found for its path is a
                    // DeviceConnectionSink; otherwise it is skipped.
                    DeviceConnectionSink sink = FindOrCreateNode(path) as DeviceConnectionSink;
                    if (sink != null)
                        sink.bhqpXHd74().Add(category);
                }
                catch (KeyNotFoundException ex)
                {
                    // A category with no path mapping is traced and skipped, so the other
                    // categories still load.
                    Logger.TraceException( ResourceTable.ResourceLookup.G1neZuMgDi(1038), ex );
                }
            }
            foreach (DeviceStatusMonitor key in deviceTable.GetAvailableDevices( ))
            {
                try
                {
                    AddDevice(key);
                }
                catch (System.Exception exc)
                {
                    // A device that fails to add is logged and the loop moves on to the next one.
                    Logger.InfoException(ResourceTable.ResourceLookup.G1neZuMgDi(1170), exc);
                }
            }
        }

        ExplorerBaseNode FindOrCreateNode( string   d )
        {
            // An empty or null path places items directly under this root node.
            if (string.IsNullOrEmpty(d))
            {
                return this;
            }
            ExplorerBaseNode network = null;
            string[] drivers = d.Split('.');
            ExplorerBaseNode volume = this;
            for (int dLoop = 0; dLoop < drivers.Length; dLoop++ )
            {
                string docomo = drivers[dLoop];
                // Reset for each segment, so a null value means no child matched. For example,
                // "A.B" matches or creates "A" under the root, then "B" under "A", and returns
                // "B".
                network = null;
                foreach( ExplorerBaseNode child in volume.Children )
                {
                    // Names are compared ordinally and ignoring case, so "Cams" reuses an existing
                    // "cams" node.
                    if ( !child.Text.Equals(docomo, System.StringComparison.OrdinalIgnoreCase) )
                    continue;
                    network = child;
                    break;
                }
                if (network == null)
                {
                    network = new DeviceConnectionSink(docomo, explorerContext, ModeProvider, Register);
                    volume.AddChild(network);
                }
                volume = network;
            }
            return network;
        }        

        void AddDevice( DeviceStatusMonitor   deviceStatus )
        {
            // Invoke is synchronous, so the calling thread waits until the UI thread has built and
            // placed the node. Exceptions thrown inside come back to the caller.
            Application.Current.Dispatcher.Invoke(() =>
            {
                DeviceNode d;
                string category = null, driverName = null;
                lock (syncRoot)
                {
                    if (devicesById.ContainsKey(deviceStatus.UID))
                    {
                        // This return only leaves the lambda; an already known UID is silently
                        // ignored.
                        return;
                    }
                    if (Logger.IsTraceEnabled)
                    {
                        Logger.Trace(ResourceTable.ResourceLookup.G1neZuMgDi(1560), new object[] { deviceStatus.ToDisplayName() });
                    }
                    d = new DeviceNode(explorerContext, deviceStatus, ModeProvider, Register, isEditable);
                    // The address category is tried first. Without an address, the category comes
                    // from the driver details of the device's runtime type, and with neither the
                    // device cannot be placed.
                    if (deviceStatus.Address != null)
                    {
                        FindOrCreateNode(DriverAssociations.GetPath(deviceStatus.Address.DeviceCategory)).AddChild(d);
                    }
                    else if (deviceStatus.Device != null)
                    {
                        DriverAssociations.GetDriverDetails(deviceStatus.Device.GetType(), ref category, ref driverName);
                        FindOrCreateNode(DriverAssociations.GetPath(category)).AddChild(d);
                    }
                    else
                    {
                        throw new NotSupportedException(ResourceTable.ResourceLookup.G1neZuMgDi(1614));
                    }
                    // The node is recorded only after it has been placed, so a device whose path
                    // lookup throws is not recorded and can be tried again.
                    devicesById.Add(deviceStatus.UID, d);
                }
            });
        }
    }
}
