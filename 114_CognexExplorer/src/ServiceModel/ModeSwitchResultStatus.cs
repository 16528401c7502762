/*
 * Explicit numbers fix each outcome's value; None, zero, is what an unset ModeSwitchResult.Status
 * holds.
 */
namespace Cognex.Explorer.ServiceModel
{
	public enum ModeSwitchResultStatus
	{
		None = 0,
		Success = 1,
		SuccessWithWarning = 2,
		Fail = 3,
		FailInvalidLogin = 4,
		Cancelled = 5
	}
}
