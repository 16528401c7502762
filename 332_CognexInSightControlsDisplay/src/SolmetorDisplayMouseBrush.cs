/*
 * Current mouse tool on the display: none, zoom in, zoom out, or pan.
 */
namespace Cognex.InSight.Controls.Display
{
    enum SolmetorDisplayMouseBrush
    {
        None,
        ZoomIn,
        ZoomOut,
        Pan,
    }
}
