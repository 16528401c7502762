/*
 * A boolean dynamic value, true by default, with no behavior of its own.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DisplayShowGraphics : DynamicValueBoolean
    {
        public DisplayShowGraphics()
            : base(true)
        {
        }
    }
}
