/*
 * Declares one read-only flag telling callers whether run mode is allowed.
 */
namespace Cognex.Designer.VisionPro.IDE
{
    public interface IRunModeAllowed
    {
        bool IsRunModeAllowed { get; }
    }
}
