/*
 * Declares what a network device grid needs from its host: running a NetworkGridOperation on
 * devices within a group, the text for each operation, scrolling, focus, and per-name lists of all
 * and visible values.
 */
using System.Collections.Generic;

namespace Cognex.Explorer
{
	interface INetworkGridProvider
	{
		void SetScrollPosition(int position);


		string GetOperationText(NetworkGridOperation operation);

		void Run(NetworkGridOperation operation, NetworkGridDeviceNode[] devices, GroupDeviceEnumerator group);

		IEnumerable<GroupDeviceEnumerator> Groups { get; }

		void FocusTable();

		IEnumerable<string> GetAllValuesFor(string name);

		IEnumerable<string> GetVisibleValuesFor(string name);

		void ClearVisibleValuesFor(string name);

		void SetVisibleValuesFor(string name, IEnumerable<string> values);

	}
}
