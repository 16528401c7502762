using Cognex.Telvaren.Controls;
using Xunit;

namespace Tests.VisionView
{
    // The text entry screen feeds each key to the Asian language processor and then reads back its text and selection.
    public class CharacterProcessorTests
    {
        [Fact]
        public void ASpaceTypedWithNothingComposedLeavesAnEmptySelection()
        {
            var processor = new TelvarenCharacterProcessorJapanese();
            processor.CheckText("ab", 1, 0);

            processor.ProcessNextChar(' ', "ab", 1, 0);

            Assert.Equal(string.Empty, processor.SelectedText);
        }
    }
}
