/*
 * Names three blink settings for callers to choose from: none, slow and fast.
 */
namespace Cognex.Designer.HMI.Internal
{
    public enum BlinkMode
    {
        None,
        Slow,
        Fast
    }
}
