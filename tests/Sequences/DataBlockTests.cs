using System;
using System.Text;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal.Blocks.Data;
using Cognex.ServiceLocator;
using Xunit;

namespace Tests.Sequences
{
    /// <summary>395's data blocks run through Block.Execute, as a sequence runs them.</summary>
    public class DataBlockTests : IDisposable
    {
        // A block's properties subscribe to its changes through the locator's weak event factory;
        // no project is open here, so the locator holds only that one.
        public DataBlockTests() => Locator.Init(new ServedInstances(new NoWeakEvents()));

        public void Dispose() => Locator.Reset();

        [Fact]
        public void NewEncodeBlockEncodesAsUtf8()
        {
            var block = new EncodeBlock { Text = "é" };

            block.Execute();

            Assert.Equal(BlockResultStatus.Success, block.Status.Result);
            Assert.Equal(Encoding.UTF8.CodePage, block.EncodingCodePage);
            Assert.Equal(Encoding.UTF8.GetBytes("é"), block.Data);
        }

        [Fact]
        public void FailedRunOfBlockWithoutHandleIsReportedAsError()
        {
            var block = new EncodeBlock();

            block.Execute();

            Assert.Equal(BlockResultStatus.Error, block.Status.Result);
            Assert.IsType<InvalidOperationException>(block.Status.Exception);
        }
    }
}
