/*
 * Boolean dynamic value whose base constructor receives true, unlike parameterless siblings.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DisplayEditGraphicInBounds : DynamicValueBoolean
    {
        public DisplayEditGraphicInBounds()
            : base(true)
        {
        }
    }
}
