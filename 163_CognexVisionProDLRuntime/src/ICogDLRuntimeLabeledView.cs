/*
 * Adds four read-only boolean properties to the base view interface, none settable through it.
 */
namespace Cognex.VisionPro.DLRuntime
{
    public interface ICogDLRuntimeLabeledView : ICogDLRuntimeView
    {
        bool LabelChecking { get; }
        bool Manual { get; }
        bool Train { get; }
        bool Validation { get; }
    }
}
