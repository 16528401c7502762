/*
 * Boolean value that starts true; when it is false, DisplayScrollBarVisibility computes no scroll
 * bars at all.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DisplayShowScrollBars : DynamicValueBoolean
    {
        public DisplayShowScrollBars()
            : base(true)
        {
        }
    }
}
