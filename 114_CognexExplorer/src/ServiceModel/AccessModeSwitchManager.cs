/*
 * Plain data holders and enums for an access-mode switch: a result with status, text and restart
 * flag, and a progress record with text and cancel flag.
 */
namespace Cognex.Explorer.ServiceModel {
	public class AccessModeSwitchResult {

		public AccessModeSwitchResultStatus Status { get; set; }
		public string Text { get; set; }
		public bool Restarted { get; set; }

		public AccessModeSwitchResult() { }

	}

	public class AccessModeSwitchProgress {
		public bool Cancel { get; set; }
		public string Text { get; set; }

		public AccessModeSwitchProgress() { }

	}

    /// <summary>
    /// Values do not match AccessModeSwitchResultStatus: Success is 2 here but 1 there, so a
    /// numeric cast between them changes meaning.
    /// </summary>
    public enum AccessModeSwitchProgressStatus {
		None,
		Working,
		Success,
		SuccessWithWarning,
		Fail
	}

	public enum AccessModeSwitchResultStatus {
		None,
		Success,
		SuccessWithWarning,
		Fail,
		FailInvalidLogin,
		Cancelled
	} 

}
