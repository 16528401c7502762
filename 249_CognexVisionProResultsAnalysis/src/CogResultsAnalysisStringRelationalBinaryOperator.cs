namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Runtime.Serialization;

/// <summary>
/// Operator for a relational expression involving string values.
/// </summary>
/// <description>
///   The relational operator evaluates to a boolean value.
/// </description>
/// <seealso cref="CogResultsAnalysisStringRelationalBinaryOperator"/>
[ Serializable() ]
public class CogResultsAnalysisStringRelationalBinaryOperator : CogResultsAnalysisOperator
{
  /// <summary>
  /// Operator functional type for relational binary operators involving string values.
  /// </summary>
  /// <description>
  /// Relational operators are use to produce a boolean indication of the relationship between
  /// the to operands.
  /// </description>
  public delegate bool OperatorFunc(string a, string b);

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
  public CogResultsAnalysisStringRelationalBinaryOperator(OperatorFunc f, string dispName, string symbolFmt)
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
  public override CogResultsAnalysisExpression NewDefaultExpression()
  {
    return new CogResultsAnalysisStringRelationalBinaryExpression(this);
  }

  /// <summary>
  /// Computes the boolean value of the relation for two string values.
  /// </summary>
  /// <param name="a">
  /// Left-hand string value
  /// </param>
  /// <param name="b">
  /// Right-hand string value
  /// </param>
  /// <returns>
  /// The boolean relation
  /// </returns>
  public virtual bool Operate(string a, string b)
  {
    // How nulls and letter case are compared is decided by the delegate alone.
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
  protected CogResultsAnalysisStringRelationalBinaryOperator(SerializationInfo info, StreamingContext context)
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
