using System;
using System.IO;
using Cognex.VisionPro.ApplicationWizard.Implementation.Internal;
using Xunit;

namespace Tests.ApplicationWizard
{
    public class ApplicationWizardTests
    {
        const string Exe = "Cognex.VisionPro.ApplicationWizardConsole";

        // Mono creates the COM string dictionary that CogLocalizer asks for through ole32.dll from its own library, so it
        // finds the stand-in beside the exe through LD_LIBRARY_PATH.
        static (int ExitCode, string Output) Run(string arguments, params (string Name, string Value)[] environment)
        {
            var all = new (string, string)[environment.Length + 1];
            all[0] = ("LD_LIBRARY_PATH", AppDomain.CurrentDomain.BaseDirectory);
            environment.CopyTo(all, 1);
            return ProgramRunner.Run(Exe, arguments, environment: all);
        }

        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        // The build copies the shipped template beside the exe and the tests, so their folder is the library root whose
        // templates/ApplicationWizard/Current a configuration without its own template folder uses.
        static readonly string Root = AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void UsageNamesTheExeAndItsOptions()
        {
            var (code, output) = Run("/?");
            Assert.Equal(0, code);
            Assert.Contains("Usage:", output);
            Assert.Contains("  " + Exe + " config_file /generate [/source <none | csharp | vbnet>] [/output <output_dir>]", output);
            Assert.Contains("    /output:    Output directory.", output);
        }

        [Fact]
        public void ArgumentErrorsAreAllReportedBeforeTheUsage()
        {
            var (code, output) = Run("app.cfg /source cobol /verbose /output");
            Assert.Equal(1, code);
            Assert.Contains("Invalid Arg: cobol", output);
            Assert.Contains("Unknown Arg: /verbose", output);
            Assert.Contains("Missing Arg: /output", output);
            Assert.Contains("Missing Generate.", output);
            Assert.True(output.IndexOf("Missing Generate.") < output.IndexOf("Usage:"));
        }

        // A configuration saved as the wizard saves it: a tab of job 0 showing one result in a text box; without a template
        // folder it uses the shipped one.
        static string SaveConfiguration(string folder, string templateDirectory = null)
        {
            var info = new CogDesignerApplicationInfo();
            info.VppFilename = Path.Combine(folder, "Inspection.vpp");
            info.ApplicationName = "Bottle Check";
            if (templateDirectory != null)
            {
                info.ApplicationTemplateDirectory = templateDirectory;
            }
            var count = new CogDesignerGUIJobItem { Caption = "Part count", ControlType = CogDesignerGUIItemType.TextBox, JobIndex = 0, JobPath = "Count" };
            info.Tabs = new[] { new CogDesignerGUITab { Caption = "Results", JobIndex = 0, Items = new CogDesignerGUIItem[] { count } } };
            string config = Path.Combine(folder, "app.cfg");
            info.SaveToFile(config);
            return config;
        }

        [Fact]
        public void GeneratesAndBuildsTheApplicationOfASavedConfiguration()
        {
            string folder = NewFolder();
            string config = SaveConfiguration(folder);
            string output = Path.Combine(folder, "out");

            // The command line's language and folder replace those of the file.
            var (code, printed) = Run("\"" + config + "\" /generate /source csharp /output \"" + output + "\"", ("VPRO_ROOT", Root));

            Assert.True(code == 0, printed);
            Assert.Contains("<AssemblyName>BottleCheck</AssemblyName>", File.ReadAllText(Path.Combine(output, "VisionApplication", "VisionApplication.csproj")));
            string form = File.ReadAllText(Path.Combine(output, "VisionApplication", "Form1.cs"));
            Assert.Contains("private const string mApplicationName = \"Bottle Check\";", form);
            Assert.Contains("private TextBox textBox_Job0_PartCount;", form);
            Assert.Contains("this.tabControl_JobTabs.Controls.Add(this.tabPage_Job0_Results);", form);
            Assert.Contains("name=\"RunButton\"", File.ReadAllText(Path.Combine(output, "VisionControl", "strings.resx")));
            Assert.True(File.Exists(Path.Combine(output, "VisionApplication", "bin", "Release", "BottleCheck.exe")));
        }

        [Fact]
        public void WithoutTheLibraryRootTheBuildFailsWithCode2()
        {
            string folder = NewFolder();
            string config = SaveConfiguration(folder, Path.Combine(Root, "templates", "ApplicationWizard", "Current"));
            string output = Path.Combine(folder, "out");

            var (code, printed) = Run("\"" + config + "\" /generate /source csharp /output \"" + output + "\"");

            Assert.Equal(2, code);
            Assert.Contains("Compile failed.", printed);
            Assert.True(File.Exists(Path.Combine(output, "VisionApplication", "Form1.cs")));
            Assert.False(File.Exists(Path.Combine(output, "VisionApplication", "bin", "Release", "BottleCheck.exe")));
        }

        [Fact]
        public void AFileThatIsNoConfigurationEndsWithCode3()
        {
            string folder = NewFolder();
            string config = Path.Combine(folder, "notes.cfg");
            File.WriteAllText(config, "not a saved configuration");

            var (code, output) = Run("\"" + config + "\" /generate");

            Assert.Equal(3, code);
            Assert.NotEqual("", output.Trim());
            Assert.DoesNotContain("Usage:", output);
        }
    }
}
