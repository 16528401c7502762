namespace Cognex.Explorer
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Text.RegularExpressions;
	using Cognex.Telvaren;
	using Cognex.Telvaren.ComponentModel;

	public class TelvarenEnumerator : ISolmetorDeviceEnumerator, IDisposable
	{
		private ISolmetorExplorer _explorerContext;	// Explorer that is using this
		private ITelvarenSystemManager _sysManager;
		private ITelvarenSystemDiscoveryService _sysDiscoveryService;
		private ITelvarenSystemInformation[] _detectedSystems;
		private ISolmetorDevice[] _detectedDevices;
		private Timer _timer;
		private string _filter;
		private string _name;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Display: name of enumerator</param>
		/// <param name="modelFilterRegex">Regular expression the system model must match; null enumerates all systems.</param>
		public TelvarenEnumerator (string name, string modelFilterRegex)
		{
			_name = name;
			_filter = modelFilterRegex;

			_sysManager = TelvarenApplication.GetSystemManager ();
			_sysDiscoveryService = (ITelvarenSystemDiscoveryService)((ITelvarenServiceProvider)_sysManager).GetService (typeof (ITelvarenSystemDiscoveryService));
			if (_sysDiscoveryService == null)
			{
				throw new ApplicationException ("Error getting system discovery service");
			}

			// Set up timer. Since we don't use an event handling model we manually compare the current device list with the previous one
			// and fire this event if they are different.
			_timer = new Timer ();
			_timer.Tick += new EventHandler (timer_Tick);
			_timer.Interval = 1000;
			_timer.Enabled = true;
		}

		#region IDisposable Members

		/// <summary>
		/// The discovery service and system manager are cast to IDisposable, so they must implement
		/// it.
		/// </summary>
		public void Dispose ()
		{
			if (_timer != null)
			{
				_timer.Dispose ();
				_timer = null;
			}

			if (_sysDiscoveryService != null)
			{
				((IDisposable)_sysDiscoveryService).Dispose ();
				_sysDiscoveryService = null;
			}

			if (_sysManager != null)
			{
				((IDisposable)_sysManager).Dispose ();
				_sysManager = null;
			}
		}

		#endregion

		void timer_Tick (object sender, EventArgs e)
		{
			// With no subscribers the list is not polled at all.
			if (SensorListChanged != null)
			{
				// Detect any list changes by comparing to previous list detected list.
				// While we expect the system manager to do this for us, we keep this code in place
				// just in case. No biggie.
				ISolmetorDevice[] oldList = _detectedDevices;
				ISolmetorDevice[] newList = GetSensorList ();

				// If list of sensors has changed, notify we changed
				if (!object.ReferenceEquals (oldList, newList))
				{
					SensorListChanged (this, new SensorListChangedEventArgs (false));
				}
			}
		}

		public event SensorListChangedEventHandler SensorListChanged;

		#region ISolmetorDeviceEnumerator Members

		public ISolmetorExplorer ExplorerContext
		{
			get
			{
				return _explorerContext;
			}
			set
			{
				_explorerContext = value;
			}
		}

		public string GroupName
		{
			get
			{
				return _name;
			}
		}

		public Bitmap Image
		{
			get
			{
				return ExplorerImageList.GetIcon (ExplorerIcons.InSightNetwork, false);
			}
		}

		public Bitmap LargeImage
		{
			get
			{
				return ExplorerImageList.GetIcon (ExplorerIcons.InSightNetwork, true);
			}
		}

		// Refreshes list without returning anything
		public void Refresh ()
		{
			// This should result in a callback to us from telvaren for all the systems
			// we detect.
			_sysDiscoveryService.RefreshDetectedSystems ();
		}

		/// <summary>
		/// Returns the cached device array while discovery keeps returning the same array, so
		/// callers see identical instances. Before discovery returns its first array this returns
		/// null.
		/// </summary>
		public ISolmetorDevice[] GetSensorList ()
		{
			// This gets all detected devices, not just the most recently added. 
			ITelvarenSystemInformation[] detectedSystems = _sysDiscoveryService.GetDetectedSystems ();

			// If any changes, update our device list
			if (!object.ReferenceEquals (_detectedSystems, detectedSystems))
			{
				_detectedSystems = detectedSystems;

				List<ISolmetorDevice> devices = new List<ISolmetorDevice> ();
				foreach (ITelvarenSystemInformation system in detectedSystems)
				{
					// Filter just the ones we are looking for
					if (_filter == null || Regex.IsMatch (system.Model, _filter))
					{
						devices.Add (new SolmetorTelvarenDevice (_sysManager, system));
					}
				}
				_detectedDevices = devices.ToArray ();
			}
			return _detectedDevices;
		}

		public bool IsInitialized
		{
			get
			{
				return true;
			}
		}
		#endregion
	}

}
