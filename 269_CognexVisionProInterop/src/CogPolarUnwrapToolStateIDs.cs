/*
 * Gives numeric IDs to the state items of the tool. The first five fall in the 16896000 range used
 * by the tool's DispIds, and the last four in a separate 17010699 range.
 */
namespace Cognex.VisionPro.Interop
{
	public enum CogPolarUnwrapToolStateIDs
	{
		/// <summary>
		/// These are distinct integers, not bit flags, so they should not be OR-combined.
		/// </summary>
		cogPolarUnwrapTool_RunStatus = 16896000,
		cogPolarUnwrapTool_ToolName = 16896002,
		cogPolarUnwrapTool_LastRunRecordEnable = 16896004,
		cogPolarUnwrapTool_LastRunRecordDiagEnable = 16896005,
		cogPolarUnwrapTool_CurrentRecordEnable = 16896006,
		cogPolarUnwrapTool_InputImage = 17010699,
		cogPolarUnwrapTool_Region = 17010700,
		cogPolarUnwrapTool_RunParams = 17010701,
		cogPolarUnwrapTool_OutputImage = 17010702
	}
}
