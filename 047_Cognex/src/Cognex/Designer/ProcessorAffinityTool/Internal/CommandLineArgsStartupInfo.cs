using System;
using Cognex.Designer.VisionPro.Implementation;

namespace Cognex.Designer.ProcessorAffinityTool.Internal
{
    /// <summary>
    /// Reads its options from Environment.GetCommandLineArgs, which also includes the executable
    /// path as the first entry.
    /// </summary>
    internal class CommandLineArgsStartupInfo : Cognex.Designer.VisionPro.Implementation.StartupInfo // in full: part 408's namespace StartupInfo would hide the class
    {
        public CommandLineArgsStartupInfo() : base(Environment.GetCommandLineArgs())
        {
        }
    }
}
