using System;
using Cognex.Designer.VisionPro.Implementation;

namespace Cognex.Designer.ProcessorAffinityTool.Internal
{
    /// <summary>
    /// Reads its options from Environment.GetCommandLineArgs, which also includes the executable
    /// path as the first entry.
    /// </summary>
    internal class CommandLineArgsStartupInfo : StartupInfo
    {
        public CommandLineArgsStartupInfo() : base(Environment.GetCommandLineArgs())
        {
        }
    }
}
