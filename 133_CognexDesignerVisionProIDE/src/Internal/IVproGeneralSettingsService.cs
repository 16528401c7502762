/*
 * Exposes a general settings object through a single read-only property.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal
{
    public interface IVproGeneralSettingsService
    {
        VproGeneralSettings VproSettings { get; }
    }
}
