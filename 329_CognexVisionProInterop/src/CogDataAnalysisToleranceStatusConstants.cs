/*
 * Lists per-channel tolerance outcomes: Pass is 0 and each other status is a distinct single bit
 * (1, 2, 4, 8, 16), so no two statuses share a bit.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogDataAnalysisToleranceStatusConstants {
        
        cogDataAnalysisToleranceStatusPass = 0,
        
        cogDataAnalysisToleranceStatusWarnLow = 1,
        
        cogDataAnalysisToleranceStatusWarnHigh = 2,
        
        cogDataAnalysisToleranceStatusRejectLow = 4,
        
        cogDataAnalysisToleranceStatusRejectHigh = 8,
        
        cogDataAnalysisToleranceStatusInvalidValue = 16,
    }
}
