using System;
using System.IO;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Utils.IO;
using Xunit;

namespace Tests.Deployer
{
    public class DeployerTests
    {
        const string Exe = "Cognex.Designer.Deployer";

        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        // A project folder as the deployer reads it: the project file (the folder's name plus .vpp) is a zip project
        // holding the general settings, written with the project's own ZipProject and JSON serializer; beside it a
        // folder of the project's files.
        static string WriteProject(string parent, string name)
        {
            string folder = Path.Combine(parent, name);
            Directory.CreateDirectory(Path.Combine(folder, "Images"));
            File.WriteAllText(Path.Combine(folder, "Images", "part.txt"), "image");
            string projectFile = Path.Combine(folder, name + ".vpp");
            ZipHelper.CreateZipFromBytesEntries(projectFile, new ByteEntry[0], null, null);
            var serializer = new DefaultJsonSerializer();
            using (var project = new ZipProject(serializer, projectFile))
            {
                project.StoreMetaData("General", new GeneralSettings { ProjectName = name, Version = new Version(1, 2) });
                project.Save(new ProjectFileMetaData { APIVersion = new Version(1, 0), Profile = "VisionPro Designer" });
            }
            return folder;
        }

        [Fact]
        public void HelpPrintsTheUsage()
        {
            var (exitCode, output) = ProgramRunner.Run(Exe, "/help");
            Assert.Equal(0, exitCode);
            Assert.Contains("Showing arguments from code", output);
            Assert.DoesNotContain("Loading the project", output);
        }

        // The project is found and its password checked; then the plugin manager, which the start calls before the
        // bootstrapper, brings in its WPF windows (plugin selection, duplicates), and WPF is not in Mono: the start
        // stops there, as the program reports, before any deployment folder is made.
        [Fact]
        public void TheProjectIsReadThenTheStartStopsAtThePluginWindows()
        {
            string root = NewFolder();
            string project = WriteProject(root, "Demo");
            string target = Path.Combine(root, "Deployed");
            var (exitCode, output) = ProgramRunner.Run(Exe, "\"/projectfile=" + project + "\" \"/deploymentfolder=" + target + "\"", environment: ("HOME", root));
            Assert.Contains("Loading the project and plugins...", output);
            Assert.DoesNotContain("does not exist", output);
            Assert.Contains("Failed to initialize the deployment program with error: Could not load file or assembly 'PresentationFramework", output);
            Assert.False(Directory.Exists(target), output);
            Assert.Equal(1, exitCode);
        }

        [Fact]
        public void MissingProjectStopsTheStart()
        {
            string root = NewFolder();
            string project = Path.Combine(root, "Missing");
            var (exitCode, output) = ProgramRunner.Run(Exe, "\"/projectfile=" + project + "\"", environment: ("HOME", root));
            Assert.Equal(1, exitCode);
            Assert.Contains("Failed to initialize the deployment program with error: The project file '" + Path.Combine(project, "Missing.vpp") + "' does not exist.", output);
        }

        [Fact]
        public void NoProjectArgumentEndsWithCode4()
        {
            string root = NewFolder();
            var (exitCode, output) = ProgramRunner.Run(Exe, "/overwritefolders", environment: ("HOME", root));
            Assert.Equal(4, exitCode);
            Assert.Contains("Command line deployment requires the 'projectfile' or 'projectpackage' argument", output);
        }
    }
}
