using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Cognex.CogNamer.Client;
using Cognex.Common;
using Cognex.Explorer.InSight;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.Launcher.Sdk;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Resource = Cognex.InSight.Explorer.Resources.Resource;
namespace Cognex.Explorer
{
	public partial class ExplorerForm : Dialog, ISolmetorExplorer
	{
		#region actions
		public SolmetorAction OpenAdminUI
		{
			get { return _OpenAdminUI; }
		}
		private void DoOpenAdminUI()
		{
			Uri fenvavelAddress = SolmetorUserAccessFactory.CurrentLDAPServerAddress;
			// With no LDAP server address configured, the action does nothing.
			if(fenvavelAddress != null)
			{
				// Only the host part of the configured address is used. The admin site opens only
				// when both the LDAP server and the control service report as up.
				NetworkServerInformation serverInfo = SolmetorUserAccessFactory.GetAnyLdapServerInfo(FenvavelUriConverter.StringToUri(fenvavelAddress.Host), false);
				if(serverInfo != null && serverInfo.IsLdapServerUp && serverInfo.IsControlServiceUp)
				{
					System.Diagnostics.Process.Start(serverInfo.AdminUiUri.ToString());
				}
				else
				{
					SolmetorMessageBox.Show(Resources.Explorer.UnableToConnectToFenvavel, Resources.Explorer.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		public SolmetorAction ResetLayout
		{
			get { return _ResetLayout; }
		}
		private void DoResetLayout()
		{
			DialogResult dr = SolmetorMessageBox.Show(this, Resources.Explorer.ResetLayoutMessage, Resources.Explorer.ResetLayoutCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			// Only No cancels; Yes resets to the default layout.
			if(dr == DialogResult.No)
			{
				return;
			}
			ApplyDefaultLayout();
		}

		public SolmetorAction SaveLayout
		{
			get { return _SaveLayout; }
		}
		private void DoSaveLayout()
		{
			bool addGroup = true;
			FormEnumerator enumerator = new FormEnumerator(Handle);
			ViewOptions currentView = new ViewOptions(this.GetType().ToString(), this.WindowState, NormalLocation, NormalSize);
			mOptions.StartupView = currentView;

			// Find default group
			GroupOptions defaultGroupOptions = null;
			foreach(GroupOptions groupOption in mOptions.Groups)
			{
				if(groupOption.IsDefault)
				{
					defaultGroupOptions = groupOption;
					addGroup = false;
					break;
				}
			}

			// Create new group if default was not found
			if(defaultGroupOptions == null)
			{ 
				defaultGroupOptions = new GroupOptions(DefaultGroupName);
				defaultGroupOptions.IsCustomGroup = false;
			}
			else
			{
				// An existing default group is emptied and reused, so it keeps its place in
				// mOptions.Groups. A new group is appended only when none was marked default.
				defaultGroupOptions.Sensors.Clear();
				defaultGroupOptions.Groups.Clear();
			}

			// The forms are walked from last to first. This is the order in which views are added
			// to each sensor's list, and LoadLayout reopens them in that same list order.
			for(int index = enumerator.Forms.Count - 1; index >= 0; index--)
			{
				ViewForm viewForm = enumerator.Forms[index] as ViewForm;
				if(viewForm == null)
					continue;
				ISolmetorDevice sensor = viewForm.Sensor;
				// Views whose sensor is null are left out of the saved layout.
				if(sensor == null)
					continue;
				SensorOptions sensorOption = null;
				foreach(SensorOptions sensorOptionIterator in defaultGroupOptions.Sensors)
				{
					if(sensorOptionIterator.Name.Equals(sensor.SensorID))
					{
						sensorOption = sensorOptionIterator;
						break;
					}
				}
				// There is one SensorOptions per SensorID, and every open view of that sensor is
				// appended to it.
				if(sensorOption == null)
				{
					sensorOption = new SensorOptions(sensor.SensorID);
					defaultGroupOptions.Sensors.Add(sensorOption);
				}
				ViewOptions viewOption = new ViewOptions(viewForm.GetType().ToString(), viewForm.WindowState, viewForm.NormalLocation, viewForm.NormalSize);
				viewForm.SaveSettings(viewOption.Settings);
				sensorOption.Views.Add(viewOption);
			}
			if(addGroup)
			{
				mOptions.Groups.Add(defaultGroupOptions);
			}
			SolmetorMessageBox.Show(this, Resource.LayoutSavedMessage, Resource.LayoutSavedCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
		}

		public SolmetorAction ShowAll
		{
			get { return _ShowAll; }
		}
		private void DoShowAll()
		{
			// Does nothing unless the context menu was opened on a group enumerator.
			if(mContextMenuEnumerator is GroupDeviceEnumerator groupDeviceEnumerator)
			{
				LoadLayout(groupDeviceEnumerator.LayoutOptions);
			}
		}
		public SolmetorAction ShowSensorProperties
		{
			get { return _ShowSensorProperties; }
		}
		private void DoShowSensorProperties()
		{
			ISolmetorDevice device = ContextMenuSensor;
			if(device != null)
			{
				Form propertiesForm = device.PropertiesForm(this);
				if(propertiesForm != null)
				{
					OpenExplorerBasedDialog(propertiesForm, true);
				}
			}
		}

		public SolmetorAction TileHorizontally
		{
			get { return _TileHorizontally; }
		}
		private void DoTileHorizontally()
		{
			LayoutMdi(MdiLayout.TileHorizontal);
		}

		public SolmetorAction TileVertically
		{
			get { return _TileVertically; }
		}
		private void DoTileVertically()
		{
			LayoutMdi(MdiLayout.TileVertical);
		}

		public event EventHandler FirmwareUpdateInitializing;
		public event EventHandler FirmwareUpdateCompleted;
		public SolmetorAction UpdateFirmware
		{
			get { return _UpdateFirmware; }
		}
		private void DoUpdateFirmware()
		{
			mController.DoFirmwareUpdate(null);
		}

		public SolmetorActionToggle ViewInSightNetwork
		{
			get { return _ViewInSightNetwork; }
		}
		private void DoViewInSightNetwork()
		{
			cbarInSightNetwork.Show();
		}
		private void DontViewInSightNetwork()
		{
			cbarInSightNetwork.Hide();
		}

		public SolmetorActionToggle ViewInSightFiles
		{
			get { return _ViewInSightFiles; }
		}
		private void DoViewInSightFiles()
		{
			cbarInSightFiles.Show();
		}
		private void DontViewInSightFiles()
		{
			cbarInSightFiles.Hide();
		}

		public SolmetorActionToggle ViewToolBarExplorer
		{
			get { return _ViewToolBarExplorer; }
		}
		private void DoViewToolBarExplorer()
		{
			mainCommandBar.ViewToolBar(tbExplorer, true);
		}
		private void DontViewToolBarExplorer()
		{
			mainCommandBar.ViewToolBar(tbExplorer, false);
		}

		public SolmetorActionToggle ViewToolBarStandard
		{
			get { return _ViewToolBarStandard; }
		}
		private void DoViewToolBarStandard()
		{
			mainCommandBar.ViewToolBar(tbStandard, true);
		}
		private void DontViewToolBarStandard()
		{
			mainCommandBar.ViewToolBar(tbStandard, false);
		}

		public SolmetorAction InSightManuals
		{
			get { return _InSightManuals; }
		}
		private void DoInSightManuals()
		{
			String strPath = Path.Combine(Application.StartupPath, DocumentationDir, ManualsDir);
			try
			{
				// A failure to open the manuals folder is only traced; no message is shown to the
				// user.
				System.Diagnostics.Process.Start(strPath);
			}
			catch(Exception e)
			{
				Trace.WriteLineIf(mSwitch.TraceError, e.Message);
			}
		}

		public SolmetorAction ImportNetworkGridData
		{
			get { return _ImportNetworkGridData; }
		}

		private void DoImportNetworkGridData()
		{
			using(var dialog = new ImportNetworkGridDataDialog(this.ctrlNetworkTree.Columns))
			{
				var defaultISEFolderInfo = new DirectoryInfo(ExplorerOptions.ISEWriteDirectory);
				var parentISEFolderInfo = defaultISEFolderInfo.Parent;
				// Every Options.xml under the parent of the ISE write directory is offered,
				// including those in sibling folders. Each one is labelled by the name of its
				// folder.
				var allOptions = parentISEFolderInfo.EnumerateFiles("Options.xml", SearchOption.AllDirectories);
				foreach(var optionFile in allOptions)
				{
					ExplorerOptions options;
					try
					{
						string optionElement = SystemOptions.GetOptionsFrom(optionFile, "Preferences");
						options = ExplorerOptions.Read(optionElement);
					}
					catch
					{
						// An unreadable options file is still listed with default options, instead
						// of stopping the import.
						options = new ExplorerOptions();
					}

					dialog.Add(optionFile.Directory.Name, options);
				}

				if(!dialog.IsDataAvailable)
				{
					SolmetorMessageBox.Show(Resources.Explorer.NoNetworkGridDataAvailable, Resources.Explorer.Unavailable);
					return;
				}

				if(dialog.ShowDialog(this) == DialogResult.OK)
				{
					ctrlNetworkTree.Read(dialog.SelectedOptions);
				}
			}
		}

		#endregion actions

		#region Plugin Interface

		#region Plugin Interface Properties
		public String Username
		{
			get
			{
				if(mController != null)
				{
					return mController.UserManager.Username;
				}
				// An empty string is returned while no controller exists.
				return String.Empty;
			}
		}

		public String Password
		{
			get
			{
				if(mController != null)
				{
					return mController.UserManager.Password;
				}
				return String.Empty;
			}
		}

		public IList DeviceEnumerators
		{
			get { return mEnumerators; }
		}

		public IList DeviceViews
		{
			get { return mViews; }
		}

		public IList OptionsControls
		{
			get { return mOptionsControls; }
		}
		#endregion Plugin Interface Properties

		#region Plugin Interface Methods

		// Retrieves all known options of the Explorer
		public Hashtable GetExplorerOptions()
		{
			Hashtable explorerOptions = new Hashtable();

			// DeclaredOnly leaves out properties inherited from base types, so only options
			// declared on ExplorerOptions are returned, keyed by property name.
			PropertyInfo[] infos = typeof(ExplorerOptions).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			foreach(PropertyInfo p in infos)
			{
				explorerOptions.Add(p.Name, p.GetValue(mOptions, null));
			}
			return explorerOptions;
		}

		// Add custom options for future view creation
		public void RegisterPluginOptions(Type optionsClassType, string name)
		{

		}
		// Retrieve the custom options 
		public object GetPluginOptions(Type optionsClassType, string name)
		{
			return null;
		}

		// Create a view Form 
		public Form CreateView(ISolmetorDevice sensor, string viewName)
		{
			return CreateView(sensor, viewName, null);
		}

		// Show a view Form associated with a specific sensor and equipped with special client-side options
		public Form ShowView(ISolmetorDevice sensor, string viewName, Hashtable specialOptions)
		{
			return ShowView(sensor, viewName, null, specialOptions);
		}

		// Find a view form given a sensor object
		public Form FindView(ISolmetorDevice sensor, string viewName)
		{
			ViewForm viewForm = null;
			foreach(Form item in MdiChildren)
			{
				if(item is ViewForm)
				{
					ViewForm inspectionForm = item as ViewForm;
					// viewName is compared with the full type name of the view form, which is the
					// same string DoSaveLayout stores in ViewOptions. sensor must not be null.
					if(inspectionForm.Sensor != null && inspectionForm.Sensor.SensorID == sensor.SensorID && inspectionForm.GetType().ToString().Equals(viewName))
					{
						viewForm = inspectionForm;
						break;
					}
				}
			}
			return viewForm;
		}

		// Remove views that are associated with sensors that get disconnected from sensor list
		public void CleanupDisconnectedViews()
		{
			foreach(Form item in MdiChildren)
			{
				if(item is ViewForm)
				{
					ViewForm inspectionForm = item as ViewForm;
					if(inspectionForm.Sensor == null)
					{
						inspectionForm.Close();
					}
				}
			}
		}

		// Find all views form that animate a specific sensor
		public Form[] FindViews(ISolmetorDevice sensor)
		{
			List<Form> viewForms = new List<Form>();
			foreach(Form item in MdiChildren)
			{
				if(item is ViewForm)
				{
					ViewForm inspectionForm = item as ViewForm;
					if(inspectionForm.Sensor != null && inspectionForm.Sensor.SensorID == sensor.SensorID)
					{
						viewForms.Add(inspectionForm);
					}
				}
			}
			// Returns an empty array when no view shows the sensor.
			return viewForms.ToArray();
		}

		// Prepare the Explorer to close the splash screen the first time the Explorer becomes idle
		public void CloseSplashScreen()
		{
			SplashScreen.CloseForm();
		}

		// Refresh the faulted status of all the sensors in the list
		public void RefreshTree()
		{
			ctrlNetworkTree.RefreshSensors();
		}

		// Change the current active classic user 
		public void ChangeActiveClassicUser(object activeUser)
		{
			ISolmetorConnectedUser connectedUser = activeUser as ISolmetorConnectedUser;

			// An argument that is not an ISolmetorConnectedUser is ignored.
			if(connectedUser != null)
			{
				this.mController.UserManager.SetClassicUser(connectedUser);
				//re-evaluate toolbar buttons
				this.LogOnUpdate(true);
			}
		}
		#endregion Plugin Interface Methods

		#endregion Plugin Interface

		/// <summary>
		/// SingleOrDefault throws InvalidOperationException when more than one item in a strip
		/// carries the tag. That strip is then logged and skipped, and the search goes on with the
		/// next strip.
		/// </summary>
		private RadCommandBarBaseItem FindCommandBarItem(object tag)
		{
			foreach(CommandBarStripElement strip in EnumStrips())
			{
				try
				{
					RadCommandBarBaseItem item = strip.Items.SingleOrDefault(it => it.Tag != null && it.Tag.Equals(tag));
					if(item != null) return item;
				}
				catch(InvalidOperationException e)
				{
					ExceptionHelper.LogAndDebug(e);
				}
			}
			return null;
		}

		/// <summary>
		/// Runs each toolbar refresh after yielding to the message loop. When several refreshes are
		/// requested in quick succession, only the one whose id still equals mCurrentUpdateId goes
		/// on; the others return without changing anything.
		/// </summary>
		private async void DeferUpdateCommandbarButtons(Dictionary<RadCommandBarBaseItem, bool> newElements, uint id)
		{
			//do what we can to support rapid switching between different sensors
			await Task.Yield();
			if(id != mCurrentUpdateId)
			{
				return;
			}

			// Only items whose visibility really changes are kept. They are grouped by their strip
			// so that each strip suspends and resumes layout once, however many of its items
			// change.
			var controlsPerStrip =
				from kvp in newElements
				where kvp.Key != null && kvp.Key.GetVisible() != kvp.Value
				group kvp by FindStrip(kvp.Key) into g
				select g;

			foreach(var controlsOnStrip in controlsPerStrip)
			{
				var strip = controlsOnStrip.Key;
				if(strip != null)
				{
					strip.SuspendLayout();
					foreach(var controlKVP in controlsOnStrip)
					{
						controlKVP.Key.SetVisible(controlKVP.Value);
					}
					// Passing false skips an immediate layout pass. One layout of the whole
					// command bar is done after the delay below.
					strip.ResumeLayout(false);
				}
			}

			//let Telerik catch up
			await Task.Delay(60);
			try
			{
				mainCommandBar.CommandBarElement.ElementTree.PerformLayout();
			}
			catch { }
		}

		private CommandBarStripElement FindStrip(RadCommandBarBaseItem item)
		{
			return EnumStrips().FirstOrDefault(s => s.Contains(item));
		}

		public ISolmetorConnectedUser ISEConnectedUser
		{
			get { return mController.UserManager.ISEConnectedUser; }
		}

		internal ExplorerUserManager UserManager
		{
			get { return mController.UserManager; }
		}
		
		private bool LargeIcons
		{
			get { return mLargeIcons; }
			set
			{
				mLargeIcons = value;
				mainCommandBar.ImageList = mLargeIcons ? mImageSource.All_32x32 : mImageSource.All_16x16;
				
				// Every MDI child is cast to ViewForm; a child of any other type makes this loop
				// throw.
				foreach(ViewForm form in MdiChildren)
				{
					form.LargeIcons = mLargeIcons;
				}
			}
		}

		private bool LargeTreeIcons
		{
			get { return mLargeTreeIcons; }
			set
			{
				// Unlike LargeIcons, this setter only pushes the value on when it actually
				// changes.
				if(value != mLargeTreeIcons)
				{
					mLargeTreeIcons = value;
					ctrlNetworkTree.LargeIcons = value;
					ctrlFileView.LargeIcons = value;

					foreach(ViewForm form in MdiChildren)
					{
						form.LargeTreeIcons = mLargeTreeIcons;
					}
				}
			}
		}

		private void ExplorerForm_SensorListChanged(object sender, SensorListChangedEventArgs e)
		{
			ISolmetorDeviceEnumerator enumerator = sender as ISolmetorDeviceEnumerator;
			if(enumerator != null)
			{
				try
				{
					LoadDefaultLayoutAndCompleteInitialization();
				}
				catch(NullReferenceException)
				{
					if(System.Diagnostics.Debugger.IsAttached)
						System.Diagnostics.Debugger.Break();
				}

				foreach(ISolmetorDeviceEnumerator e2 in ctrlNetworkTree)
				{
					GroupDeviceEnumerator g = e2 as GroupDeviceEnumerator;

					if(g != null && g.IsInitialized)
					{
						g.Refresh(e.Refresh);
					}
				}

				// The sensor list is read again after the group refresh. Views are matched by
				// SensorID, and a view is handed the new sensor object when it is not equal to the
				// one it holds.
				ISolmetorDevice[] currentSensorList = enumerator.GetSensorList();

				//let all of the inspection windows for sensors in the list know about any newly discovered sensors
				foreach(ISolmetorDevice s in currentSensorList)
				{
					foreach(ViewForm f in this.FindViews(s))
					{
						if(!f.Sensor.Equals(s))
						{
							f.Sensor = s;
						}
					}
				}

				this.UpdateCurrentFileViewNode(currentSensorList, enumerator);
			}
		}

		// This method will set other fileview trees to this one ifm they match. 
		private void UpdateCurrentFileViewNode(ISolmetorDevice[] sensorList, ISolmetorDeviceEnumerator sensors)
		{
			if(ctrlFileView.CurrentNode != null)
			{
				// The sensor that is currently known by the file view node we are focused on
				SolmetorInSightSensor fileViewSensor = null;
				// The full path up to what we want to focus on after the change (includes the node we have focus on)
				Stack<String> fileTree = null; // This being null indicates we shouldn't focus on something in the fileview at the end.

				// If we're on a device node, it means there is no fileTree, only the sensor list to find the sensor in. We also just need to change to show the inspection files node
				DeviceNode m_currentNodeAsDeviceNode = ctrlFileView.CurrentNode as DeviceNode;
				if(m_currentNodeAsDeviceNode != null)
				{
					fileViewSensor = m_currentNodeAsDeviceNode.Sensor as SolmetorInSightSensor;
				}
				else //if it's not a device node, it's a devicefilenode.
				{
					DeviceFileNode m_currentNodeAsDeviceFileNode = ctrlFileView.CurrentNode as DeviceFileNode;
					if(m_currentNodeAsDeviceFileNode != null)
					{
						fileViewSensor = m_currentNodeAsDeviceFileNode.Sensor as SolmetorInSightSensor;

						if(fileViewSensor != null)
						{
							//build up our new file path (we want to go to the same node in the new sensors file tree)
							IFileNode test = m_currentNodeAsDeviceFileNode;
							// The stack is filled from the current node up through its
							// DeviceFileNode ancestors, so popping it gives the path root first.
							// The capacity of 8 is only an initial size.
							fileTree = new Stack<String>(8);
							do
							{
								fileTree.Push(test.Text);
								test = test.FileParent;
							} while(test is DeviceFileNode);
						}
					}
				}

				if(fileViewSensor != null)
				{
					//try to find the sensor in the sensor list by mac address
					String currentMacAddress = fileViewSensor.GetMacAddress();
					// Sensors with a blank MAC are excluded, so a blank MAC on the current sensor
					// never matches another blank one.
					SolmetorInSightSensor newSensor = sensorList.OfType<SolmetorInSightSensor>().Select(s => new { Sensor = s, MAC = s.GetMacAddress() })
						.Where(a => !String.IsNullOrWhiteSpace(a.MAC))
						.FirstOrDefault(s => String.Equals(s.MAC, currentMacAddress))?.Sensor;

					// Just in case the sensor mac address is unavailable.
					if(newSensor == null)
					{
						// The fallback matches on SensorID when no sensor with the same non-blank
						// MAC is found.
						newSensor = sensorList.OfType<SolmetorInSightSensor>().FirstOrDefault(s => String.Equals(s.SensorID, fileViewSensor.SensorID));
					}

					//if we found the sensor, and it's not network equivalent (sensor was swapped, and if we don't remove the handler, it just throws away the new node), update it.
					if(newSensor != null && !fileViewSensor.IsNetworkEquivalentTo(newSensor))
					{
						var selectedNetworkGridNode = this.ctrlNetworkTree.SelectedItem as NetworkGridDeviceNode; // file tree always looks at selected device.
						DeviceEnumeratorFileNode fileNode = new DeviceEnumeratorFileNode(sensors);
						m_currentNodeAsDeviceNode = new DeviceNode(this, fileNode, newSensor);

						//Attaching/detaching the handler during move is a potentially expensive operation.
						ctrlFileView.NodeChanged -= ctrlFileView_NodeChanged;
						try
						{
							ctrlFileView.MoveToNode(m_currentNodeAsDeviceNode, fileTree);
						}
						finally
						{
							ctrlFileView.NodeChanged += ctrlFileView_NodeChanged;
						}

						// The previously selected grid node is reselected by Id with
						// SelectionChanged detached, so restoring the selection does not start
						// another file view update.
						ctrlNetworkTree.SelectionChanged -= ctrlNetworkTree_SelectionChanged;
						try
						{
							ctrlNetworkTree.TrySelect(selectedNetworkGridNode?.Id);
						}
						finally
						{
							ctrlNetworkTree.SelectionChanged += ctrlNetworkTree_SelectionChanged;
						}
					}
				}
			}
		}

		private void LoadDefaultLayoutAndCompleteInitialization()
		{
			if(mLoadDefaultLayout)
			{
				//all enumerators must complete initialization before loading the default layout - 
				//otherwise the groups for unintialized enumerators are not displayed in the tree
				//and the xtab scan list settings are not loaded
				if(this.mController?.UserManager?.Initialized == true &&
					this.mEnumerators.All(e => e.IsInitialized))
				{
					// The flag is cleared before loading. A later SensorListChanged then skips
					// this block, and the layout, groups and filters are applied once per session.
					mLoadDefaultLayout = false;
					SplashScreen.SetProgress(Resources.Explorer.ExplorerFormSplashLoadingViewLayout);
					LoadDefaultLayout();
					// Add all custom group enumerator types (deserializing from the OPTIONS file)
					foreach(GroupOptions groupelement in mOptions.Groups)
					{
						// The default group is opened by LoadDefaultLayout. Every other saved
						// group becomes a group enumerator in the tree.
						if(!groupelement.IsDefault)
						{
							GroupDeviceEnumerator groupEnumerator = new GroupDeviceEnumerator(groupelement, this);
							ctrlNetworkTree.Add(groupEnumerator);
						}
					}
					ctrlNetworkTree.SetFilters(mOptions.NetworkFilters);
					SplashScreen.CloseForm();
					InitializationCompleted?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public void SecondRun(string currentDirectory, string[] args)
		{
			//in the event that the Explorer is already started and an attempt is made to 
			//start it again (shortcut with arguments or command line), process the new 
			//arguments
			try
			{
				Arguments parsedArgs = new Arguments(args);

				// A relative democonfig path is resolved against the directory of the second
				// launch, not the running process.
				string newDemoConfig = parsedArgs["democonfig"];
				if(newDemoConfig != null)
				{
					if(!Path.IsPathRooted(newDemoConfig))
					{
						newDemoConfig = Path.Combine(currentDirectory, newDemoConfig);
					}

					mController.LoadDemoConfiguration(newDemoConfig);
				}

				string sensor = parsedArgs["sensor"];
				if(sensor != null)
				{
					ShowView(sensor);
				}
			}
			catch(Exception e)
			{
				ExceptionHelper.Log(e);
			}
		}

		private void LoadDefaultLayout()
		{
			// un-thread-safe operations to follow so avoid entering this scope more than once for a given session.
			if(mLoadingDefaultLayout || mLoadDefaultLayoutComplete)
			{
				return;
			}

			mLoadingDefaultLayout = true;

			//load the default layout
			bool loadedDefaultLayout = false;
			// Precedence is command-line sensor, then demo configuration, then the saved default
			// group. Only the last two set loadedDefaultLayout, and when it stays false the
			// emulator view is opened.
			if(!String.IsNullOrEmpty(this.mCmdLineSensor))
			{
				ShowView(this.mCmdLineSensor);
			}
			else if(!String.IsNullOrEmpty(this.mDemoConfig))
			{
				this.mController.LoadDemoConfiguration(this.mDemoConfig);
				loadedDefaultLayout = true;
			}
			else
			{
				foreach(GroupOptions go in mOptions.Groups)
				{
					if(go.IsDefault)
					{
						LoadLayout(go);
						loadedDefaultLayout = true;
						break;
					}
				}
			}
			if(!loadedDefaultLayout)
			{
				Trace.WriteLineIf(mSwitch.TraceVerbose, "Starting the default view of the emulator");
				// Blocks until the emulator is available, so that FindSensor can see it.
				SolmetorInSightPlugin.WaitForEmulator();
				ISolmetorDevice emulator = FindSensor(EmulatorSensorID);
				if(emulator != null)
				{
					ViewForm view = ShowView(emulator, GetDefaultViewName(emulator), null, null) as ViewForm;
					if(view != null)
					{
						view.WindowState = FormWindowState.Maximized;
					}
					else
					{
						Trace.WriteLineIf(mSwitch.TraceError, "Emulator view failed to start");
					}
				}
				else
				{
					Trace.WriteLineIf(mSwitch.TraceError, "Emulator as sensor not found");
				}
			}

			mLoadDefaultLayoutComplete = true;
			mLoadingDefaultLayout = false;
		}

		internal ISolmetorDevice FindSensor(string sensorID)
		{
			ISolmetorDevice sensor = null;

			// Returns the first sensor with a matching SensorID, searching the enumerators in list
			// order, or null when none matches.
			for(int index = 0; index < mEnumerators.Count && sensor == null; index++)
			{
				ISolmetorDeviceEnumerator enumerator = mEnumerators[index];
				ISolmetorDevice[] sensors = enumerator.GetSensorList();
				for(int sensorIndex = 0; sensorIndex < sensors.Length; sensorIndex++)
				{
					if(sensors[sensorIndex].SensorID.Equals(sensorID))
					{
						sensor = sensors[sensorIndex];
						break;
					}
				}
			}
			return sensor;
		}

		private void LoadLayout(GroupOptions groupOptions)
		{
			// Saved sensors that no enumerator currently lists are skipped without notice. Only
			// the first device found with the name gets the views.
			foreach(SensorOptions so in groupOptions.Sensors)
			{
				bool foundSensor = false;
				for(int i = 0; i < mEnumerators.Count && !foundSensor; i++)
				{
					ISolmetorDeviceEnumerator e = mEnumerators[i];
					ISolmetorDevice[] devices = e.GetSensorList();
					for(int j = 0; j < devices.Length; j++)
					{
						if(so.Name.Equals(devices[j].SensorID))
						{
							foreach(ViewOptions vo in so.Views)
							{
								ShowView(devices[j], vo.Name, vo);
							}
							foundSensor = true;
							break;
						}
					}
				}
			}
		}
		private ISolmetorDevice ContextMenuSensor
		{
			get { return mContextMenuSensor; }
			set
			{
				mContextMenuSensor = value;
				// Setting null leaves the menu items enabled or disabled as they were for the
				// previous sensor.
				if(mContextMenuSensor != null)
				{
					mnuTreeBackup.Enabled = mContextMenuSensor.IsAllowed(SolmetorDeviceExplorerAction.Backup);
					mnuTreeCreateReport.Enabled = mContextMenuSensor.IsAllowed(SolmetorDeviceExplorerAction.CreateReport);
					mnuTreeRestore.Enabled = mContextMenuSensor.IsAllowed(SolmetorDeviceExplorerAction.Restore);
					mnuTreeProperties.Enabled = mContextMenuSensor.IsAllowed(SolmetorDeviceExplorerAction.SensorProperties);
				}
			}
		}

		public System.Drawing.Point NormalLocation
		{
			get { return mNormalLocation; }
		}
		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
			// Bounds are recorded only in the Normal state, so a saved layout keeps the restore
			// bounds rather than the maximized or minimized ones.
			if(WindowState == FormWindowState.Normal)
			{
				mNormalLocation = Location;
			}
		}

		public System.Drawing.Size NormalSize
		{
			get { return mNormalSize; }
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if(WindowState == FormWindowState.Normal)
			{
				mNormalSize = Size;
			}
		}

		// Do not enable button keyboard shortcuts if a text box is active
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Returning false without calling base lets the key reach the auto-complete box as
			// ordinary input.
			if(ctrlNetworkTree?.ActiveControl is RadAutoCompleteBox)
				return false;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void mOptions_LargeIconsChanged(object sender, EventArgs e)
		{
			LargeIcons = mOptions.LargeIcons;
		}
	}
}
