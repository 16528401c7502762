namespace Cognex.InSight.Controls.Display.Protocols
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// View interface contract for the Device Web Page bridge configuration
    /// logic for the MC Protocol communications device.
    /// </summary>
    public interface IMCProtocolScannerDeviceView : IMessageBoxSource
    {
        /// <summary>
        /// Data source for the grid; changes to the list show up in the grid.
        /// </summary>
        IBindingList GridViewDataSource { get; }

        /// <summary>
        /// Enables the editing controls that are allowed while offline.
        /// </summary>
        void UpdateEnables(bool offline);

        // Sync control data area with Device Model
        void UpdateControl();
    }
}
