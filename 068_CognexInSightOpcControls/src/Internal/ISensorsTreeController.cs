/*
 * Controller behind the sensor tree. It holds the server configuration and the selected sensor. It
 * handles node selection, mouse movement and host activation from the view. It also adds, edits,
 * removes, hides or refreshes sensors and node states, and cleans the tree.
 */
using Cognex.InSight.Sensor;
using Cognex.InSight.Opc.Server;
using Cognex.InSight.Controls;

namespace Cognex.InSight.Opc.Controls.Internal
{
	internal interface ISensorsTreeController
	{
		bool EditsEnabled
		{
			get;
			set;
		}

		OpcInSightConfig SelectedSensor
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

		void OnSelectNode(NetworkTreeNode hostingNode);

		void UpdateNode(string sensorName, OpcClientState state, bool serverRunning);

		bool AddSensor();

		void OnMouseMove(NetworkTreeHostNode node);

		void HideUnconfiguredSensors(bool hide);

		void NetworkMonitorRefresh();

		void CleanTree();

		void OnDynamicUpdateCompleted();

		void OnHostActivated(SolmetorHost selectedHost);

		void OnAfterSelect();

		bool RemoveSelectedSensor();

		bool EditSelectedSensor();
	}
}
