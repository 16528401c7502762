using System;
using Cognex.VisionPro;
using Cognex.VisionPro3D;
using Xunit;

namespace Tests.VisionPro3D
{
    // Part 267's range image plane estimator: the least-squares plane through the visible pixels (x, y, height),
    // its normal on the positive pixel Z side; pixels without a measured height are left out.
    public class PlaneEstimatorTests
    {
        [Fact]
        public void ThePlaneIsFittedToTheVisiblePixels()
        {
            var image = new CogImage16Range();
            image.Allocate(4, 3);
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 4; x++)
                    image.SetPixel(x, y, true, (ushort)(10 + 2 * x + 3 * y));
            image.SetPixel(3, 2, false, 500);

            var result = new Cog3DRangeImagePlaneEstimator().Execute(image, null);

            double len = Math.Sqrt(4 + 9 + 1);
            Assert.Equal(11, result.NumberOfPointsUsedInEstimation);
            Assert.Equal(-2 / len, result.Plane.Normal.X, 6);
            Assert.Equal(-3 / len, result.Plane.Normal.Y, 6);
            Assert.Equal(1 / len, result.Plane.Normal.Z, 6);
            Assert.Equal(10 / len, result.Plane.Offset, 6);
            Assert.Equal(0.0, result.ResidualsRMS, 6);
        }

        [Fact]
        public void AdaptiveRansacLeavesTheOutlierOut()
        {
            var image = new CogImage16Range();
            image.Allocate(4, 3);
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 4; x++)
                    image.SetPixel(x, y, true, (ushort)(10 + 2 * x + 3 * y));
            image.SetPixel(3, 2, true, 500);
            var estimator = new Cog3DRangeImagePlaneEstimator();
            estimator.RobustFitParameters.RobustFitTechnique = Cog3DRobustFitTechniqueConstants.AdaptiveRANSAC;
            estimator.RobustFitParameters.DistanceThreshold = 0.5;

            var result = estimator.Execute(image, null);

            Assert.Equal(11, result.NumberOfPointsUsedInEstimation);
            Assert.Equal(10 / Math.Sqrt(14), result.Plane.Offset, 6);
            Assert.Equal(0.0, result.ResidualsRMS, 6);
        }
    }
}
