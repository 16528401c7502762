using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ToolBlock;
using Xunit;

namespace Tests.ToolBlock
{
    public class ToolBlockTests
    {
        [Fact]
        public void TerminalsAreFoundByNameAndListedAsTheBlocksTerminalPaths()
        {
            var block = new CogToolBlock();
            var threshold = new CogToolBlockTerminal("Threshold", 5);
            block.Inputs.Add(threshold);
            block.Outputs.Add(new CogToolBlockTerminal("Count", typeof(int)));

            Assert.Equal(5, block.Inputs["Threshold"].Value);
            Assert.Same(threshold, block.Inputs[threshold.ID]);
            Assert.Equal(new[] { "|Threshold|Inputs.Item[\"" + threshold.ID + "\"].Value.(System.Int32)" },
                block.Inputs.GetFormattedTerminalStrings("Inputs."));
            Assert.Throws<CogCollectionDuplicateKeyException>(() => block.Outputs.Add(new CogToolBlockTerminal("Count", typeof(int))));
            var total = new CogToolBlockTerminal("Total", typeof(int));
            block.Outputs.Add(total);
            Assert.Throws<CogCollectionDuplicateKeyException>(() => total.Name = "Count");
            Assert.Equal("Total", total.Name);
        }
    }
}
