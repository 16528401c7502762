namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Runtime.Serialization;

/// <summary>
/// Operator for vector filter that selects values from a vector and returns
/// them as a new vector.
/// </summary>
/// <description>
///   The vector filter operator evaluates to an array of values.
/// </description>
/// <seealso cref="CogResultsAnalysisVectorFilterExpression"/>
[ Serializable() ]
public class CogResultsAnalysisVectorFilterOperator : CogResultsAnalysisOperator
{

  /// <summary>
  /// Operator functional type for vector filter selection.
  /// </summary>
  /// <description>
  /// Extracts very specific values from the actual arguments according to the operator selection
  /// and returns them.
  /// </description>
  /// <param name="a">
  /// Operand value of a result from a filter operator.
  /// </param>
  /// <param name="b">
  /// Operand key to match in the result.
  /// </param>
  /// <returns>
  /// The value that corresponds to the operand key in the results of the filter
  /// </returns>
  public delegate object OperatorFunc(object a, string b);

	/// <summary>
	/// Constructor for vector filter selection operator.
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
  public CogResultsAnalysisVectorFilterOperator(OperatorFunc f, string dispName, string symbolFmt)
  : base(dispName, symbolFmt)
  {
    // The delegate is the whole behavior of the operator; the display name and symbol only go to
    // the base class.
    op_ = f;
  }

	/// <summary>
	/// Returns a default expression for the vector filter operator.
	/// </summary>
	/// <returns>
	/// A new expression that has this vector filter operator in it
	/// </returns>
  public override CogResultsAnalysisExpression NewDefaultExpression()
  {
    return new CogResultsAnalysisVectorFilterExpression(this);
  }

  /// <summary>
  /// Creates a vector of selected values given some filter value.
  /// </summary>
  /// <description>
  /// Extracts very specific values from the actual arguments according to the operator selection
  /// and returns them.
  /// </description>
  /// <param name="a">
  /// Operand value of a result from a filter operator.
  /// </param>
  /// <param name="b">
  /// Operand key to match in the result.
  /// </param>
  /// <returns>
  /// The value that corresponds to the operand key in the results of the filter
  /// </returns>
  public virtual object Operate(object a, string b)
  {
    // The expression calls this once per array element, passing the same key each time.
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
  protected CogResultsAnalysisVectorFilterOperator(SerializationInfo info, StreamingContext context)
  : base(info, context)
  {
    // The key must match the one written by GetObjectData.
    op_ = (OperatorFunc)info.GetValue("op_", typeof(OperatorFunc));
  }

  /// <summary>
  /// Actual encapsulated operator code that does the work of the selection operator.
  /// </summary>
  private OperatorFunc op_;
}

}
