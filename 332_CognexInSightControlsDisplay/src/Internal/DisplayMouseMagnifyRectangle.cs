/*
 * Sealed DynamicValueRectangle subclass adding only a parameterless constructor.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DisplayMouseMagnifyRectangle : DynamicValueRectangle
    {
        public DisplayMouseMagnifyRectangle()
        {
        }
    }
}
