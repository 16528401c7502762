namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Runtime.Serialization;

/// <summary>
/// Operator for a logical not expression with a single operand.
/// </summary>
/// <description>
///   The logical not operator evaluates to a boolean value.
/// </description>
/// <seealso cref="CogResultsAnalysisLogicalNotExpression"/>
[ Serializable() ]
public class CogResultsAnalysisLogicalNotOperator : CogResultsAnalysisOperator
{
  /// <summary>
  /// Constructor for a logical not operator.
  /// </summary>
  public CogResultsAnalysisLogicalNotOperator()
  : base(@"Not", @"!{0}")
  {
  }

  /// <summary>
  /// Returns a default expression for a logical not operator.
  /// </summary>
  /// <returns>
  /// A new expression that has this logical not operator in it
  /// </returns>
  public override CogResultsAnalysisExpression NewDefaultExpression()
  {
    // The new expression takes no operator argument, unlike the other operators here.
    return new CogResultsAnalysisLogicalNotExpression();
  }

  /// <summary>
  /// Computes the result of the operator on the given value.
  /// </summary>
  /// <param name="a">
  /// The boolean value to operate upon
  /// </param>
  /// <returns>
  /// The result of the operator
  /// </returns>
  public virtual bool Operate(bool a)
  {
    // Negation is fixed in code, so nothing is serialized beyond the base data.
    return !a;
  }

  /// <summary>
  /// Deserializes an instance of this class in support of persistence.
  /// </summary>
  /// <param name = "info">
  /// The fully populated serialization storage object.
  /// </param>
  /// <param name = "context">
  /// The serialization context.
  /// </param>
  protected CogResultsAnalysisLogicalNotOperator(SerializationInfo info, StreamingContext context)
  : base(info, context)
  {
  }
}

} // end of namespace VisionPro.ResultsAnalysis
