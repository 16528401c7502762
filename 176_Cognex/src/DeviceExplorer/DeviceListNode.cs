/*
 * Builds and maintains the device explorer tree: category nodes created from dotted paths, with
 * device nodes placed under them. Device nodes are tracked in m_nodes by device UID, and
 * m_nodesLock guards that dictionary. Start subscribes to the device table's registration event,
 * then loads the known categories and the devices already available. Stop only unsubscribes.
 * Devices registered later are handled on a background task, which marshals node creation onto the
 * WPF dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Diagnostics.Logging;

namespace DeviceExplorer
{
	[Export(typeof(IDevService))]
	[Shared]
	internal partial class DeviceListNode : ExplorerBaseNode, IDevService
	{
		private static ILogger Log = LogManager.GetLogger(typeof(DeviceListNode));

		public bool IsActive { get; set; }

		public override double CustomIndex
		{
			get
			{
				return this.Index;
			}
		}

		public override string HelpTopic
		{
			get
			{
				return "xe.kgp.deviceConnection.overview";
			}
		}

		public override string Text
		{
			get
			{
				return Resources.Devices;
			}
		}

		public override string Description
		{
			get
			{
				return Resources.ConnectAddExternalDevices;
			}
		}

		public override ImageSource Icon
		{
			get
			{
				return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Devices.IDE;component/resources/devices16.png", UriKind.Relative));
			}
		}

		public int Index
		{
			get
			{
				return 7;
			}
		}

		public void Start()
		{
			// Subscribing before loading means a device could arrive both by event and by the
			// initial scan, but CreateDeviceNode skips any UID it already holds.
			this.DevTable.DeviceRegistered += new EventHandler<DeviceStatusEventArgs>(this.DeviceRegistered);
			this.LoadDevices();
		}

		public void Stop()
		{
			this.DevTable.DeviceRegistered -= new EventHandler<DeviceStatusEventArgs>(this.DeviceRegistered);
		}

		public override bool CanHaveChildren()
		{
			return true;
		}

		public void RemoveDevice(DeviceNode device)
		{
			// Finds the first key whose node equals the given device; if none matches,
			// FirstOrDefault yields null and the method returns. Only the dictionary entry is
			// removed, while the node stays in the tree.
			string key = Enumerable.FirstOrDefault<string>(Enumerable.Select<KeyValuePair<string, DeviceNode>, string>(Enumerable.Where<KeyValuePair<string, DeviceNode>>((IEnumerable<KeyValuePair<string, DeviceNode>>)this.m_nodes, (Func<KeyValuePair<string, DeviceNode>, bool>)(kvp => kvp.Value.Equals(device))), (Func<KeyValuePair<string, DeviceNode>, string>)(kvp => kvp.Key)));
			if (string.IsNullOrEmpty(key))
				return;
			this.m_nodes.Remove(key);
		}

		private void DeviceRegistered(object sender, DeviceStatusEventArgs e)
		{
			// Node creation runs on a task so the event raiser does not wait for the dispatcher.
			TaskManager.StartNew((Action)(() => this.CreateDeviceNode(e.DeviceStatus)), "Create a device node for a new device.");
		}

		private void LoadDevices()
		{
			// Each category is registered on the CategoryNode found at its path. If the path is
			// empty, this list node comes back instead, the cast gives null, and the category is
			// not recorded.
			string[] deviceCategories = DriverAssociations.GetDeviceCategories();
			for (int i = 0; i < deviceCategories.Length; i++)
			{
				string category = deviceCategories[i];
				try
				{
					string path = DriverAssociations.GetPath(category);
					CategoryNode categoryNode = this.GetOrCreateChildNodeByPath(path) as CategoryNode;
					if (categoryNode != null)
						categoryNode.Categories.Add(category);
				}
				catch (KeyNotFoundException ex)
				{
					// A category with no path is logged at trace level and the loop moves on to
					// the next category.
					DeviceListNode.Log.TraceException("No associated driver found.", ex);
				}
			}
			foreach (DeviceStatusMonitor availableDevice in this.DevTable.GetAvailableDevices())
			{
				try
				{
					// Each device is attempted separately, so one failure is logged and does not
					// stop the rest.
					this.CreateDeviceNode(availableDevice);
				}
				catch (Exception ex)
				{
					DeviceListNode.Log.InfoException("Can not register device.", ex);
				}
			}
		}

		private void CreateDeviceNode(DeviceStatusMonitor dev)
		{
			// Invoke blocks until the UI thread has run the delegate, and exceptions thrown inside
			// it surface to the caller.
			Application.Current.Dispatcher.Invoke((Action)(() =>
			{
				lock (this.m_nodesLock)
				{
					if (this.m_nodes.ContainsKey(dev.UID))
						return;
					if (DeviceListNode.Log.IsTraceEnabled)
						DeviceListNode.Log.Trace("{0}", new object[] { dev.ToDisplayName() });
					DeviceNode deviceNode = new DeviceNode(this.m_context, dev, (IDevEnvModeProvider)this.ModeProvider, (IRegister)this.Register, this.m_protocols, this.m_editor);
					// The category comes from the device address when it has one; otherwise it is
					// looked up from the driver details of the device's runtime type.
					if (dev.Address != null)
					{
						((BaseNode)this.GetOrCreateChildNodeByPath(DriverAssociations.GetPath(dev.Address.DeviceCategory))).AddChild((IBaseNode)deviceNode);
					}
					else if (dev.Device != null)
					{
						string category = (string)null;
						string driverName = (string)null;
						DriverAssociations.GetDriverDetails(dev.Device.GetType(), out category, out driverName);
						((BaseNode)this.GetOrCreateChildNodeByPath(DriverAssociations.GetPath(category))).AddChild((IBaseNode)deviceNode);
					}
					else
						throw new NotSupportedException("The device is not supported.");
					// The UID is recorded only after the node is attached, so a thrown
					// NotSupportedException leaves nothing stored.
					this.m_nodes.Add(dev.UID, deviceNode);
				}
			}));
		}

		/// <summary>
		/// For "A.B", the method looks for a child whose text is "A" (ignoring case) and creates a
		/// CategoryNode if none exists. It then does the same for "B" under that node and returns
		/// the "B" node.
		/// </summary>
		private ExplorerBaseNode GetOrCreateChildNodeByPath(string path)
		{
			if (string.IsNullOrEmpty(path))
				return this;
			ExplorerBaseNode node = null;
			string[] names = path.Split(new char[] { '.' });
			ExplorerBaseNode parent = this;
			for (int i = 0; i < names.Length; i++)
			{
				string name = names[i];
				node = null;
				foreach (ExplorerBaseNode child in ((BaseNode)parent).Children)
				{
					if (((BaseNode)child).Text.Equals(name, StringComparison.OrdinalIgnoreCase))
					{
						node = child;
						break;
					}
				}
				if (node == null)
				{
					node = new CategoryNode(name, this.m_context, this.ModeProvider, this.Register);
					((BaseNode)parent).AddChild((IBaseNode)node);
				}
				parent = node;
			}
			return node;
		}
	}
}
