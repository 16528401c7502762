/*
 * Names the numeric state IDs for the data-analysis tool's run parameters, results, run status and
 * name.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogDataAnalysisToolStateIDs
    {
        cogDataAnalysisTool_RunParams = 0x0102f003,
        cogDataAnalysisTool_Results = 0x0102f004,
        cogDataAnalysisTool_RunStatus = 0x0101d000,
        cogDataAnalysisTool_ToolName = 0x0101d002
    }
}
