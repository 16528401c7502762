namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Runtime.Serialization;

/// <summary>
/// Operator for arithmatic unary expressions.
/// </summary>
/// <description>
///   The arithmatic unary operator evaluates to a scalar floating-point value.
/// </description>
/// <seealso cref="CogResultsAnalysisArithmaticUnaryExpression"/>
[ Serializable() ]
public class CogResultsAnalysisArithmaticUnaryOperator : CogResultsAnalysisOperator
{

  /// <summary>
  /// Operator functional type for arithmatic unary operators.
  /// </summary>
  /// <description>
  /// Arithmatic unary operators always operate on a floating-point operand
  /// to produce a floating-point result.
  /// </description>
  public delegate double OperatorFunc(double a);

  /// <summary>
  /// Constructor for arithmatic unary operator.
  /// </summary>
  /// <param name="f">
  /// The method implementing the operation.
  /// </param>
  /// <param name="dispName">
  /// For display in the UI.
  /// </param>
  /// <param name="symbolFmt">
  /// For display in the UI.
  /// </param>
  public CogResultsAnalysisArithmaticUnaryOperator(OperatorFunc f, string dispName, string symbolFmt)
  : base(dispName, symbolFmt)
  {
    // The delegate is the whole behavior of the operator; the display name and symbol only go to
    // the base class.
    op_ = f;
  }

  /// <summary>
  /// Returns a default expression for the arithmatic unary operator.
  /// </summary>
  /// <returns>
  /// A new expression that has this arithmatic unary operator in it
  /// </returns>
  public override CogResultsAnalysisExpression NewDefaultExpression()
  {
    return new CogResultsAnalysisArithmaticUnaryExpression(this);
  }

  /// <summary>
  /// Computes the new scalar from the given one.
  /// </summary>
  /// <param name="a">
  /// The scalar value to operate upon
  /// </param>
  /// <returns>
  /// The new scalar value
  /// </returns>
  public virtual double Operate(double a)
  {
    // Results such as NaN for invalid input come back as doubles, without an exception.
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
  protected CogResultsAnalysisArithmaticUnaryOperator(SerializationInfo info, StreamingContext context)
  : base(info, context)
  {
    // The key must match the one written by GetObjectData.
    op_ = (OperatorFunc)info.GetValue("op_", typeof(OperatorFunc));
  }

  /// <summary>
  /// Actual encapsulated operator code that does the work of the arithmatic unary operator.
  /// </summary>
  private OperatorFunc op_;
}

} // end of namespace VisionPro.ResultsAnalysis
