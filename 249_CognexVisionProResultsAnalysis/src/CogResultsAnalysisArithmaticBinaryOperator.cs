namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Runtime.Serialization;

/// <summary>
/// Operator for arithmatic binary expressions.
/// </summary>
/// <description>
///   The arithmatic binary operator evaluates to a scalar floating-point value.
/// </description>
/// <seealso cref="CogResultsAnalysisArithmaticBinaryExpression"/>
[ Serializable() ]
public class CogResultsAnalysisArithmaticBinaryOperator : CogResultsAnalysisOperator
{
  /// <summary>
  /// Operator functional type for arithmatic binary operators.
  /// </summary>
  /// <description>
  ///   Arithmatic binary operators always operate on two floating-point operands
  ///   to produce a floating-point result.
  /// </description>
  public delegate double OperatorFunc(double a, double b);

  /// <summary>
  /// Constructor for arithmatic binary operator.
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
  public CogResultsAnalysisArithmaticBinaryOperator(OperatorFunc f, string dispName, string symbolFmt)
  : base(dispName, symbolFmt)
  {
    // The delegate is the whole behavior of the operator; the display name and symbol only go to
    // the base class.
    op_ = f;
  }

  /// <summary>
  /// Returns a default expression for the arthmatic binary operator.
  /// </summary>
  /// <returns>
  /// A new expression that has this arithmatic binary operator in it
  /// </returns>
  public override CogResultsAnalysisExpression NewDefaultExpression()
  {
    return new CogResultsAnalysisArithmaticBinaryExpression(this);
  }

  /// <summary>
  /// Computes the new scalar from the two given ones.
  /// </summary>
  /// <param name="a">
  /// Left-hand scalar value
  /// </param>
  /// <param name="b">
  /// Right-hand scalar value
  /// </param>
  /// <returns>
  /// The new scalar value
  /// </returns>
  public virtual double Operate(double a, double b)
  {
    // Both operands are doubles, so results such as NaN and infinity come back as they are,
    // without an exception.
    return op_(a, b);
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
  protected CogResultsAnalysisArithmaticBinaryOperator(SerializationInfo info, StreamingContext context)
  : base(info, context)
  {
    // The key must match the one written by GetObjectData.
    op_ = (OperatorFunc)info.GetValue("op_", typeof(OperatorFunc));
  }

  /// <summary>
  /// Actual encapsulated operator code that does the work of the arithmatic binary operator.
  /// </summary>
  private OperatorFunc op_;
}

} // end of namespace VisionPro.ResultsAnalysis
