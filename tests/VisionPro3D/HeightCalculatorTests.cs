using System;
using Cognex.VisionPro;
using Cognex.VisionPro3D;
using Xunit;

namespace Tests.VisionPro3D
{
    // Part 267's range image height calculator: the visible pixels' heights above the plane give the statistics and
    // pixel counts; pixels without a measured height and heights outside the filter's range are left out.
    public class HeightCalculatorTests
    {
        [Fact]
        public void HeightsAreTakenAboveThePlaneFromTheVisiblePixels()
        {
            var image = new CogImage16Range();
            image.Allocate(4, 1);
            image.SetPixel(0, 0, true, 10);
            image.SetPixel(1, 0, true, 20);
            image.SetPixel(2, 0, true, 30);
            image.SetPixel(3, 0, false, 90);
            var calc = new Cog3DRangeImageHeightCalculator();

            var result = calc.Execute(image, null, 5.0);

            Assert.Equal(new[] { 15.0, 15.0, 5.0, 25.0 }, new[] { result.Mean, result.Median, result.Minimum, result.Maximum });
            Assert.Equal(new[] { 4, 3, 3 }, new[] { result.PixelCounts.NumCarePixels, result.PixelCounts.NumVisibleCarePixels, result.PixelCounts.NumUsedPixels });
            Assert.Equal(3, result.Histogram[0] + result.Histogram[result.GetHistogramBinFromHeight(15.0)] + result.Histogram[result.Histogram.Length - 1]);
            double binWidth = result.GetHeightFromHistogramBin(1) - result.GetHeightFromHistogramBin(0);
            Assert.Throws<InvalidOperationException>(() => result.GetHistogramBinFromHeight(result.GetHeightFromHistogramBin(0) - 0.75 * binWidth));

            calc.HeightRangeFilterEnabled = true;
            calc.HeightRangeFilterLow = 10.0;
            calc.HeightRangeFilterHigh = 100.0;
            Assert.Equal(20.0, calc.Execute(image, null, 5.0).Mean);
        }
    }
}
