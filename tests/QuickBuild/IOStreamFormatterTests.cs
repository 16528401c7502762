using System.Globalization;
using Cognex.VisionPro.QuickBuild.IO;
using Xunit;

namespace Tests.QuickBuild
{
    // Part 136's output stream formatters turn a job's result values into the text written to a TCP/IP device.
    public class IOStreamFormatterTests
    {
        [Fact]
        public void TheDoubleFormatterFormatsAFloatResult()
        {
            string text = CogIOStreamFormatter.GetFormattedString(1.5f, "Double(3,0,0,1)");

            Assert.Equal("1" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "5", text);
        }
    }
}
