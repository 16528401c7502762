using System.Runtime.InteropServices;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Sensor;
using Cognex.InSight.Util;
using Cognex.InSight.Internal;
using Cognex.InSight.Runtime;

namespace Cognex.InSight.Internal
{
	/// <summary>This class contains "hidden" methods for internal code. Private API.
    /// For internal only.</summary>
    [ComVisible(false)]
    public abstract class SolmetorInternal
	{
		public void OpenDialog(SolmetorInSight inSight, SolmetorCellLocation dlgLocation, string dlgText)
		{
			// Passes fixed values (512, 0, false) with the caller's location and text on to the
			// internal ISP client.
			inSight.GetInternalIsp().SendDialogEvent(dlgLocation, 512, dlgText, 0, false);
		}
	}
}
