namespace Cognex.InSight.Controls.Display.Protocols
{
    using System.Windows.Forms;

    /// <summary>
    /// View contract for SolmetorMCProtocolScannerDeviceTable and related classes.
    /// Provides for access to grid cell format supports within the shared grid
    /// table instance.
    /// </summary>
    internal interface ISolmetorMCProtocolScannerDeviceTable
    {
        /// <summary>
        /// Controller type of the table; the block formats depend on it.
        /// </summary>
        SolmetorMCProtocolScannerControllerType ControllerType { get; }

        /// <summary>
        /// Returns the allowed cell formats for the given data block.
        /// </summary>
        GridTableCellFormat[] GetDataBlocksFormat(SolmetorMCScannerDataBlock db);

        SolmetorMCScannerDataBlock GetBlock(int index);

        void UpdateDataBlockFormat();

        /// <summary>
        /// Notifies the table that its validity may have changed.
        /// </summary>
        void IsValidChanged();

        /// <summary>
        /// An empty text clears the error on the cell.
        /// </summary>
        void SetError(Control cell, string text, ErrorIconAlignment alignment = ErrorIconAlignment.MiddleRight);
    }
}
