using Cognex.FieldCalibration.Core;
using Cognex.FieldCalibrationApplication.Core;
using Xunit;

namespace Tests.FieldCalibration
{
    // Part 403's validation score (ValidationTool.CalculateScore), which the calibrator's results screen shows.
    public class ValidationScoreTests
    {
        [Fact]
        public void TheScoreFallsAsTheValidationResidualExceedsTheCalibrationResidual()
        {
            Assert.Equal(1.0, ValidationTool.CalculateScore(0.1, 0.05, CogFieldCalibrateAccuracyMode.Typical), 9);
            Assert.Equal(0.975, ValidationTool.CalculateScore(0.1, 0.15, CogFieldCalibrateAccuracyMode.Typical), 9);
            Assert.Equal(0.575, ValidationTool.CalculateScore(0.1, 0.4, CogFieldCalibrateAccuracyMode.Typical), 9);
            Assert.Equal(0.0, ValidationTool.CalculateScore(0.1, 5.0, CogFieldCalibrateAccuracyMode.Typical), 9);
            // the calibrator's Typical level is the Balanced mode: the same thresholds.
            Assert.Equal(0.575, ValidationTool.CalculateScore(0.1, 0.4, CogFieldCalibrateAccuracyMode.Balanced), 9);
        }
    }
}
