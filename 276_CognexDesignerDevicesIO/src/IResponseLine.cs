using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// A line configured as the result of an event in the Prioritized IO system.
    /// </summary>
    public interface IResponseLine : ICommunicationCardLine
    {
        /// <summary>
        /// Duration of the line pulse
        /// </summary>
        double PulseDuration { get; set; }

        /// <summary>
        /// Delay type
        /// </summary>
        EnumWrapper DelayType { get; set; }

        /// <summary>
        /// Delay value
        /// </summary>
        double DelayValue { get; set; }

        /// <summary>
        /// Value of the lines after the event has finished.
        /// </summary>
        EnumWrapper OutputLineValue { get; set; }

        /// <summary>
        /// The bank line is on.
        /// </summary>
        EnumWrapper OutputLineBank { get; set; }

        /// <summary>
        /// The index of the line.
        /// </summary>
        int OutputLineNumber { get; set; }

        /// <summary>
        /// Gets the valid line numbers.
        /// </summary>
        /// <param name="value">The enum controls the bank of interest.</param>
        int[] GetValidLineNumbers(EnumWrapper value);

        /// <summary>
        /// Gets the fallback line number.
        /// </summary>
        int GetFallbackLineNumber(EnumWrapper value);

        /// <summary>
        /// Gets the default bank selection.
        /// </summary>
        EnumWrapper DefaultBank { get; }

        /// <summary>
        /// Gets the default output line value
        /// </summary>
        EnumWrapper DefaultOutputLineValue { get; }
    }
}
