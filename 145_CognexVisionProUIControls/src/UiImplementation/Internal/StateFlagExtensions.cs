namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>Tests of the state flags that Changed events carry.</summary>
    public static class StateFlagExtensions
    {
        /// <summary>True when any bit of flag is set in stateFlags.</summary>
        public static bool HasFlag(this long stateFlags, long flag)
        {
            return (stateFlags & flag) != 0;
        }
    }
}
