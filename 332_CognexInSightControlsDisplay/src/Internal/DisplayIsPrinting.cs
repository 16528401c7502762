/*
 * Boolean dynamic value that adds only a parameterless constructor.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DisplayIsPrinting : DynamicValueBoolean
    {
        public DisplayIsPrinting()
        {
        }
    }
}
