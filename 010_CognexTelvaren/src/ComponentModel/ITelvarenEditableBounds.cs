namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// Simple interface to express the minimum and maximum bounds for an ITelvarenDynamicValue
  /// </summary>
  /// <remarks>This interface exists since there is no way, in general, to determine the minimum and maximum
  /// required values for an ITelvarenEditableValue, and creating an ITelvarenEditableXXX object when all you need
  /// are the bounds is wasteful.</remarks>
  public interface ITelvarenEditableBounds
  {
    /// <summary>
    /// The minimum allowable value
    /// </summary>
    double Minimum { get; }

    /// <summary>
    /// The maximum allowable value
    /// </summary>
    double Maximum { get; }
  }
}
