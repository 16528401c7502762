using Cognex.InSight.Controls.ViewModels;
using Xunit;

namespace Tests.PropertySheet
{
    public class IntArgRangeTest
    {
        [Fact]
        public void EditIntKeepsTheValueWithinTheArgumentsLimits()
        {
            var arg = new PropertySheetIntArgViewModel(new PropertySheetArgConfig("Acquisition.Line.DebounceRisingEdge", 0, 20));
            arg.SetMinMax(1, 10);
            Assert.Equal("EditInt(10,1,10)", arg.BuildEditInt());
        }
    }
}
