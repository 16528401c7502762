using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Event numbers that TelvarenInSightSystem sends with SolmetorIspClient.SendDialogEvent for a
    /// user dialog (they share the bit values of IspFlag).
    /// </summary>
    internal enum DialogFlags
    {
        /// <summary>Sets the dialog's open state (1 when the dialog is shown, 0 when it closes),
        /// which clears the sensor's pending OnDialog event.</summary>
        ClearOnDialog = IspFlag.DlgSetState
    }
}
