using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Cognex.Designer.Implementation.Threading;
using Xunit;

namespace Tests.ProcessorAffinity
{
    public class ProcessorAffinityTests
    {
        const string Exe = "Cognex.Designer.ProcessorAffinityTool";

        // Runs the tool in a process namespace of its own (unshare, as root), so that the only processes it lists and sets
        // are the shell that the test starts and the shell's children: a sleep, a tail and the tool itself.
        static string RunAmongOwnProcesses(string arguments)
        {
            string script = "sleep 60 & s=$!; tail -f /dev/null & t=$!; mono '" + ProgramRunner.Exe(Exe) + "' " + arguments + "; echo exit=$?; kill $s $t";
            var info = new ProcessStartInfo("unshare", "-pf --mount-proc sh -c \"" + script + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            };
            using (var process = Process.Start(info))
            {
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                Assert.Contains("exit=0", output);
                return output.Replace("\r", "");
            }
        }

        [Fact]
        public void HelpPrintsTheOptions()
        {
            var (code, output) = ProgramRunner.Run(Exe, "-h");
            Assert.Equal(0, code);
            Assert.Contains("-exclude        A comma separated list of process names", output);
            Assert.Contains("Config File Example:", output);
        }

        [Fact]
        public void ListsAndSetsAllButTheExcludedProcesses()
        {
            string output = RunAmongOwnProcesses("-s -exclude=tail -core2=sleep");
            Assert.Contains("The following processes will be set to use Core 2:\n\tsleep\n", output);
            Assert.Contains("The following processes will be excluded:\n\ttail\n", output);
            // The rest go to the first physical core, as the help says (the helper counts cores from 0).
            var firstCore = new bool[ProcessorLockedThreadHelper.PhysicalCoreCount];
            firstCore[0] = true;
            Assert.Contains("The remaining processes will be assigned with the processor affinity: " + (long)ProcessorLockedThreadHelper.GetProcessorAffinityMask(firstCore) + "\n", output);
            Assert.Matches(@"\nsleep,Affinity=\d+,Success\n", output);
            Assert.DoesNotContain("\ntail,", output);
            // The total counts the excluded tail too: the shell, sleep, tail and the tool itself.
            Assert.Contains("\n3/4 processes successfully assigned", output);
        }

        [Fact]
        public void ConfigEntriesAreLeftOutOfTheCore2List()
        {
            string config = Path.GetTempFileName();
            File.WriteAllText(config, "{ \"DefaultCoreAssignment\": [false, true], \"CustomAssignments\": [ { \"ProcessName\": \"sleep\", \"CoreAssignment\": [true, false] } ] }");
            string output = RunAmongOwnProcesses("-s -core2=sleep,tail -config=" + config);
            Assert.Contains("The following processes will be set to use Core 2:\n\ttail\n\nThe following processes will have a custom core assignment from a config file:\n\tsleep\n", output);
            var defaultMask = ProcessorLockedThreadHelper.GetProcessorAffinityMask(ProcessorLockedThreadHelper.SanitizeCoresToUse(new[] { false, true }));
            Assert.Contains("The remaining processes will be assigned with the processor affinity: " + (long)defaultMask, output);
        }

        [Fact]
        public void ValueOptionWithoutValueShowsHelp()
        {
            var (code, output) = ProgramRunner.Run(Exe, "-s -exclude");
            Assert.Equal(0, code);
            Assert.Contains("Config File Example:", output);
            Assert.DoesNotContain("Output:", output);
        }

        [Fact]
        public void MissingConfigStopsWithItsExitCode()
        {
            var (code, output) = ProgramRunner.Run(Exe, "-s -config=/nonexistent/affinity.json");
            Assert.Equal(4, code);
            Assert.Contains("Unable to find config file at path: /nonexistent/affinity.json", output);
            Assert.DoesNotContain("Output:", output);
        }

        [Fact]
        public void PromptAsksAgainUntilAnsweredAndNoCancels()
        {
            var (code, output) = ProgramRunner.Run(Exe, "", "maybe\nn\n");
            Assert.Equal(1, code);
            Assert.Contains("This application has not been qualified by QA.", output);
            Assert.Equal(2, Regex.Matches(output, @"Do you want to continue\? \[y/n\]").Count);
        }

        [Fact]
        public void PromptCancelsWhenTheInputIsClosed()
        {
            using (var process = ProgramRunner.Start(Exe))
            {
                process.StandardInput.Close();
                bool ended = process.WaitForExit(30000);
                if (!ended)
                {
                    process.Kill();
                }
                Assert.True(ended, "the question is asked again and again");
                Assert.Equal(1, process.ExitCode);
            }
        }

        [Fact]
        public void ConfigHoldingNullIsReportedInvalid()
        {
            string config = Path.GetTempFileName();
            File.WriteAllText(config, "null");
            var (code, output) = ProgramRunner.Run(Exe, "-s -config=" + config);
            Assert.Equal(8, code);
            Assert.Contains("Invalid config file", output);
            Assert.DoesNotContain("Output:", output);
        }
    }
}
