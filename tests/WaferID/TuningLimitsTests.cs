using System.Windows.Forms;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.Telvaren.WaferID.UI;
using Xunit;

namespace Tests.WaferID
{
    // The wafer-ID editor's tuning limits dialog (part 023's TuningLimits), made and edited without being shown.
    [Collection("Windows")]
    public class TuningLimitsTests
    {
        [Fact]
        public void AStepCountTooLargeForThePowerRangeTakesTheSmallestStepSize()
        {
            using (var dialog = new TuningLimits(null, new SensorConnection.CharSize(20, 10), false))
            {
                NumericUpDown Find(string name) => (NumericUpDown)dialog.Controls.Find(name, true)[0];
                Find("LightPowerMinNumericUpDown").Value = 10m;
                Find("LightPowerMaxNumericUpDown").Value = 10.10m;
                // 0.10 / 100 rounds to a step size of 0, below the smallest the dialog takes.
                Find("LightPowerStepsNumericUpDown").Value = 100;
                Assert.Equal(0.05m, Find("LightPowerStepSizeUpDown").Value);
                Assert.Equal(2m, Find("LightPowerStepsNumericUpDown").Value);
            }
        }
    }
}
