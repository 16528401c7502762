/*
 * Holds a default core mask of flags plus a core mask for each named process.
 */
namespace ProcessorAffinityTool;

internal class AffinitySettings
{
	internal class ProcessAffinity
	{
		public bool[] CoreMask { get; set; }

		public string ProcessName { get; set; }
	}

	public ProcessAffinity[] Processes { get; set; }

	public bool[] CoreMask { get; set; }
}
