namespace Cognex.InSight.Job.Common {
  /// <summary>
  /// Thrown when an encrypted job cannot be loaded.
  /// </summary>
  public class JobEncryptedException : JobLoadException {
    /// <summary>
    /// This form carries only a fixed generic message.
    /// </summary>
    public JobEncryptedException() 
      : base("Failed to load the job!") {
    }

    public JobEncryptedException(string message)
      : base(message) {
    }
  }
}
