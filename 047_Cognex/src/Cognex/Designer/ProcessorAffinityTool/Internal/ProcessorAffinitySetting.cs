/*
 * Shape of the JSON config file: one boolean per physical core for the default assignment, plus
 * per-process overrides matched by name.
 */
namespace Cognex.Designer.ProcessorAffinityTool.Internal
{
    internal class ProcessorAffinitySetting
    {
        public CustomProcessAffinity[] CustomAssignments { get; set; }
        public bool[] DefaultCoreAssignment { get; set; }

        internal class CustomProcessAffinity
        {
            public bool[] CoreAssignment { get; set; }
            public string ProcessName { get; set; }
        }
    }
}
