using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.Data
{
    /// <summary>
    /// An editable image: its value is the image source, and it carries the zoom and pan settings
    /// that the editor shows it with.
    /// </summary>
    public interface ITelvarenEditableImage : ITelvarenEditableValue<ITelvarenImageConfigureService>, ITelvarenZoomPanSettingsService
    {
    }
}
