/*
 * Sensor tree view: read-only indexes for group, camera, PC host and off-network nodes, a set-only
 * error condition and selection count, tooltip and error setters, a tree refresh, and Fire methods
 * for status and selection events.
 */
using Cognex.InSight.Sensor;
using Cognex.InSight.Opc.Server;
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Controls.Internal
{
	internal interface ISensorsTreeView
	{
		int GroupNodeImageIndex
		{
			get;
		}

		int OnNetworkConfiguredCameraImageIndex
		{
			get;
		}

		int OnNetworkNotConfiguredCameraImageIndex
		{
			get;
		}

		int OnNetworkConfiguredPCHostImageIndex
		{
			get;
		}

		int OnNetworkNotConfiguredPCHostImageIndex
		{
			get;
		}

		int OffNetworkConfiguredSensorImageIndex
		{
			get;
		}

		string ErrorCondition
		{
			set;
		}

		int NumberOfSelectedSensors
		{
			set;
		}

		/// <summary>
		/// Takes both the server configuration and the sensor's own config, and returns the
		/// WinForms DialogResult of the edit.
		/// </summary>
		DialogResult EditSensor(OpcServerConfiguration serverConfig, OpcInSightConfig insightInConfig);

		void FireSensorsTreeStatusChanged(SolmetorHost sensor, string message);

		void SetErrorProvider(string message);

		void SetToolTip(string tip);

		void RefreshTree();

		void FireSensorSelectionChanged(SensorsTreeEventArgs e);
	}
}
