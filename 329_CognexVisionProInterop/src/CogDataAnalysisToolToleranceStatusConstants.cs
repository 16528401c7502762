/*
 * Names the tool's tolerance outcomes; Pass is zero, so a default-initialized value reads as Pass.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogDataAnalysisToolToleranceStatusConstants
    {
        cogDataAnalysisToolToleranceStatusPass = 0,
        cogDataAnalysisToolToleranceStatusReject = 0x40410,
        cogDataAnalysisToolToleranceStatusWarn = 0x40400
    }
}
