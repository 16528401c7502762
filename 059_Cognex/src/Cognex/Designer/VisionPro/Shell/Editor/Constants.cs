namespace Cognex.Designer.VisionPro.Shell.Editor
{
	/// <summary>
	/// The titles the shell's document shows (no file of the sources gives their texts).
	/// </summary>
	internal static class Titles
	{
		/// <summary>The document's title until a project is loaded.</summary>
		public const string DEVICE_COMMISSION = "Device Commission";
	}

	/// <summary>
	/// The start-up options the shell's document reads (no file of the sources gives their names).
	/// </summary>
	internal static class Constants
	{
		/// <summary>With this option the document loads the project of the start-up options at once.</summary>
		public const string GIG5000_OPTION = "gig5000";
	}
}
