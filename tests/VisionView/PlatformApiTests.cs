using Cognex.VisionView.Platform.CE;
using Xunit;

namespace Tests.VisionView
{
    // Part 101: the CE platform's views on the adapter records that GetAdaptersInfo fills.
    public class PlatformApiTests
    {
        [Fact]
        public void AFieldSetThroughAViewAtAnOffsetReadsBack()
        {
            // The second of two 40-byte address records in one buffer.
            var entry = new PlatformAPI.IP_ADDR_STRING(new byte[80], 40);

            entry.Context = 7;

            Assert.Equal(7u, entry.Context);
        }
    }
}
