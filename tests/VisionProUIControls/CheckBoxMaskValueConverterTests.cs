using Cognex.VisionProUI.Controls.ValueConverters;
using Xunit;

namespace Tests.VisionProUIControls
{
    // Part 145: with the mask enabled, a check box reads checked when every mask bit of the
    // property value is set; the value arrives as a long, the converter's default internal type.
    public class CheckBoxMaskValueConverterTests
    {
        [Fact]
        public void LongPropertyValueReadsTheMaskBits()
        {
            var converter = new CheckBoxMaskValueConverter(true, 4u, () => 6L);

            Assert.Equal(true, converter.ProcessGetPropertyValue(6L));
            Assert.Equal(false, converter.ProcessGetPropertyValue(3L));
        }
    }
}
