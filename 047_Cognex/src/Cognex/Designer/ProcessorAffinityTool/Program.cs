/*
 * Console tool that changes the processor affinity of every running process. Main first shows
 * usage for a help request or an option given without a value. It then requires the administrator
 * role and asks for confirmation unless -s or -skip is given. After that it either resets every
 * process to all cores through RestoreAllProcesses, or builds masks from the command line and an
 * optional JSON config read by GetProcessorAffinitySetting and applies them one process at a time.
 * The print helpers and both loops' error paths restore the console colour captured when Main
 * starts, so that capture must come before any coloured output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.ProcessorAffinityTool.Internal;
using Newtonsoft.Json;

namespace Cognex.Designer.ProcessorAffinityTool
{
    internal class Program
    {
        /// <summary>
        /// Colour captured on entry to Main; every coloured write resets to it, so it must be set
        /// before PrintError, PrintWarning or either assignment loop runs.
        /// </summary>
        private static ConsoleColor _defaultForegroundColor;
        /// <summary>
        /// Matched against ProcessName only, case-sensitively; a matching process always gets the
        /// all-cores mask, ahead of config and -core2 assignments, though -exclude is checked
        /// earlier and still skips it.
        /// </summary>
        private static readonly string[] DesignerProcesses = { "Cognex.Designer", "Cognex.Designer.VisionPro.Runtime" };

        private static void Main()
        {
            _defaultForegroundColor = Console.ForegroundColor;

            var startupInfo = new CommandLineArgsStartupInfo();

            // Usage is shown for -help, -h or -?, and also when -exclude, -core2 or -config is
            // present but Get returns null for it, so an option that takes a value but has none
            // prints help and returns without changing anything.
            if (startupInfo.Exists("help") || startupInfo.Exists("h") || startupInfo.Exists("?") ||
                (startupInfo.Exists("exclude") && startupInfo.Get("exclude") == null) ||
                (startupInfo.Exists("core2") && startupInfo.Get("core2") == null) ||
                (startupInfo.Exists("config") && startupInfo.Get("config") == null))
            {
                PrintHelp();
                return;
            }

            // Environment.Exit ends the process at once, so a non-administrator never reaches the
            // prompt or any affinity change.
            using (var identity = WindowsIdentity.GetCurrent())
            {
                var principal = new WindowsPrincipal(identity);
                if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    PrintError(Environment.NewLine + "You need administrator privileges to run this application.");
                    Console.WriteLine("Press any key to exit...");
                    Console.ReadKey(true);
                    Environment.Exit((int) ExitCodes.InsuficientPrivileges);
                }
            }

            if (!startupInfo.Exists("skip") && !startupInfo.Exists("s"))
            {
                PrintWarning(
                    @"
WARNING: This application is designed for Cognex internal use only.
This application has not been qualified by QA. Use at your own risk.
");
                // Starts empty so the first pass matches neither answer and falls through to the
                // prompt; any lowercased answer other than y, yes, n or no asks again.
                var response = string.Empty;
                while (true)
                {
                    if (string.Equals(response, "y") || string.Equals(response, "yes"))
                    {
                        break;
                    }

                    if (string.Equals(response, "n") || string.Equals(response, "no"))
                    {
                        Environment.Exit((int) ExitCodes.Canceled);
                    }

                    Console.WriteLine("Do you want to continue? [y/n]");
                    // A closed input stream returns null, which is treated as a cancel.
                    response = Console.ReadLine()?.ToLower();
                    if (response == null)
                    {
                        Environment.Exit((int) ExitCodes.Canceled);
                    }
                }
            }

            // Restore returns before -exclude, -core2 and -config are read, so none of those
            // options affect restore mode.
            if (startupInfo.Exists("restore") || startupInfo.Exists("r"))
            {
                RestoreAllProcesses();
                return;
            }

            var excludedProcesses = new List<string>();
            if (startupInfo.Exists("exclude"))
            {
                // Empty entries are dropped but spaces are kept: "a,,b" gives a and b, while "a,
                // b" gives a and " b", and " b" never matches because the comparisons below are
                // exact.
                var processesToExclude =
                    startupInfo.Get("exclude").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                excludedProcesses.AddRange(processesToExclude);
            }

            ProcessorAffinitySetting processorAffinitySetting = null;

            if (startupInfo.Exists("config"))
            {
                // The helper ends the process on a missing or invalid file, so a non-null result
                // here always has non-null CustomAssignments and DefaultCoreAssignment.
                processorAffinitySetting = GetProcessorAffinitySetting(startupInfo.Get("config"));
            }

            // Mended: the helper counts physical cores from 0, so the help's Core 2 is index 1 and
            // its Core 1 index 0 (2 and 1 gave the third and the second core).
            var core2ProcessorAffinity =
                ProcessorLockedThreadHelper.GetProcessorAffinityMask(1);
            // Without a config the default mask comes from the single index 0 rather than from a
            // per-core array.
            var defaultProcessorAffinity = processorAffinitySetting != null
                ? ProcessorLockedThreadHelper.GetProcessorAffinityMask(processorAffinitySetting
                    .DefaultCoreAssignment)
                : ProcessorLockedThreadHelper.GetProcessorAffinityMask(0);

            var core2Processes = new List<string>();
            if (startupInfo.Exists("core2"))
            {
                var processesToExclude =
                    startupInfo.Get("core2").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                core2Processes.AddRange(processesToExclude);

                if (core2Processes.Any())
                {
                    Console.WriteLine(Environment.NewLine + "The following processes will be set to use Core 2:");
                    foreach (var processName in core2Processes)
                    {
                        // A -core2 name that also has a config entry is left out of this list,
                        // because the loop below gives the config entry precedence over -core2.
                        if (processorAffinitySetting != null && processorAffinitySetting.CustomAssignments.Any(x =>
                                x.ProcessName.Equals(processName)))
                        {
                            continue;
                        }

                        Console.WriteLine("\t" + processName);
                    }
                }
            }

            if (excludedProcesses.Any())
            {
                Console.WriteLine("The following processes will be excluded:");
                foreach (var processName in excludedProcesses)
                {
                    Console.WriteLine("\t" + processName);
                }
            }

            if (processorAffinitySetting != null &&
                processorAffinitySetting.CustomAssignments.Any())
            {
                Console.WriteLine(
                    Environment.NewLine +
                    "The following processes will have a custom core assignment from a config file:");

                foreach (var customAssignment in processorAffinitySetting.CustomAssignments)
                {
                    Console.WriteLine("\t" + customAssignment.ProcessName);
                }
            }

            // IntPtr formats the mask as a decimal number.
            Console.WriteLine(string.Format(
                "{0}The remaining processes will be assigned with the processor affinity: {1}",
                Environment.NewLine, defaultProcessorAffinity));

            Console.WriteLine(Environment.NewLine + "Output:");

            // Snapshot sorted by name so the output is alphabetical; its length is the denominator
            // of the final count, so skipped processes count as unassigned, e.g. 120 processes
            // with 5 excluded and 100 set prints 100/120.
            var processes = Process.GetProcesses().OrderBy(p => p.ProcessName).ToArray();

            var successCount = 0;
            foreach (var process in processes)
            {
                // Reading MainModule or setting the affinity can throw for processes this account
                // cannot open or that have already exited; the catch prints the message in red and
                // moves on without counting the process.
                try
                {
                    // Exclusion is tested first, against both the process name and the main module
                    // file name, exactly and case-sensitively, so it overrides every rule below; a
                    // match on ProcessName means MainModule is never read.
                    if (excludedProcesses.Contains(process.ProcessName) ||
                        excludedProcesses.Contains(process.MainModule.ModuleName))
                    {
                        continue;
                    }

                    // Config entries match either name while ignoring case; the result is null
                    // when there is no config, and the first matching entry wins when several
                    // share a name.
                    var customAssignment = processorAffinitySetting?.CustomAssignments.FirstOrDefault(x =>
                        x.ProcessName.Equals(process.ProcessName, StringComparison.OrdinalIgnoreCase) ||
                        x.ProcessName.Equals(process.MainModule.ModuleName, StringComparison.OrdinalIgnoreCase));

                    // Precedence is Designer processes, then a config entry, then -core2, then the
                    // default mask.
                    IntPtr affinity;
                    if (DesignerProcesses.Contains(process.ProcessName))
                    {
                        affinity = GetAllCoresProcessProcessorAffinity();
                    }
                    else if (customAssignment != null)
                    {
                        affinity =
                            ProcessorLockedThreadHelper.GetProcessorAffinityMask(customAssignment.CoreAssignment);
                    }
                    else if (core2Processes.Contains(process.ProcessName) ||
                             core2Processes.Contains(process.MainModule.ModuleName))
                    {
                        affinity = core2ProcessorAffinity;
                    }
                    else
                    {
                        affinity = defaultProcessorAffinity;
                    }

                    process.ProcessorAffinity = affinity;

                    Console.WriteLine(
                        $"{process.ProcessName},Affinity={process.ProcessorAffinity},Success");

                    successCount++;
                }
                catch (Exception e)
                {
                    // The colour is reset straight after the failure line so later success lines
                    // print in the original colour.
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine($"{process.ProcessName},{e.Message}");
                    Console.ForegroundColor = _defaultForegroundColor;
                }
            }

            Console.WriteLine($"{Environment.NewLine}{successCount}/{processes.Length} processes successfully assigned");
        }

        /// <summary>
        /// Loads and checks the JSON config, ending the process with ConfigNotFound or
        /// InvalidConfig instead of returning on any failure, so a caller never receives null.
        /// </summary>
        private static ProcessorAffinitySetting GetProcessorAffinitySetting(string configPath)
        {
            ProcessorAffinitySetting processorAffinitySetting = null;

            // Environment.Exit does not return, so past this check the file exists.
            if (string.IsNullOrEmpty(configPath) || !File.Exists(configPath))
            {
                PrintError("Unable to find config file at path: " + configPath);
                Environment.Exit((int) ExitCodes.ConfigNotFound);
            }

            try
            {
                // Any exception from reading or parsing, such as malformed JSON, ends the process
                // with InvalidConfig and prints the full exception text.
                processorAffinitySetting =
                    JsonConvert.DeserializeObject<ProcessorAffinitySetting>(File.ReadAllText(configPath));
            }
            catch (Exception e)
            {
                PrintError($"Failed to deserialize config file. See exception details below.{Environment.NewLine}{e}");
                Environment.Exit((int) ExitCodes.InvalidConfig);
            }

            // A missing CustomAssignments becomes an empty array so callers can use Any and loops
            // without null checks; this runs before the null check below, which is why it tests
            // the setting itself for null.
            if (processorAffinitySetting != null && processorAffinitySetting.CustomAssignments == null)
            {
                processorAffinitySetting.CustomAssignments = new ProcessorAffinitySetting.CustomProcessAffinity[0];
            }

            // A file containing only "null", or one that omits DefaultCoreAssignment, is reported
            // as an invalid config.
            if (processorAffinitySetting == null || processorAffinitySetting.DefaultCoreAssignment == null)
            {
                PrintError("Invalid config file: DefaultCoreAssignment is missing.");
                Environment.Exit((int) ExitCodes.InvalidConfig);
            }

            // An array whose length differs from the machine's physical core count is replaced by
            // the helper's sanitized array, and the new values are printed; e.g. the four-entry
            // sample in the help text is rewritten on a machine that does not have four physical
            // cores.
            if (processorAffinitySetting.DefaultCoreAssignment.Length !=
                ProcessorLockedThreadHelper.PhysicalCoreCount)
            {
                var sanitized =
                    ProcessorLockedThreadHelper.SanitizeCoresToUse(processorAffinitySetting.DefaultCoreAssignment);
                processorAffinitySetting.DefaultCoreAssignment = sanitized;
                PrintWarning("DefaultCoreAssignment length does not match the number of physical cores on this machine. Sanitizing to " +
                             string.Join(", ", sanitized));
            }

            // Each custom entry's array is checked and replaced the same way before any mask is
            // built from it.
            foreach (var customAssignment in processorAffinitySetting.CustomAssignments)
            {
                if (customAssignment.CoreAssignment.Length != ProcessorLockedThreadHelper.PhysicalCoreCount)
                {
                    var sanitized = ProcessorLockedThreadHelper.SanitizeCoresToUse(customAssignment.CoreAssignment);
                    customAssignment.CoreAssignment = sanitized;
                    PrintWarning(customAssignment.ProcessName + "CoreAssignment length does not match the number of physical cores on this machine. Sanitizing to " +
                                 string.Join(", ", sanitized));
                }
            }

            return processorAffinitySetting;
        }

        /// <summary>
        /// Gives every running process, Designer processes included, the all-cores mask, with the
        /// same per-process error handling and success count as the loop in Main.
        /// </summary>
        private static void RestoreAllProcesses()
        {
            Console.WriteLine("Restoring all processes to use all cores.");

            var processes = Process.GetProcesses().OrderBy(p => p.ProcessName).ToArray();

            var successCount = 0;
            var allCoresProcessorAffinity = GetAllCoresProcessProcessorAffinity();
            foreach (var process in processes)
            {
                try
                {
                    process.ProcessorAffinity = allCoresProcessorAffinity;
                    Console.WriteLine(
                        $"{process.ProcessName},Affinity={process.ProcessorAffinity},Success");
                    successCount++;
                }
                catch (Exception e)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine($"{process.ProcessName},{e.Message}");
                    Console.ForegroundColor = _defaultForegroundColor;
                }
            }

            Console.WriteLine($"{Environment.NewLine}{successCount}/{processes.Length} processes successfully assigned");
        }

        /// <summary>
        /// Builds one true flag per physical core, e.g. [true, true, true, true] on four cores, and
        /// turns it into a mask through the helper.
        /// </summary>
        private static IntPtr GetAllCoresProcessProcessorAffinity()
        {
            var availableCores = new bool[ProcessorLockedThreadHelper.PhysicalCoreCount];
            for (var i = 0; i < ProcessorLockedThreadHelper.PhysicalCoreCount; i++)
            {
                availableCores[i] = true;
            }

            return ProcessorLockedThreadHelper.GetProcessorAffinityMask(availableCores);
        }

        /// <summary>
        /// Writes the message in red, then restores the colour captured in Main.
        /// </summary>
        private static void PrintError(string message)
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(message);
            Console.ForegroundColor = _defaultForegroundColor;
        }

        /// <summary>
        /// Prints the usage text; Main returns right after it, before the privilege check.
        /// </summary>
        private static void PrintHelp()
        {
            Console.WriteLine(
                @"
Assigns the processor affinity for non-Designer processes to the first core.
This utility can be used in conjunction with the Core Assignment feature of
Cognex Designer to further optimize performance.

Cognex.Designer.ProcessorAffinityTool [-exclude] [-core2] [-r restore] [-config] [-s skip] [-h help]

    -exclude        A comma separated list of process names which should be
                    excluded from being assigned.
    -core2          A comma separated list of process names which should be
                    assigned to Core 2. By default all non-Designer processes are assigned
                    to Core 1. (Index starts at 1)
    -r restore      Assigns the processor affinity for all processes to all 
                    cores. The processes in -exclude and -core2 are excluded
                    from this.
    -config         The full path to a config file to change default core assignments
                    and set custom core assignments for specific processes. 
                    See the bottom of the help message for sample config file contents.
    -s skip         Skips the warning message and prompt.
    -h help         Displays this help message.

Config File Example:
{
    ""DefaultCoreAssignment"": [true, true, false, false],
    ""CustomAssignments"":[
        {
            ""ProcessName"": ""MyProcess1"",
            ""CoreAssignment"": [true, true, true, false]
        },
        {
            ""ProcessName"": ""MyProcess2"",
            ""CoreAssignment"": [true, false, false, false]
        }
    ]
}
");
        }

        /// <summary>
        /// Writes the message in yellow, then restores the colour captured in Main.
        /// </summary>
        private static void PrintWarning(string message)
        {
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.WriteLine(message);
            Console.ForegroundColor = _defaultForegroundColor;
        }
    }
}
