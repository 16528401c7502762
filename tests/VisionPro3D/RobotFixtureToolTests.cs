using System;
using Cognex.VisionPro;
using Cognex.VisionPro3D;
using Xunit;

namespace Tests.VisionPro3D
{
    // Part 219's robot fixture tool: the output image gets the fixtured 3D space under the input's selected space and
    // selects it by its plain name; the input image's spaces stay as they were.
    public class RobotFixtureToolTests
    {
        [Fact]
        public void TheFixturedSpaceIsAddedUnderTheSensorSpaceOfACopyAndSelected()
        {
            var input = new CogImage16Range();
            input.Allocate(2, 2);
            var tool = new Cog3DRobotFixtureTool();
            tool.InputImage = input;
            tool.Calibration = new Cog3DTransformLinear(new Cog3DMatrix3x3(), new Cog3DVect3(1, 2, 3));

            tool.Run();

            Assert.Equal(CogToolResultConstants.Accept, tool.RunStatus.Result);
            Assert.Equal("Robot3D", tool.OutputImage.SelectedSpaceName3D);
            var sensorFromRobot = tool.OutputImage.GetTransform3D("Sensor3D", ".").MapPoint(new Cog3DVect3(0, 0, 0));
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, new[] { sensorFromRobot.X, sensorFromRobot.Y, sensorFromRobot.Z });
            Assert.Equal("Sensor3D", input.SelectedSpaceName3D);
            Assert.Throws<Cog3DException>(() => input.GetTransform3D("Robot3D", "."));
        }

        // A copy, as the tool's Clone makes it, keeps the tool's name and its record settings.
        [Fact]
        public void ACopyKeepsTheNameAndTheRecordSettings()
        {
            var tool = new Cog3DRobotFixtureTool { Name = "Fixture" };

            var copy = new Cog3DRobotFixtureTool(tool);

            Assert.Equal("Fixture", copy.Name);
            Assert.Equal(Cog3DRobotFixtureLastRunRecordConstants.OutputImage, copy.LastRunRecordEnable);
        }
    }
}
