namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// Service for persisting VisionPro General Settings.
    /// </summary>
    public interface IVproGeneralSettingsService
    {
        /// <summary>
        /// Gets the VisionPro general settings.
        /// </summary>
        VproGeneralSettings VproSettings { get; }
    }
}
