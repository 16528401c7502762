/*
 * Exposes one match through read-only features, selection flag, model name and score.
 */
namespace Cognex.VisionPro.DLRuntime
{
    public interface ICogDLRuntimeMatch
    {
        CogDLRuntimeFeatureCollection Features { get; }
        bool IsSelected { get; }
        string ModelName { get; }
        double Score { get; }
    }
}
