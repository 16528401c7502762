/*
 * A boolean dynamic value, false by default, with no behavior of its own.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DisplayShowImageSaturation : DynamicValueBoolean
    {
        public DisplayShowImageSaturation()
            : base(false)
        {
        }
    }
}
