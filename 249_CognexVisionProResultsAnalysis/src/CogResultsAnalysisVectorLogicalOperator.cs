namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Runtime.Serialization;

/// <summary>
/// Operator for vector logical expressions.
/// </summary>
/// <description>
///   The vector logical operator evaluates to a boolean value.
/// </description>
/// <seealso cref="CogResultsAnalysisVectorLogicalExpression"/>
[ Serializable() ]
public class CogResultsAnalysisVectorLogicalOperator : CogResultsAnalysisOperator
{
  /// <summary>
  /// Operator functional type for vector logical operators.
  /// </summary>
  public delegate bool OperatorFunc(bool[] a);

  /// <summary>
  /// Constructor for vector logical operator.
  /// </summary>
  /// <param name="f">
  /// The method implementing the operation.
  /// </param>
  /// <param name="dn">
  /// For display in the UI.
  /// </param>
  /// <param name="sf">
  /// For display in the UI.
  /// </param>
  public CogResultsAnalysisVectorLogicalOperator(OperatorFunc f, string dn, string sf)
    : base(dn, sf)
    {
      // The delegate is the whole behavior of the operator; the display names only go to the base
      // class.
      op_ = f;
    }

  /// <summary>
  /// Returns a default expression for the vector logical operator.
  /// </summary>
  /// <returns>
  /// A new expression that has a vector logical operator in it
  /// </returns>
  public override CogResultsAnalysisExpression NewDefaultExpression()
  {
    return new CogResultsAnalysisVectorLogicalExpression(this);
  }

  /// <summary>
  /// Apply the operation defined to an vector of logical values.
  /// </summary>
  /// <param name="a">
  /// The vector value
  /// </param>
  /// <returns>
  /// The boolean result
  /// </returns>
  public virtual bool Operate(bool[] a)
  {
    // The result for an empty array is decided by the delegate alone.
    return op_(a);
  }

  /// <summary>
  /// Persists the data of this class.
  /// </summary>
  /// <description>
  /// This method is called to serialize the data of this class in support of persistence.
  /// </description>
  /// <param name="info">
  /// Serialization storage object.
  /// </param>
  /// <param name="context">
  /// Serialization context
  /// </param>
  /// <remarks>
  /// The .NET Framework will call this method if you declare that this class has the 
  /// serialization modifier and specify this method as the constructor to be used to do the 
  /// serialization work.
  /// </remarks>
  protected override void GetObjectData(SerializationInfo info, StreamingContext context)
  {
    base.GetObjectData(info, context);

    // The delegate is stored in the serialized data, so its target method must be reachable when
    // the data is read back.
    info.AddValue("op_", op_);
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
  protected CogResultsAnalysisVectorLogicalOperator(SerializationInfo info, StreamingContext context)
    : base(info, context)
    {
      // The key must match the one written by GetObjectData.
      op_ = (OperatorFunc)info.GetValue("op_", typeof(OperatorFunc));
    }

  /// <summary>
  /// Actual encapsulated operator code that does the work of the vector logical operator.
  /// </summary>
  private OperatorFunc op_;
  }

} // end of namespace VisionPro.ResultsAnalysis
