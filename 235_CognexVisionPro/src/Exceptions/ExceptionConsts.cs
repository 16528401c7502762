/*
 * Holds a shared fallback job name for exception messages.
 */
namespace Cognex.VisionPro.Exceptions
{
    internal static class ExceptionConsts
    {
        internal static string ExceptionDefaultJobName = "Unspecified";
    }
}
