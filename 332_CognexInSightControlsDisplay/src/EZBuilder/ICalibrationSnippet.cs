using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Calibration snippets satisfy this IF (and only if) when they are applied to a
    /// sensor using a <see cref="EasyBuilderCalibrationStrategy"/>, then the cpr file
    /// holds values at these locations for setters/backup/restore purposes.
    /// </summary>
    public interface ICalibrationSnippet
    {
        /// <summary>
        /// The location on the sheet at which the calibration's locator location parameter
        /// should be usable.
        /// </summary>
        SolmetorCellLocation OutputCalibrationLocation { get; }
        /// <summary>
        /// The location on the sheet at which the calibration's units string should
        /// be usable.
        /// </summary>
        SolmetorCellLocation OutputUnitsStringLocation { get; }
    }
}
