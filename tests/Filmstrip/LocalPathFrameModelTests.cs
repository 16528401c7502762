using System.IO;
using Cognex.Filmstrip;
using Cognex.InSight.Filmstrip.Models;
using Xunit;

namespace Tests.Filmstrip
{
    public class LocalPathFrameModelTests
    {
        /// <summary>A local-path frame takes its name and counter from its first record's file name.</summary>
        [Fact]
        public void FrameReadsNameAndCounterFromItsRecordFileName()
        {
            var burst = new LocalPathBurstModel(null);
            burst.Add(new LocalPathRecordImageModel("/records/016_2024-01-05_09-30-12.4_00003.bmp"));
            var frame = new LocalPathFrameModel();
            frame.Add(burst);

            Assert.Equal("016", frame.Name);
            Assert.Equal(3u, frame.Counter);
            Assert.Equal(new[] { "/records/016_2024-01-05_09-30-12.4_00003.bmp" }, frame.GetFileNames());
        }

        /// <summary>Renaming a record to the name of another file in its folder leaves it on its own file.</summary>
        [Fact]
        public void RecordRenamedToAnotherFilesNameKeepsItsOwnFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var own = Path.Combine(folder, "a.bmp");
                var other = Path.Combine(folder, "b.bmp");
                File.WriteAllText(own, "a");
                File.WriteAllText(other, "b");
                var record = new LocalPathRecordImageModel(own);

                Assert.Throws<IOException>(() => record.Rename("b"));

                Assert.Equal(own, record.FilePath);
                Assert.Equal("a", File.ReadAllText(own));
                Assert.Equal("b", File.ReadAllText(other));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
