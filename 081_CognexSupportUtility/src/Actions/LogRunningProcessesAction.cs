/*
 * Lists the running processes through a single WMI query against Win32_Process, passed to
 * ManagementObjectQueryWriterAction and written to computer_processes.json. The query is limited
 * to the named identity, timing, memory and thread properties.
 */
using System.Collections.Generic;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    /// <summary>
    /// Logs all the currently running processes
    /// </summary>
    internal sealed class LogRunningProcessesAction : ManagementObjectQueryWriterAction
    {
        public LogRunningProcessesAction() : base("computer_processes.json") { }
        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Log Running Processes",
            Description = "Logs all processes that are currently running"
        };

        protected override IEnumerable<Configuration> GetConfiguration() {
   
            // ShouldBeSingleValue is left unset because Win32_Process returns one instance per
            // running process.
            yield return new Configuration {
                CategoryName = "Win32_Process",
                PropertiesToInclude =  new[]
                {
                    "Name",
                    "Caption",
                    "CommandLine",
                    "CreationClassName",
                    "CreationDate",
                    "HandleCount",
                    "KernelModeTime",
                    "UserModeTime",
                    "MaximumWorkingSetSize",
                    "MinimumWorkingSetSize",
                    "OSCreationClassName",
                    "Priority",
                    "ProcessId",
                    "ThreadCount"
                }
            };
        }
    }
}
