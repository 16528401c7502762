namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Runtime.Serialization;

/// <summary>
/// Operator for a relational expression.
/// </summary>
/// <description>
///   The relational operator evaluates to a boolean value.
/// </description>
/// <seealso cref="CogResultsAnalysisRelationalBinaryExpression"/>
[ Serializable() ]
public class CogResultsAnalysisRelationalBinaryOperator : CogResultsAnalysisOperator
{
  /// <summary>
  /// Operator functional type for relational binary operators involving floating-point values.
  /// </summary>
  /// <description>
  /// Relational operators are use to produce a boolean indication of the relationship between
  /// the to operands.
  /// </description>
  public delegate bool OperatorFunc(double a, double b);

  /// <summary>
  /// Constructor for a relational operator.
  /// </summary>
  /// <param name="f">
  /// The method implementing the relationship operation.
  /// </param>
  /// <param name="dispName">
  /// For display in the UI.
  /// </param>
  /// <param name="symbolFmt">
  /// For display in the UI.
  /// </param>
  public CogResultsAnalysisRelationalBinaryOperator(OperatorFunc f, string dispName, string symbolFmt)
  : base(dispName, symbolFmt)
  {
    // The delegate is the whole behavior of the operator; the display name and symbol only go to
    // the base class.
    op_ = f;
  }

  /// <summary>
  /// Returns a default expression for a relational operator.
  /// </summary>
  /// <returns>
  /// A new expression that has this relational operator in it
  /// </returns>
  ///
  public override CogResultsAnalysisExpression NewDefaultExpression()
  {
    return new CogResultsAnalysisRelationalBinaryExpression(this);
  }

	/// <summary>
	/// Computes the boolean value of the relation for two floating-point values.
	/// </summary>
	/// <param name="a">
	/// Left-hand value
	/// </param>
	/// <param name="b">
	/// Right-hand value
	/// </param>
	/// <returns>
	/// The boolean relation
	/// </returns>
  public virtual bool Operate(double a, double b)
  {
    // Comparisons are done on doubles, so any comparison involving NaN follows the delegate's own
    // handling.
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
  protected CogResultsAnalysisRelationalBinaryOperator(SerializationInfo info, StreamingContext context)
  : base(info, context)
  {
    // The key must match the one written by GetObjectData.
    op_ = (OperatorFunc)info.GetValue("op_", typeof(OperatorFunc));
  }

  /// <summary>
  /// Actual encapsulated operator code that does the work of the relational binary operator.
  /// </summary>
  private OperatorFunc op_;
}

} // end of namespace VisionPro.ResultsAnalysis
