/*
 * Sealed DynamicValueSolmetorDisplayZoom subclass adding only a parameterless constructor.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DisplayImageZoomMode : DynamicValueSolmetorDisplayZoom
    {
        public DisplayImageZoomMode()
        {
        }
    }
}
