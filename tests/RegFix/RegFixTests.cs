using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.RegFix
{
    public class RegFixTests
    {
        // Mono keeps the registry as folders under MONO_REGISTRY_PATH, one values.xml a key; the run gets a fresh one.
        static (int ExitCode, string Output, string Registry) Run(bool withCabKey)
        {
            string registry = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(registry, "ClassesRoot", withCabKey ? "cabfile/shell/open/command" : ""));
            var (code, output) = ProgramRunner.Run("RegFix", "", environment: new[] { ("MONO_REGISTRY_PATH", registry) });
            return (code, output, registry);
        }

        [Fact]
        public void WritesTheCabFileCommandAndResizesMemory()
        {
            var (code, output, registry) = Run(true);
            Assert.Equal(0, code);
            Assert.Contains("RegFix: Write operation checked and successful \\Windows\\wceload.exe \"%1\".", output);
            Assert.Contains("RegFix: Registry fix successful!", output);
            string values = File.ReadAllText(Path.Combine(registry, "ClassesRoot/cabfile/shell/open/command/values.xml"));
            Assert.Contains("<value name=\"\"\ntype=\"string\">\\Windows\\wceload.exe &quot;%1&quot;</value>", values.Replace("\r", ""));
            Assert.Contains("RegFix: Save ram files successful.", output);
            long before = long.Parse(Regex.Match(output, @"Old storage memory = (\d+)").Groups[1].Value);
            Assert.True(long.Parse(Regex.Match(output, @"New storage memory = (\d+)").Groups[1].Value) > before);
            Assert.Contains("RegFix: Flush HKEY_USERS successful.", output);
        }

        [Fact]
        public void MissingKeyIsReportedAsFailedAndNotCreated()
        {
            var (code, output, registry) = Run(false);
            Assert.Equal(0, code);
            Assert.Contains("RegFix: Open registry key failed \\cabfile\\Shell\\Open\\Command!", output);
            Assert.Contains("RegFix: Registry fix failed!", output);
            Assert.False(Directory.Exists(Path.Combine(registry, "ClassesRoot/cabfile")));
        }
    }
}
