// Stand-in: the status channel of the explorer's firmware update server (the service that a camera
// loads its firmware from, and whose status replies the firmware servers of this folder listen to).
// No part holds that server, so nothing raises status here: the servers' connection test finds no
// reply and reports that the firmware server could not be reached.
using Cognex.InSight;

namespace Cognex.Explorer.InSight
{
	internal static class UpdateStatusTask
	{
		/// <summary>The language the status messages are encoded in.</summary>
		public static SolmetorInSightLanguage Language { get; set; }

		/// <summary>Raised for each status reply of the firmware update server.</summary>
		public static event FirmwareUpdateEventHandler UpdateStatusEvent;
	}
}
