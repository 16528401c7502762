/*
 * Represents one device entry in an explorer tree, taking its text, icon and description from a
 * status monitor and the device that monitor exposes. SetDevice moves the node's event
 * subscriptions from the old device to the new one. Device events, renames, driver setup and
 * simulation changes all end in RefreshNode, which re-subscribes to the device handle's name
 * changes, raises property notifications and re-sorts the node inside its category parent. When no
 * device exists yet, the default action takes the first driver for the address's category, shows a
 * parameter dialog and adds the resulting project content through the device service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows;
using Cognex.Designer.Devices;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Devices.Internal;
namespace DeviceExplorerNodes{
	/// <summary>
	/// Tree node for a single device address or device, with script support exposed through
	/// ScriptableObject.
	/// </summary>
	internal class DeviceNode:Cognex.Designer.IDE.Explorer.Nodes.ExplorerBaseNode,Cognex.Designer.Scripting.IDE.Explorer.Nodes.INodeWithScripts{
		/// <summary>
		/// The device status monitor shown by this node.
		/// </summary>
		private readonly Cognex.Designer.Devices.Internal.DeviceStatusMonitor monitor;
		
		/// <summary>
		/// Device associated with this node.
		/// </summary>
		private Cognex.Designer.Devices.IDevice device;
		
		/// <summary>
		/// Handle of the <see cref="device">device</see>.
		/// </summary>
		private Cognex.Designer.Core.Handle handle;
		
		/// <summary>
		/// Logger object.
		/// </summary>
		private static readonly NLog.Logger Logger;
		[MethodImpl(MethodImplOptions.NoInlining)][System.Runtime.CompilerServices.SpecialName]
		public Cognex.Designer.Devices.IDevice GetDevice(){
			return device;
		}

		/// <summary>
		/// Synchronized, so calls lock on this instance; returning early for the same instance
		/// keeps handlers from being attached twice, and the old device's Connected, Disconnected,
		/// UniqueIdentifierChanged and, for a GateDevice, SimulationDeviceChanged handlers are
		/// removed before the new ones are added; the handle subscription is not updated here,
		/// which is why UpdateDevice follows this with RefreshNode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)][System.Runtime.CompilerServices.SpecialName]
		public void SetDevice(Cognex.Designer.Devices.IDevice value){
			if(device==value)
			{
				return;
			}

			if(device!=null)
			{
				this.device.Connected-=new EventHandler(OnDeviceConnected);
				this.device.Disconnected-=new EventHandler(OnDeviceDisconnected);
				this.device.UniqueIdentifierChanged-=new EventHandler(OnUniqueIdentifierChanged);
				if(device is Cognex.Designer.Devices.Internal.GateDevice)
				{
					((Cognex.Designer.Devices.Internal.GateDevice)device).SimulationDeviceChanged-=new EventHandler(OnSimulationDeviceChanged);
				}
			}
			this.device=value;
			if(this.device!=null)
			{
				this.device.Connected+=new EventHandler(OnDeviceConnected);
				this.device.Disconnected+=new EventHandler(OnDeviceDisconnected);
				this.device.UniqueIdentifierChanged+=new EventHandler(OnUniqueIdentifierChanged);
				if(this.device is Cognex.Designer.Devices.Internal.GateDevice)
				{
					((Cognex.Designer.Devices.Internal.GateDevice)device).SimulationDeviceChanged+=new EventHandler(OnSimulationDeviceChanged);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)][System.Runtime.CompilerServices.SpecialName]
		public Cognex.Designer.Devices.Internal.GateDevice GetGateDevice(){
			return this.GetDevice()as Cognex.Designer.Devices.Internal.GateDevice;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DeviceNode(){
			// Runs once per type and creates the logger that GetText uses when neither a device
			// nor an address is available.
			Logger=Cognex.Designer.Core.SystemLog.GetLogger(StringTable.ResourceLocator.UHWZg2aRnG(934));
		}

		public override string Description{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{
				return this.GetDescriptionText();
			}
		}

		public override ImageSource Icon{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{
				return this.GetDeviceIcon();
			}
		}

		public override string Text{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{
				return this.GetText();
			}
		}

		public override bool ShowRename{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{
				return true;
			}
		}

		/// <summary>
		/// ShowRename is always true, so the rename command stays visible, but it is enabled only
		/// once the monitor has a device.
		/// </summary>
		public override bool CanRename{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{
				return this.monitor.Device!=null;
			}
		}

		/// <summary>
		/// Prefers the address UID over the device UID, and returns an empty string when the
		/// monitor is null or has neither.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)][System.Runtime.CompilerServices.SpecialName]
		public string GetDeviceUid(){
			if(this.monitor==null)
			{
				return String.Empty;
			}
			if(this.monitor.Address!=null)
			{
				return this.monitor.Address.UID;
			}
			if(this.monitor.Device!=null)
			{
				return ((Cognex.Designer.Devices.IDevice)this.monitor.Device).UID;
			}
			return String.Empty;
		}

		public Cognex.Designer.Scripting.Internal.IScriptableObject ScriptableObject{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{
				// Only devices derived from ScriptableDevice expose scripts; any other device or
				// no device gives null.
				if(this.GetDevice()is Cognex.Designer.Devices.ScriptableDevice)
				{
					return(Cognex.Designer.Devices.ScriptableDevice)this.GetDevice();
				}

				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ExecuteDefaultAction(){
			// If no device exists, CreateDevice may show the driver dialog and add one, so
			// monitor.Device is read again afterwards; when the dialog is cancelled or no driver
			// exists, no editor opens.
			if(this.monitor.Device==null)
			{
				this.CreateDevice();
			}
			if(this.monitor.Device!=null)
			{
				Cognex.Designer.IDE.Documents.DocumentManager.OpenEditor((Cognex.Designer.Core.IApplicationComponent)this.monitor.Device,"");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanHaveChildren(){
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanDelete(){
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnEndRename(){
			// Nodes without a device ignore the rename; an accepted name is applied through the
			// register, then the node refreshes so text and sort position follow.
			if(this.monitor.Device==null)
			{
				return;
			}
			if(this.IsRenameValid)
			{
				((Cognex.Designer.Core.Internal.IRegister)Cognex.Designer.Core.Internal.Host.Register).ChangeComponentName((Cognex.Designer.Core.IApplicationComponent)this.monitor.Device,base.RenameTempText);
				this.RefreshNode();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CreateDevice(){
			// Needs a non-null address; the first driver for its category is used, and when none
			// is registered nothing happens.
			string[]drivers=Cognex.Designer.Devices.DriverAssociations.GetDrivers(this.monitor.Address.DeviceCategory);
			if(drivers.Length>0)
			{
				this.SetDriver(drivers[0]);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDriver(string driver){
			this.ConfigureDriver(this.monitor.Address,driver);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveFromProject(){
			// Removes the device held in the field, not the monitor's device; the node refreshes
			// either way.
			if(this.device!=null)
			{
				Cognex.Designer.Devices.Internal.DeviceService.Instance.RemoveChild((Cognex.Designer.Core.IProjectComponent)this.device);
			}
			this.RefreshNode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowEditDialog(){
			// Only gate devices have a simulation device; the picker is limited to the device's
			// SimulationType, and the selection is stored only when ShowDialog returns true, so
			// closing or cancelling leaves it unchanged.
			if(this.GetGateDevice()==null)
			{
				return;
			}

			ComponentPicker.ComponentPickerWindow pickerWindow=new ComponentPicker.ComponentPickerWindow();
			pickerWindow.SetComponentType(((Cognex.Designer.Devices.IDevice)this.monitor.Device).SimulationType);
			pickerWindow.Owner=System.Windows.Application.Current.MainWindow;
			if(pickerWindow.ShowDialog()==true)
			{
				this.GetGateDevice().SimulationDevice=(string)pickerWindow.GetSelectedName();
				this.RefreshNode();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearSimulationDevice(){
			// Both the monitor's device and the gate view of this node's device must exist before
			// the simulation device name is reset.
			if(this.monitor.Device!=null&&this.GetGateDevice()!=null)
			{
				this.GetGateDevice().SimulationDevice="";
				this.RefreshNode();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int CompareTo(Cognex.Designer.IDE.Explorer.IBaseNode o){
			// Non-device nodes, and pairs where neither node has an address, fall back to the base
			// comparison; otherwise the address Order values are subtracted, a missing address
			// counting as 100, so an order of 3 against a missing address gives 3 - 100 = -97 and
			// this node sorts first.
			DeviceNode other=o as DeviceNode;
			if(other==null)
			{
				return base.CompareTo(o);
			}
			Cognex.Designer.Devices.DeviceAddress otherAddress=other.monitor.Address;
			Cognex.Designer.Devices.DeviceAddress address=this.monitor.Address;
			if(address==null&&otherAddress==null)
			{
				return base.CompareTo(o);
			}
			int order=address!=null?address.Order:100;
			int otherOrder=otherAddress!=null?otherAddress.Order:100;
			return order-otherOrder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool GetIsRenameValid(){
			// Empty text is rejected; text equal to the current text ignoring case is accepted, so
			// case-only changes pass; with no device any text is accepted; otherwise the object
			// register decides for the device's handle.
			if(String.IsNullOrEmpty(base.RenameTempText))
			{
				return false;
			}
			if(base.RenameTempText.Equals(this.Text,StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			Cognex.Designer.Core.IApplicationComponent component=this.GetDevice();
			if(component==null)
			{
				return true;
			}
			return Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.IsRenameValid(component.Handle,base.RenameTempText);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetText(){
			// While renaming, only the short name is returned so the edit box holds the bare name;
			// a gate device with a virtual device gets a suffix formatted from the virtual
			// device's short name; without a device the address DisplayName is used, and as a last
			// resort a debug message is logged and the monitor's ToString is shown.
			if(this.monitor.Device!=null&&((Cognex.Designer.Core.IApplicationComponent)this.device).Handle!=null)
			{
				if(this.IsRenaming)
				{
					return((Cognex.Designer.Core.IApplicationComponent)this.monitor.Device).Handle.ShortName;
				}
				Cognex.Designer.Devices.Internal.GateDevice gateDevice=this.GetGateDevice();
				if(gateDevice!=null&&gateDevice.VirtualDevice!=null)
				{
					return((Cognex.Designer.Core.ObjectModel.ApplicationComponent)gateDevice).Handle.ShortName+String.Format(StringTable.ResourceLocator.UHWZg2aRnG(338),((Cognex.Designer.Core.IApplicationComponent)gateDevice.VirtualDevice).Handle.ShortName);
				}
				return((Cognex.Designer.Core.IApplicationComponent)this.monitor.Device).Handle.ShortName;
			}
			if(this.monitor.Address!=null)
			{
				return this.monitor.Address.DisplayName;
			}
			Logger.Debug(StringTable.ResourceLocator.UHWZg2aRnG(356));
			return this.monitor.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetDescriptionText(){
			// Builds a name line and a type line, then one line per public property of primitive
			// or string type carrying SavedAttribute (inherited attributes included), sorted by
			// name; indexers and the property whose name matches the key used for ContentPath in
			// ConfigureDriver are skipped, null values are replaced by a resource text, and Trim
			// drops the final newline.
			string description="";
			System.Linq.IOrderedEnumerable<PropertyInfo>orderedPropertyInfos;
			if(this.device==null||((Cognex.Designer.Core.IApplicationComponent)this.device).Handle==null)
			{
				return description.Trim();
			}
			orderedPropertyInfos=from n in this.GetDevice().GetType().GetProperties()where(n.PropertyType.IsPrimitive||n.PropertyType==typeof(String))&&n.GetCustomAttributes(typeof(Cognex.Designer.Core.SavedAttribute),true).Any()select n into p orderby p.Name select p;
			description+=StringTable.ResourceLocator.UHWZg2aRnG(530)+((Cognex.Designer.Core.IApplicationComponent)this.GetDevice()).Handle.ShortName+Environment.NewLine;
			description+=StringTable.ResourceLocator.UHWZg2aRnG(546)+this.GetDevice().GetType().Name+Environment.NewLine;
			foreach(PropertyInfo propertyInfo in orderedPropertyInfos)
			{
				if(propertyInfo.GetIndexParameters().Length!=0)
				{
					continue;
				}
				if(propertyInfo.Name.Equals(StringTable.ResourceLocator.UHWZg2aRnG(188),StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				description+=propertyInfo.Name+StringTable.ResourceLocator.UHWZg2aRnG(562);
				var propertyValue=propertyInfo.GetValue(this.device,null);
				description+=(propertyValue==null?StringTable.ResourceLocator.UHWZg2aRnG(570):propertyValue.ToString())+Environment.NewLine;
			}
			return description.Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual ImageSource GetDeviceIcon(){
			if(this.monitor.Device==null)
			{
				if(this.monitor.Address==null)
				{
					return null;
				}
				return(ImageSource)Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(StringTable.ResourceLocator.UHWZg2aRnG(582),StringTable.ResourceLocator.UHWZg2aRnG(640),22);
			}
			Cognex.Designer.Devices.Internal.GateDevice gateDevice=this.monitor.Device as Cognex.Designer.Devices.Internal.GateDevice;
			if(gateDevice!=null&&gateDevice.SimulationEnabled)
			{
				return(ImageSource)Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(StringTable.ResourceLocator.UHWZg2aRnG(698),StringTable.ResourceLocator.UHWZg2aRnG(640),24);
			}
			if(((Cognex.Designer.Devices.IDevice)this.monitor.Device).IsConnected)
			{
				return(ImageSource)Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(StringTable.ResourceLocator.UHWZg2aRnG(756),StringTable.ResourceLocator.UHWZg2aRnG(640),24);
			}
			return(ImageSource)Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(StringTable.ResourceLocator.UHWZg2aRnG(814),StringTable.ResourceLocator.UHWZg2aRnG(640),24);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDeviceToProject(Cognex.Designer.Core.ProjectContent pc){
			Cognex.Designer.Core.IProjectComponent component=(Cognex.Designer.Core.IProjectComponent)Cognex.Designer.Core.Project.ProjectContentFactories.CreateInstance(pc);
			Cognex.Designer.Devices.Internal.DeviceService.Instance.AddChild(component);
			Cognex.Designer.Devices.DeviceConnectionState deviceConnectionState=Cognex.Designer.Devices.Internal.DeviceService.Instance.Connections.GetDeviceConnectionState(((Cognex.Designer.Devices.IDevice)component).UID);
			if(deviceConnectionState==null||deviceConnectionState.IsConnected)
			{
				return;
			}
			if(deviceConnectionState.ConnectionException!=null)
			{
				throw deviceConnectionState.ConnectionException;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ConfigureDriver(Cognex.Designer.Devices.DeviceAddress address,string driver){
			// The dialog is modal, owned by and centred on the main window; any result other than
			// true aborts.
			Cognex.Designer.IDE.Controls.Internal.ParameterConfigurationDialog dialog=CreateParameterDialog(address,driver);
			dialog.Owner=System.Windows.Application.Current.MainWindow;
			dialog.WindowStartupLocation=WindowStartupLocation.CenterOwner;
			if(dialog.ShowDialog()!=true)
			{
				return;
			}
			try
			{
				// The dialog values supply the content path under one key and the whole content,
				// and the type id comes from the driver type for this category; only
				// ArgumentException is caught and shown as an error message box, other exceptions,
				// including those rethrown by AddDeviceToProject, reach the caller.
				Cognex.Designer.Core.ProjectContent content=new Cognex.Designer.Core.ProjectContent();
				content.ContentPath=Convert.ToString(((Dictionary<string,object>)dialog.Values)[StringTable.ResourceLocator.UHWZg2aRnG(188)]);
				content.ContentTypeId=Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeToName(Cognex.Designer.Devices.DriverAssociations.GetDriverType(address.DeviceCategory,driver));
				content.Content=dialog.Values;
				AddDeviceToProject(content);
				this.RefreshNode();
			}
			catch(ArgumentException exception)
			{
				MessageBox.Show(exception.Message,StringTable.ResourceLocator.UHWZg2aRnG(200),MessageBoxButton.OK,MessageBoxImage.Hand);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Cognex.Designer.IDE.Controls.Internal.ParameterConfigurationDialog CreateParameterDialog(Cognex.Designer.Devices.DeviceAddress address,string type){
			// Fetches the required parameters and their links for the category and driver, then
			// changes the returned Parameter objects before handing them to the dialog: parameters
			// with one editor name get fixed editor options, and any parameter whose Id appears in
			// the address's ExtendedParameters gets that value as its default, so the dialog opens
			// prefilled from the address.
			Cognex.Designer.Core.Parameter[]parameters=(Cognex.Designer.Core.Parameter[])Cognex.Designer.Devices.DriverAssociations.GetRequiredParameters(address.DeviceCategory,type);
			Cognex.Designer.Core.Internal.ParameterLink[]parameterLinks=(Cognex.Designer.Core.Internal.ParameterLink[])Cognex.Designer.Devices.DriverAssociations.GetParametersLinks(address.DeviceCategory,type);
			foreach(Cognex.Designer.Core.Parameter parameter in parameters)
			{
				if(parameter.EditorName!=null&&parameter.EditorName.Equals(StringTable.ResourceLocator.UHWZg2aRnG(214),StringComparison.OrdinalIgnoreCase))
				{
					parameter.EditorOptions=new object[]{StringTable.ResourceLocator.UHWZg2aRnG(226)};
				}
				if(((Dictionary<string,object>)address.ExtendedParameters).ContainsKey(parameter.Id))
				{
					parameter.DefaultValue=((Dictionary<string,object>)address.ExtendedParameters)[parameter.Id];
				}
			}
			var dialog=new ParameterConfigurationDialog();
			dialog.SetParameters(parameters,parameterLinks);
			return dialog;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnMonitorDeviceChanged(object sender,EventArgs e){
			// While the monitor still has an address or a device the node just rebinds; once both
			// are gone the node removes itself and then asks the enclosing explorer node to drop
			// its entry.
			if(this.monitor.Address!=null||this.monitor.Device!=null)
			{
				this.UpdateDevice();
				return;
			}
			this.Remove();
			FindDeviceExplorerNode(this).RemoveDeviceEntry(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DeviceExplorer.DeviceExplorerNode FindDeviceExplorerNode(Cognex.Designer.IDE.Explorer.IBaseNode n){
			// Walks the Parent chain recursively until it reaches a DeviceExplorerNode.
			if(n is DeviceExplorer.DeviceExplorerNode)
			{
				
				return(DeviceExplorer.DeviceExplorerNode)n;
			}

			return FindDeviceExplorerNode((Cognex.Designer.IDE.Explorer.IBaseNode)n.Parent);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnHandleNameChanged(object sender,Cognex.Designer.Core.NameChangedEventArgs args){
			OnPropertyChanged(StringTable.ResourceLocator.UHWZg2aRnG(244));
			ReorderInParent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnDeviceConnected(object sender,EventArgs e){
			this.RefreshNode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateDevice(){
			// SetDevice changes only device events; RefreshNode then moves the handle subscription
			// to the new device's handle.
			this.SetDevice(this.monitor.Device);
			this.RefreshNode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnDeviceDisconnected(object sender,EventArgs e){
			this.RefreshNode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnSimulationDeviceChanged(object sender,EventArgs e){
			this.RefreshNode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnUniqueIdentifierChanged(object sender,EventArgs e){
			this.RefreshNode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ReorderInParent(){
			// Reordering happens only when the parent is a CategoryNode; under any other parent
			// the node keeps its position.
			Ce3GjfT24QK3bafRI0.CategoryNode categoryNode=this.Parent as Ce3GjfT24QK3bafRI0.CategoryNode;
			if(categoryNode!=null)
			{
				categoryNode.ReOrderChild(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateHandleSubscription(){
			// Detaches from the stored handle first so that at most one NameChanged handler is
			// attached; when there is no device, the field keeps its previous handle and the
			// handler is attached to it again.
			if(this.handle!=null)
			{
				this.handle.NameChanged-=new EventHandler<Cognex.Designer.Core.NameChangedEventArgs>(OnHandleNameChanged);
			}
			if(this.GetDevice()!=null)
			{
				this.handle=((Cognex.Designer.Core.IApplicationComponent)this.GetDevice()).Handle;
			}
			if(this.handle!=null)
			{
				this.handle.NameChanged+=new EventHandler<Cognex.Designer.Core.NameChangedEventArgs>(OnHandleNameChanged);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void RefreshNode(){
			UpdateHandleSubscription();
			this.OnPropertyChanged(StringTable.ResourceLocator.UHWZg2aRnG(244));
			ReorderInParent();
			OnPropertyChanged(StringTable.ResourceLocator.UHWZg2aRnG(878));
			this.OnPropertyChanged(StringTable.ResourceLocator.UHWZg2aRnG(890));
			OnPropertyChanged(StringTable.ResourceLocator.UHWZg2aRnG(916));
		}
	}
}
