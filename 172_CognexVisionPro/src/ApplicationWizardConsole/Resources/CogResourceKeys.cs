namespace Cognex.VisionPro.ApplicationWizardConsole.Resources 
{
	/// <summary>
	/// Keys passed to CogLocalizer to look up localized console text; each value equals its field
	/// name, so renaming a key requires the same name in the resource file.
	/// </summary>
	public class CogResourceKeys 
	{
    /// <summary>
    /// Help file.
    /// </summary>
		public const string RkHelpFile = "RkHelpFile";
    /// <summary>
    /// Invalid Arg.
    /// </summary>
		public const string RkInvalidArg = "RkInvalidArg";
    /// <summary>
    /// Missing Arg.
    /// </summary>
		public const string RkMissingArg = "RkMissingArg";
    /// <summary>
    /// Unknown Arg.
    /// </summary>
		public const string RkUnknownArg = "RkUnknownArg";
    /// <summary>
    /// Missing Config Path.
    /// </summary>
		public const string RkMissingConfig = "RkMissingConfig";
    /// <summary>
    /// Missing Generate.
    /// </summary>
		public const string RkMissingGenerate = "RkMissingGenerate";
    /// <summary>
    /// Usage heading.
    /// </summary>
		public const string RkUsage = "RkUsage";
    /// <summary>
    /// Usage description for config file.
    /// </summary>
		public const string RkUsageConfig = "RkUsageConfig";
    /// <summary>
    /// Usage description for generate option.
    /// </summary>
		public const string RkUsageGenApp = "RkUsageGenApp";
    /// <summary>
    /// Usage description for source option.
    /// </summary>
		public const string RkUsageLang = "RkUsageLang";
    /// <summary>
    /// Usage description for output directory option.
    /// </summary>
		public const string RkUsageOutDir = "RkUsageOutDir";
	}
}
