namespace Cognex.Designer.Core.Internal {
	/// <summary>
	/// An exception that signifies that user intentionally aborted services startup.
	/// </summary>
	public class UserAbortStartupException : AbortStartupException {
	}
}
