namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Runtime.Serialization;

/// <summary>
/// Operator for vector selection.
/// </summary>
/// <description>
///   The vector selection operator evaluates to an array of values.
/// </description>
/// <seealso cref="CogResultsAnalysisVectorSelectionExpression"/>
[ Serializable() ]
public class CogResultsAnalysisVectorSelectionOperator : CogResultsAnalysisOperator
{

  /// <summary>
  /// Operator functional type for vector selection.
  /// </summary>
  /// <description>
  /// Selects one value out of an array and returns it.
  /// </description>
  /// <param name="a">
  /// Array of values that the selection operation will operate on.
  /// </param>
  /// <param name="b">
  /// Index of the array component to be selected.
  /// </param>
  /// <returns>
  /// Selected component of the array.
  /// </returns>
  public delegate object OperatorFunc(System.Array a, int b);

  /// <summary>
  /// Constructor for vector selection operator.
  /// </summary>
  /// <param name="f">
  /// The method implementing the selection operation.
  /// </param>
  /// <param name="dispName">
  /// For display in the UI.
  /// </param>
  /// <param name="symbolFmt">
  /// For display in the UI.
  /// </param>
  public CogResultsAnalysisVectorSelectionOperator(OperatorFunc f, string dispName, string symbolFmt)
  : base(dispName, symbolFmt)
  {
    // The delegate is the whole behavior of the operator; the display name and symbol only go to
    // the base class.
    op_ = f;
  }

  /// <summary>
  /// Returns a default expression for this operator.
  /// </summary>
  /// <returns>
  /// A new expresson that has this selection operator in it
  /// </returns>
  public override CogResultsAnalysisExpression NewDefaultExpression()
  {
    return new CogResultsAnalysisVectorSelectionExpression(this);
  }

  /// <summary>
  /// Selects one value out of an array and returns it.
  /// </summary>
  /// <param name="a">
  /// Array of values that the selection operation will operate on.
  /// </param>
  /// <param name="b">
  /// Index of the array component to be selected.
  /// </param>
  /// <returns>
  /// Selected component of the array.
  /// </returns>
  public virtual object Operate(System.Array a, int b)
  {
    // Index checks are done by the expression before this call; the delegate receives an index in
    // range.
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
  protected CogResultsAnalysisVectorSelectionOperator(SerializationInfo info, StreamingContext context)
  : base(info, context)
  {
    // The key must match the one written by GetObjectData.
    op_ = (OperatorFunc)info.GetValue("op_", typeof(OperatorFunc));
  }

  /// <summary>
  /// Actual encapsulated operator code that does the work of the vector selection operator.
  /// </summary>
  private OperatorFunc op_;
}

}
