using System.IO;
using VProTabWizard;
using Xunit;

namespace Tests.VProTabWizard
{
    public class VProTabWizardTests
    {
        const string Exe = "CreateVProTab";

        // A supported environment is found by its automation ProgID under HKEY_CLASSES_ROOT; Mono keeps the registry as
        // folders under MONO_REGISTRY_PATH, and each run gets a fresh one holding the ProgIDs given.
        static string Run(string arguments, params string[] progIds)
        {
            string registry = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(registry, "ClassesRoot"));
            foreach (string progId in progIds)
            {
                Directory.CreateDirectory(Path.Combine(registry, "ClassesRoot", progId.ToLowerInvariant()));
            }
            return ProgramRunner.Run(Exe, arguments, environment: new[] { ("MONO_REGISTRY_PATH", registry) }).Output.Replace("\r", "");
        }

        [Fact]
        public void HelpPrintsTheUsage()
        {
            string output = Run("-h");
            Assert.Contains("\tCreateVProTab.exe -v<version> [-p<path>] [-q<path>]\n", output);
            Assert.Contains("                v14.0 for Visual Studio 2015.\n", output);
            Assert.Contains("Uninstall from all installed versions of Visual Studio :\n\n\tCreateVProTab.exe -u\n", output);
        }

        [Fact]
        public void ErrorPaths()
        {
            Assert.StartsWith("ERROR: Wrong argument(s)!\n\nTo start the GUI installer", Run("-x"));
            // No supported environment: the version asked for is not among those found.
            Assert.StartsWith("ERROR: Wrong Visual Studio version (14.0)!\nPlease press Enter to continue...", Run("-v14.0 -p/tmp"));
            // A found environment is started through its ProgID, which Mono cannot activate.
            Assert.StartsWith("ERROR: Cannot find EnvDTE.\n", Run("-v14.0 -p/tmp", "VisualStudio.DTE.14.0"));
        }

        [Fact]
        public void WindowWithoutSupportedEnvironmentOffersOnlyClose()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Assert.False(form.Controls.Find("cmdOK", true)[0].Visible);
                Assert.False(form.Controls.Find("pInit", true)[0].Visible);
                var exit = form.Controls.Find("cmdExit", true)[0];
                Assert.True(exit.Visible && exit.Enabled);
                Assert.Equal("Close", exit.Text);
                Assert.StartsWith("No supported version of Visual Studio was detected", form.Controls.Find("lblError", true)[0].Text);
            }
        }
    }
}
