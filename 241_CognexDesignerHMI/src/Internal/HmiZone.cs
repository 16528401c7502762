/*
 * Provides the zone name "Runtime" as a constant so all callers share one spelling.
 */
namespace Cognex.Designer.HMI.Internal
{
    public static class HmiZone
    {
        public const string Name = "Runtime";
    }
}
