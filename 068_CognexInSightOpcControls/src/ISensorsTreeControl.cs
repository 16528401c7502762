/*
 * Sensor tree control bound to an OpcServerConfiguration through Subject. Callers add, edit or
 * remove sensors, update one node's client state and server-running flag, and refresh the network
 * monitor. Invoke, BeginInvoke and InvokeRequired follow the ISynchronizeInvoke pattern for moving
 * calls onto the control's thread.
 */
namespace Cognex.InSight.Opc.Controls
{
	using Cognex.InSight.Opc.Server;
	using System;
	using System.Windows.Forms;
	public interface ISensorsTreeControl
	{
		ContextMenu NetworkTreeContextMenu
		{
			set;
		}

		void UpdateNode(string sensorName, OpcClientState state, bool serverRunning);

		int OnNetworkConfiguredCameraImageIndex
		{
			get;
		}

		int OffNetworkConfiguredSensorImageIndex
		{
			set;
		}

		bool EditsEnabled
		{
			get;
			set;
		}

		bool RemoveSelectedSensor();

		bool AddSensor();

		bool EditSelectedSensor();

		bool HideUnconfiguredSensors
		{
			set;
		}

		int NumberOfSelectedSensors
		{
			get;
		}

		OpcServerConfiguration Subject
		{
			get;
			set;
		}

		bool DetectNetworkSensors
		{
			get;
			set;
		}

		void NetworkMonitorRefresh();

		/// <summary>
		/// A caller on another thread checks InvokeRequired first, then routes its call through
		/// Invoke or BeginInvoke.
		/// </summary>
		object Invoke(Delegate method, object[] args);

		IAsyncResult BeginInvoke(Delegate method, object[] args);

		bool InvokeRequired
		{
			get;
		}
	}
}
