using System.IO;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Xunit;

namespace Tests.InSight
{
    // Part 361: the OCR tool's settings in a font packet, one 4-byte value for each of the settings function's
    // arguments in the order of their keys (0x1300 | 0 to 0x1300 | 41).
    public class OcrMaxFontTests
    {
        [Fact]
        public void StringLengthsAreReadUnderTheirOwnKeys()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            for (int i = 0; i < 39; i++)
                writer.Write(i == 35 ? 8 : i == 36 ? 2 : 0); // after the string length mode: maximum 8, minimum 2
            stream.Position = 0;

            var settings = new OcrMaxFont.InternalSettings(new IspReader(stream, SolmetorInSightLanguage.English));

            Assert.Equal(8, settings.GetValue(OcrMaxFont.InternalSettings.ArgumentKey.MaximumStringLength));
            Assert.Equal(2, settings.GetValue(OcrMaxFont.InternalSettings.ArgumentKey.MinimumStringLength));
        }
    }
}
