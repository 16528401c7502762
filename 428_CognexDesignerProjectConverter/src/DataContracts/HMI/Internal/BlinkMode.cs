/*
 * Blink speeds; None is 0, so a default value means no blinking.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal
{
    public enum BlinkMode
    {
        None,
        Slow,
        Fast
    }
}
