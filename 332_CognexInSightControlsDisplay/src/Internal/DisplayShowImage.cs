/*
 * A boolean dynamic value, true by default, with no behavior of its own.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DisplayShowImage : DynamicValueBoolean
    {
        public DisplayShowImage()
            : base(true)
        {
        }
    }
}
