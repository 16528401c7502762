/*
 * Gives numeric state IDs for data-analysis settings; the first three values are consecutive and
 * the last one is not.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogDataAnalysisStateIDs {
        
        cogDataAnalysis_ChannelBufferLength = 16969775,
        
        cogDataAnalysis_NumBufferedValues = 16969776,
        
        cogDataAnalysis_RejectOnInvalidData = 16969777,
        
        cogDataAnalysis_IndividualResultsEnabled = 16969733,
    }
}
