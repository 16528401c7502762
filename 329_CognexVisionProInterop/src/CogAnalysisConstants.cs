/*
 * Three int analysis result codes, of which only cogAnalysisPass is zero.
 */
namespace Cognex.VisionPro.Interop
{
	public enum CogAnalysisConstants : int
	{
		cogAnalysisPass = 0,
		cogAnalysisWarn = 263168,
		cogAnalysisReject = 263184
	}
}
