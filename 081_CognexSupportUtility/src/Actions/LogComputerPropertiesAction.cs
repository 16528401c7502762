/*
 * Describes three WMI queries, against Win32_OperatingSystem, Win32_PhysicalMemory and
 * Win32_Processor, each limited to a named list of properties. It hands them to
 * ManagementObjectQueryWriterAction, which writes the result to computer_properties.json. Only the
 * operating-system entry sets ShouldBeSingleValue. The memory and processor entries leave it
 * unset, since a machine can report several instances of those classes.
 */
using System.Collections.Generic;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    /// <summary>
    /// Logs the basics configuration of the computer this program is running on; much like what's visible on My Computer -> Properties.
    /// </summary>
    internal sealed class LogComputerPropertiesAction : ManagementObjectQueryWriterAction
    {
        public LogComputerPropertiesAction() : base("computer_properties.json") { }

        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Log Computer Properties",
            Description = "Logs information about the current computer system"
        };

        /// <summary>
        /// An iterator, so each Configuration is created only when the base class enumerates it, in
        /// the order operating system, memory, processor.
        /// </summary>
        protected override IEnumerable<Configuration> GetConfiguration() {
            yield return new Configuration {
                CategoryName = "Win32_OperatingSystem",
                ShouldBeSingleValue =  true,
                PropertiesToInclude = new[]
                {
                    "Name",
                    "Version",
                    "Caption",
                    "WindowsDirectory",
                    "TotalVirtualMemorySize",
                    "TotalSwapSpaceSize",
                    "FreePhysicalMemory",
                    "FreeSpaceInPagingFiles",
                    "FreeVirtualMemory",
                    "SystemDrive",
                    "SystemDirectory",
                    "OSArchitecture",
                    "CSDVersion",
                    "CodeSet",
                    "CSName",
                    "CurrentTimeZone",
                    "LastBootUpTime",
                    "LocalDateTime"
                }
            };

            // Win32_PhysicalMemory has one instance per installed memory module, so Capacity and
            // clock speed are reported per module rather than as a total.
            yield return new Configuration {
                CategoryName = "Win32_PhysicalMemory",
                PropertiesToInclude =  new[]
                {
                    "Name", 
                    "Capacity", 
                    "ConfiguredClockSpeed", 
                    "ConfiguredVoltage", 
                    "DataWidth"
                }
            };

            // Win32_Processor yields one instance per processor socket, with core and
            // logical-processor counts given for each instance.
            yield return new Configuration {
                CategoryName = "Win32_Processor",
                PropertiesToInclude =  new[]
                {
                    "Name",
                    "CurrentClockSpeed",
                    "MaxClockSpeed",
                    "AddressWidth",
                    "NumberOfCores",
                    "NumberOfEnabledCore",
                    "NumberOfLogicalProcessors",
                    "ThreadCount",
                    "VirtualizationFirmwareEnabled"
                }
            };
        }
    }
}
