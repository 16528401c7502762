/*
 * Publishes Telvaren systems found by the discovery service as explorer devices, optionally
 * limited to models matching a regular expression. A WinForms timer ticks every second and, while
 * SensorListChanged has a listener, calls GetSensorList and raises the event when the device array
 * changes. GetSensorList rebuilds its wrappers only when discovery returns a different array
 * instance, so change detection works by reference. Dispose stops the timer and disposes the
 * discovery service and system manager, which the device wrappers also use.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;

namespace Cognex.Explorer
{
	public class TelvarenEnumerator : ISolmetorDeviceEnumerator, IDisposable
	{
		private ISolmetorExplorer _explorerContext;
		private ITelvarenSystemManager _sysManager;
		private ITelvarenSystemDiscoveryService _sysDiscoveryService;
		private ITelvarenSystemInformation[] _detectedSystems = null;
		private ISolmetorDevice[] _detectedDevices = null;
		private Timer _timer = null;
		private readonly string _filter;
        private readonly string _name;

		public TelvarenEnumerator(string name, string modelFilterRegex)
		{
			_name = name;
			_filter = modelFilterRegex;
			_sysManager = TelvarenApplication.GetSystemManager();
            _sysDiscoveryService = (ITelvarenSystemDiscoveryService)_sysManager.GetService(typeof(ITelvarenSystemDiscoveryService));

			// If discovery is unavailable, construction throws before the timer is created, so no
			// polling starts.
			if (_sysDiscoveryService == null)
			{
				throw new ApplicationException("Error getting system discovery service");
			}

			// refresh once a second
			_timer = new Timer();
			// A Windows Forms timer raises Tick on the message loop of the thread that created it,
			// so polling runs on that UI thread.
			_timer.Tick += new System.EventHandler(timer_Tick);
			_timer.Interval = 1000;
			_timer.Enabled = true;
		}

		public void Dispose()
		{
			if (_timer != null)
			{
				_timer.Dispose();
				_timer = null;
			}

			if (_sysDiscoveryService != null)
			{
				_sysDiscoveryService.Dispose();
				_sysDiscoveryService = null;
			}

			if (_sysManager != null)
			{
				_sysManager.Dispose();
				_sysManager = null;
			}
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			if (SensorListChanged != null)
			{
                ISolmetorDevice[] oldList = _detectedDevices;
                ISolmetorDevice[] newList = GetSensorList();

                // A new array exists only when discovery returned a new array, so unchanged
                // results raise nothing; tick-driven changes always pass false.
                if (oldList != newList)
                {
                    SensorListChanged(this, new SensorListChangedEventArgs(false));
                }
            }
		}

		public event SensorListChangedEventHandler SensorListChanged;

		public ISolmetorExplorer ExplorerContext
		{
			get { return _explorerContext; }
			set { _explorerContext = value; }
		}

		public string GroupName
		{
			get { return _name; }
		}

		public Bitmap Image
		{
			get { return ExplorerImageList.GetIcon(ExplorerIcons.InSightNetwork, false, true); }
		}

		public Bitmap LargeImage
		{
			// large 48x48
			get { return ExplorerImageList.GetIcon(ExplorerIcons.InSightNetwork, true, true); }
		}

		public void Refresh()
		{
			_sysDiscoveryService.RefreshDetectedSystems(); 	
		}

		public ISolmetorDevice[] GetSensorList()
		{
            ITelvarenSystemInformation[] detected = new ITelvarenSystemInformation[] { };

			if (_sysDiscoveryService != null)
			{
                detected = _sysDiscoveryService.GetDetectedSystems();

                // Reference comparison: when discovery returns the same array instance, the
                // previous wrappers and their array are kept.
                if ((_detectedSystems != detected))
                {
                    _detectedSystems = detected;

                    List<ISolmetorDevice> filteredDetected = new List<ISolmetorDevice>();

                    foreach (ITelvarenSystemInformation info in detected)
                    {
                        // A null filter keeps every model; Regex.IsMatch finds the pattern
                        // anywhere in the model name unless the pattern is anchored.
                        if (_filter == null || Regex.IsMatch(info.Model, _filter))
                        {
                            filteredDetected.Add(new SolmetorTelvarenDevice(_sysManager, info));
                        }
                    }

                    _detectedDevices = filteredDetected.ToArray();
                }
			}

			// After Dispose the discovery service is null, so the last cached array is returned;
			// that array is null until the first build.
			return _detectedDevices;
		}

		public bool IsInitialized
		{
			get { return true; }
		}
	}
}
