namespace Cognex.Telvaren.ComponentModel
{

  /// <summary>
  /// Implement this interface to provide ExpressionText to the PropertyGrid.
  /// </summary>
  public interface ITelvarenExpression
  {
    /// <summary>
    /// Settable so the property grid can write edited text back.
    /// </summary>
    string ExpressionText { get; set; }
  }
}
