using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// An NDM signal configured as the cause of an event in the Prioritized IO system.
    /// </summary>
    public interface ICauseNdm : ICommunicationCardLine
    {
        /// <summary>
        /// The signal value.
        /// </summary>
        EnumWrapper Signal { get; set; }
        /// <summary>
        /// The signal index.
        /// </summary>
        int SignalIndex { get; set; }
        /// <summary>
        /// Rising edge.
        /// </summary>
        bool RisingEdge { get; set; }
        /// <summary>
        /// The default signal value.
        /// </summary>
        EnumWrapper DefaultSignalValue { get; }
    }
}
