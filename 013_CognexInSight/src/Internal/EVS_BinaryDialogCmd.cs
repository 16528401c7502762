namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Event numbers of the binary dialog command that SolmetorIspClient.SendDialogEvent sends for a cell's dialog.
    /// </summary>
    internal static class EVS_BinaryDialogCmd
    {
        /// <summary>Opens the dialog of the cell (the event number the sensor takes to open a cell's dialog).</summary>
        public const int EVS_BDPC_OpenDialog = 512;
    }
}
