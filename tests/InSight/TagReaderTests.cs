using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cognex.InSight.Job.Common;
using Cognex.InSight.Job.Ise.Tags;
using Xunit;

namespace Tests.InSight
{
    public class TagReaderTests
    {
        /// <summary>A job tag block whose one key has a data type the reader does not know, with a negative length.</summary>
        [Fact]
        public void AnUnknownTagWithANegativeLengthFailsTheLoad()
        {
            var block = new List<byte>();
            block.AddRange(BitConverter.GetBytes(12));
            block.Add((byte)'J');
            block.AddRange(new byte[] { (byte)'k', 0, 0x7F });
            block.AddRange(BitConverter.GetBytes(-7));

            var read = Task.Run(() => Assert.Throws<JobLoadException>(() => TagReader.Read(block.ToArray())));

            Assert.True(read.Wait(10000), "reading the block did not end");
        }
    }
}
