using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Xunit;

namespace Tests.ApplicationWizard
{
    // Part 240's number box, which the applications the wizard generates show their numbers in: unfocused, it rounds to
    // its decimal places and drops trailing zeros after the point, never those of the integer.
    public class NumberBoxTests
    {
        static string Shown(int decimalPlaces, string value)
        {
            using (var box = new CogApplicationWizardNumberBox { DecimalPlaces = decimalPlaces })
            {
                string shown = null;
                // While the box sets its displayed text, Text reads it.
                box.TextChanged += (sender, e) => shown = box.Text;
                box.Text = value;
                return shown;
            }
        }

        [Fact]
        public void AnUnfocusedBoxShowsTheRoundedNumber()
        {
            Assert.Equal("100", Shown(0, "100"));
            Assert.Equal("0", Shown(0, "0"));
            Assert.Equal("2.5", Shown(3, "2.5"));
            Assert.Equal("4", Shown(3, "4"));
        }
    }
}
