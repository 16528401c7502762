namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Event numbers of the dialog event (SolmetorIspClient.SendDialogEvent) that a dialog cell
    /// sends to the sensor.
    /// </summary>
    internal static class InSightIspEventType
    {
        /// <summary>
        /// Opens the dialog of the cell (the number the sensor utilities send to open a dialog).
        /// </summary>
        public const int Dialog = 512;
    }
}
