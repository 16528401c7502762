using System.IO;
using System.Threading.Tasks;
using Cognex.Platform;
using Xunit;

namespace Tests.Platform
{
    public class BackupTests
    {
        // Part 070: a backup holds the paths its configuration lists; restoring it writes them back over the data folder.
        [Fact]
        public async Task BackupRestoresListedFiles()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string data = Path.Combine(root, "data");
            Directory.CreateDirectory(Path.Combine(data, "configs"));
            File.WriteAllText(Path.Combine(data, "configs", "a.json"), "1");
            File.WriteAllText(Path.Combine(data, "other.txt"), "x");
            File.WriteAllText(Path.Combine(root, "cfg.json"), "[\"configs\"]");

            string archive = await PlatformCommonOperations.CreateBackup(Path.Combine(root, "cfg.json"), Path.Combine(root, "backup"), data);
            File.WriteAllText(Path.Combine(data, "configs", "a.json"), "2");

            Assert.Null(await PlatformCommonOperations.Restore(archive, data, null));
            Assert.Equal("1", File.ReadAllText(Path.Combine(data, "configs", "a.json")));
            Assert.IsType<IOException>(await PlatformCommonOperations.Restore(Path.Combine(data, "other.txt"), data, null));
            Directory.Delete(root, true);
        }
    }
}
