using System;
using Cognex.Designer.ExampleBlocks;
using Cognex.Designer.Sequences;
using Cognex.ServiceLocator;
using Xunit;

namespace Tests.Sequences
{
    /// <summary>Part 131's example block whose I/O count sets its number of pin pairs.</summary>
    public class DynamicIOBlockTests : IDisposable
    {
        public DynamicIOBlockTests() => Locator.Init(new ServedInstances(new NoWeakEvents()));

        public void Dispose() => Locator.Reset();

        [Fact]
        public void BlockWithIOCountZeroRuns()
        {
            var block = new DynamicIOBlock { IOCount = 0 };

            block.Execute();

            Assert.Equal(BlockResultStatus.Success, block.Status.Result);
        }

        [Fact]
        public void NegativeIOCountRemovesThePinsWithoutThrowing()
        {
            var block = new DynamicIOBlock();

            block.IOCount = -1;

            Assert.Empty(block.Inputs);
            Assert.Empty(block.Outputs);
        }
    }
}
