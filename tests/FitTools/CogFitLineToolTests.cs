using System;
using Cognex.VisionPro;
using Xunit;

namespace Tests.FitTools
{
    // Part 302: the line fit tool fits the points of its run params; the point it is told to ignore (an outlier)
    // is left out and the line through the rest is y = 2x + 1.
    public class CogFitLineToolTests
    {
        [Fact]
        public void LineFitOfKnownPointsGivesTheLine()
        {
            var tool = new CogFitLineTool();
            tool.RunParams.AddPoint(0, 1);
            tool.RunParams.AddPoint(1, 3);
            tool.RunParams.AddPoint(2, 5);
            tool.RunParams.AddPoint(3, 7);
            tool.RunParams.AddPoint(4, 20);
            tool.RunParams.NumToIgnore = 1;

            tool.Run();

            Assert.Equal(CogToolResultConstants.Accept, tool.RunStatus.Result);
            CogLine line = tool.Result.GetLine();
            Assert.Equal(Math.Atan2(2, 1), line.Rotation, 9);
            Assert.Equal(0, line.DistanceToPoint(10, 21), 9);
            Assert.False(tool.Result.GetUsed(4));
            Assert.Equal(0, tool.Result.RMSError, 9);
        }
    }
}
