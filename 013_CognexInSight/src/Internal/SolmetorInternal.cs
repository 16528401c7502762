/*
 * Abstract base with a protected constructor; OpenDialog asks the given sensor's internal ISP
 * client to send an open-dialog command for a cell location with the given text.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;
using Cognex.InSight.Sensor;
using Cognex.InSight.Cell;


namespace Cognex.InSight.Internal
{
	[ComVisibleAttribute(false)]
	public abstract class SolmetorInternal
	{
		protected SolmetorInternal()
		{

		}

        public void OpenDialog(SolmetorInSight inSight, SolmetorCellLocation dlgLocation, string dlgText)
        {
            inSight.GetInternalIsp().SendDialogEvent(dlgLocation, EVS_BinaryDialogCmd.EVS_BDPC_OpenDialog, dlgText, 0, false);
        }
	}
}
