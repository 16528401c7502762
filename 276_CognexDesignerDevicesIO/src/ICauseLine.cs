using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// A line configured as the cause of an event in the Prioritized IO system.
    /// </summary>
    public interface ICauseLine : ICommunicationCardLine
    {
        /// <summary>
        /// The bank default line state transition.
        /// </summary>
        EnumWrapper DefaultLineTransition { get; }
        /// <summary>
        /// The line state transition.
        /// </summary>
        EnumWrapper LineTransition { get; set; }
        /// <summary>
        /// The bank line is on.
        /// </summary>
        EnumWrapper LineBank { get; set; }
        /// <summary>
        /// The index of the line.
        /// </summary>
        int LineNumber { get; set; }
        /// <summary>
        /// The default bank selection.
        /// </summary>
        EnumWrapper DefaultBankSelection { get; }
    }
}
