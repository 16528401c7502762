namespace Cognex.Designer.Sequences {
  using System;
  using System.Linq;

  /// <summary>
  /// Exceptions thrown to signal that there is a problem in program that should be catched from outside.
  /// </summary>
  public class BlockExecutionException : Exception {
    /// <summary>
    /// Initializes a new instance of the <see cref="BlockExecutionException"/> class.
    /// </summary>
    /// <param name="errorMessage">Message explaining the reason why the exception has been thrown.</param>
    public BlockExecutionException(string errorMessage)
      : base(errorMessage) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BlockExecutionException"/> class.
    /// </summary>
    /// <param name="errorMessage">Message explaining the reason why the exception has been thrown.</param>
    /// <param name="innerException">Exception, that caused the current exception to be thrown.</param>
    public BlockExecutionException(string errorMessage, Exception innerException)
      : base(errorMessage, innerException) {
    }
  }
}
