using Cognex.VisionProUI.Controls.ValueConverters;
using Xunit;

namespace Tests.VisionProUIControls
{
    // Part 145: a bool property is shown as its declared target type, a long: true is 1, false 0.
    public class BoolToIntValueConverterTests
    {
        [Fact]
        public void BoolReadsAsLong()
        {
            var converter = new BoolToIntValueConverter();

            Assert.Equal(1L, converter.ProcessGetPropertyValue(true));
            Assert.Equal(0L, converter.ProcessGetPropertyValue(false));
        }
    }
}
