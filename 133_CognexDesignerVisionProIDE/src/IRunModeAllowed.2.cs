namespace Cognex.Designer.VisionPro.IDE
{
    /// <summary>
    /// Marks the drivers that are allowed in run mode.
    /// </summary>
    public interface IRunModeAllowed
    {
		/// <summary>
		/// True when the implementing driver may be used while in run mode.
		/// </summary>
		bool IsRunModeAllowed { get; }
    }
}
