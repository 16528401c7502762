using System;
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Sequences;
using Cognex.ServiceLocator;
using Xunit;

namespace Tests.DesignerCommunications
{
    /// <summary>144's output buffer block run through Block.Execute, as a sequence runs it.</summary>
    public class FormatOutputBufferBlockTests : IDisposable
    {
        public FormatOutputBufferBlockTests() => Locator.Init(new ServedInstances(new NoWeakEvents(), new DataFormatProvider()));

        public void Dispose() => Locator.Reset();

        [Fact]
        public void LaterItemPastArrayLengthFailsTheLengthCheck()
        {
            var items = new FormatBufferDataDescriptionCollection(new[]
            {
                new FormatBufferDataDescription { Name = "a", Type = "Integer", Offset = 0, Length = 4, Value = 1 },
                new FormatBufferDataDescription { Name = "b", Type = "Integer", Offset = 4, Length = 4, Value = 2 },
            });
            items.ArrayLength = 6;
            var block = new FormatOutputBufferBlock { DataFormat = items };

            block.Execute();

            Assert.Equal(BlockResultStatus.Error, block.Status.Result);
            Assert.IsType<InvalidOperationException>(block.Status.Exception);
        }
    }
}
