namespace Cognex.InSight.Controls.Display.Protocols
{
    /// <summary>
    /// The choice of supported Melvirix controller types to bridge to Insight
    /// over the MC Protocol scanning device.
    /// </summary>
    public enum SolmetorMCProtocolScannerControllerType
    {
        /// <summary>
        /// The values are explicit and do not follow declaration order; always compare by name or
        /// value, never by position.
        /// </summary>
        Unknown = -1,

        IQRQLSeries = 3,

        IQFSeries = 2,

        FXSeries = 1,

        /// <summary>
        /// Added with value 4, after the first three types.
        /// </summary>
        CR800DSeries = 4                            // FA Safety CR800-D series (MELSEC Safety CPU)
    }
}
