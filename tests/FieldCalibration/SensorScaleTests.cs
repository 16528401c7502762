using System.Collections.Generic;
using Cognex.FieldCalibrationApplication.Core;
using Xunit;

namespace Tests.FieldCalibration
{
    // Part 403's SensorHandler: the x scale a sensor gets from its detection height and from its frustum target.
    public class SensorScaleTests
    {
        static DynamicSensor Sensor(SensorFamily family) => new DynamicSensor(
            "DS1050", family, false, new ChassisDimensions(1, 1, 1, 1), 1000, new FieldOfView(60, 100),
            new List<FrustumModel> { FrustumModel.TS20 }, 2000, 10, new ZSpecifications(50, 100, 10, 40),
            1.0, 50, 128, "", "");

        [Fact]
        public void TheXScaleFollowsTheFieldOfViewAtTheDetectionHeight()
        {
            // far 100 at base 10, near 60 at 10 + 40: height 30 sees 80 across 400 pixels.
            Assert.Equal(0.2, SensorHandler.CalculateXScaleFromDetectionHeight(Sensor(SensorFamily.DS1000), 30, 400), 9);
            // the other family always uses the far field of view.
            Assert.Equal(0.25, SensorHandler.CalculateXScaleFromDetectionHeight(Sensor(SensorFamily.DS900), 30, 400), 9);
            // the 20 wide frustum top over 60 lines, at 1000 lines a second.
            Assert.Equal(20.0 / 60 * 1000, SensorHandler.CalculateMaxMotionSpeedFromLineFrequency(Sensor(SensorFamily.DS1000), 1000), 9);
            Assert.Throws<SensorHandlerInvalidModelException>(() => SensorHandler.CalculateXScaleFromDetectionHeight(Sensor(SensorFamily.None), 30, 400));
        }
    }
}
