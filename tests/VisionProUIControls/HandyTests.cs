using Cognex.VisionProUI.Controls.Implementation.Internal;
using Xunit;

namespace Tests.VisionProUIControls
{
    // Part 145: Handy.WrapText breaks long text at the last whitespace within the line length.
    public class HandyTests
    {
        [Fact]
        public void AWhitespaceAtIndexTwentyIsTheBreak()
        {
            string text = new string('a', 20) + " " + new string('b', 25);
            Assert.Equal(new string('a', 20) + "\n" + new string('b', 25) + "\n",
                Handy.WrapText(text, 30).Replace("\r\n", "\n"));
        }
    }
}
