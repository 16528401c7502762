using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// For internal use by Cognex only.
    /// </summary>
    [ComVisible(false)]
    public abstract class SolmetorInternal
    {
        #region Methods
        /// <summary>
        /// For internal use by Cognex only.
        /// </summary>
        /// <param name="inSight"></param>
        /// <param name="dlgLocation"></param>
        /// <param name="dlgText"></param>
        public void OpenDialog(SolmetorInSight inSight, SolmetorCellLocation dlgLocation, string dlgText)
        {
            // Passes fixed values for the remaining arguments, so every dialog opened here uses
            // the same event settings.
            inSight.GetInternalIsp().SendDialogEvent(dlgLocation, 512, dlgText, 0, false);
        }
        #endregion
    }
}
