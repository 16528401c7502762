using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Cognex.VisionPro.Exceptions;
using Xunit;

namespace Tests.QuickBuild
{
    // Part 235's job exceptions carry the name of the job they were raised on across a serialization boundary
    // (another application domain or remoting), as their serialized form holds it.
    public class JobExceptionTests
    {
        [Fact]
        public void AJobNameComesBackFromSerialization()
        {
            var stream = new MemoryStream();
            var formatter = new BinaryFormatter();
            formatter.Serialize(stream, new CogNotStoppedException("job1", "msg"));
            stream.Position = 0;

            var copy = (CogNotStoppedException)formatter.Deserialize(stream);

            Assert.Equal("job1", copy.JobName);
            Assert.Equal("msg", copy.Message);
        }
    }
}
