using System;

namespace Cognex.InSight.Job.Common {
  /// <summary>
  /// Superclass for more specific exceptions that are thrown when attempting
  /// to load jobs.
  /// </summary>
  public class JobLoadException : Exception {
    public JobLoadException(string message) 
      :base(message) {
    }

    /// <summary>
    /// The cause is kept as InnerException, so its message and stack stay available.
    /// </summary>
    public JobLoadException(string message, Exception underlying)
      : base(message, underlying) {
    }
  }
}
