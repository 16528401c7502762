/*
 * Dynamic Size value that adds nothing to DynamicValueSize.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DisplayControlSize : DynamicValueSize
    {
    }
}
