using System;
using Cognex.Designer.InSight.IO.DataFormatTypes;
using Xunit;

namespace Tests.InSight
{
    public class PlcDataFormatTests
    {
        /// <summary>
        /// The largest 64-bit values round up to 2^63 and 2^64 as doubles, which the integer casts cannot hold.
        /// The refusal's message is a resource string that this build does not embed, so only that it throws is checked.
        /// </summary>
        [Fact]
        public void SixtyFourBitLimitsThatRoundUpAreOutOfRange()
        {
            new LongDataFormat().VerifyDataBounds(9.2233720368547748E+18);
            Assert.NotNull(Record.Exception(() => new LongDataFormat().VerifyDataBounds((double)long.MaxValue)));
            Assert.NotNull(Record.Exception(() => new ULongDataFormat().VerifyDataBounds((double)ulong.MaxValue)));
        }
    }
}
