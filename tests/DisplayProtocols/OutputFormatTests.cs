using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Xunit;

namespace Tests.DisplayProtocols
{
    public class OutputFormatTests
    {
        /// <summary>A format string read back from the sheet keeps its string length limit, with or without a
        /// fixed width, so the camera still cuts long strings.</summary>
        [Fact]
        public void StringLengthLimitIsKept()
        {
            StringfFormat[] formats;
            StringfFormat.ParseFormats("%.5s", out formats);
            Assert.Equal("%.5s", formats[0].Format);
        }

        /// <summary>In bit units a protocol buffer line takes eight bits a byte, and a Bit line one bit a cell.</summary>
        [Fact]
        public void BitUnitsCountBits()
        {
            Assert.Equal(16, new FormatBufferElement(FormatInputOutputBufferDataType.Int16, "1", default(SolmetorSheetContext)).CalculateUnitSize(ProtocolDataFormat.Bit));
            Assert.Equal(1, new FormatBufferElement(FormatInputOutputBufferDataType.Bit, "1", default(SolmetorSheetContext)).CalculateUnitSize(ProtocolDataFormat.Bit));
        }
    }
}
