using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Cognex.FieldCalibration.Core;
using Cognex.FieldCalibrationApplication.Core;
using Xunit;

namespace Tests.FieldCalibration
{
    // Part 403's CMMHandler: the measured frustum features written to a CMM file and read back, checked by 204's CogFieldCalibrateUtilities.
    public class CmmFileTests
    {
        static List<List<double>> Features(double offset)
        {
            var features = new List<List<double>>();
            for (int i = 0; i < 8; i++) features.Add(new List<double> { i + offset, 2 * i, -0.5 * i });
            return features;
        }

        [Fact]
        public void FeaturesWrittenToAFileAreReadBackPerSubobject()
        {
            string file = Path.GetTempFileName();
            try
            {
                CMMHandler.Write(file, new List<int> { 7, 3 }, new List<List<List<double>>> { Features(0.25), Features(10) },
                    new List<List<List<double>>> { Features(0), Features(9.75) }, "1.0");
                var ids = new List<int>(); var phys = new List<List<List<double>>>(); var model = new List<List<List<double>>>();
                CMMHandler.Read(file, ids, phys, model);
                Assert.Equal(new[] { 7, 3 }, ids);
                Assert.Equal(new[] { 15.0, 10, -2.5 }, phys[1][5]);
                Assert.Equal(new[] { 9.75, 0, 0 }, model[1][0]);

                File.WriteAllLines(file, new[] { "1,0,0,0,0,0,0,0" });
                Assert.Throws<CogFieldCalibrateInvalidSubobjectFeaturesException>(() => CMMHandler.Read(file, ids, phys, model));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void FeaturesWrittenUnderACommaDecimalCultureAreReadBack()
        {
            string file = Path.GetTempFileName();
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                CMMHandler.Write(file, new List<int> { 7 }, new List<List<List<double>>> { Features(0.25) },
                    new List<List<List<double>>> { Features(0) }, "1.0");
                var ids = new List<int>(); var phys = new List<List<List<double>>>(); var model = new List<List<List<double>>>();
                CMMHandler.Read(file, ids, phys, model);
                Assert.Equal(new[] { 3.25, 6, -1.5 }, phys[0][3]);
            }
            finally { CultureInfo.CurrentCulture = culture; File.Delete(file); }
        }
    }
}
