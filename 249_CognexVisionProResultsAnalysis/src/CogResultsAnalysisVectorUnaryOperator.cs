namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Runtime.Serialization;

/// <summary>
/// Operator for vector unary expressions.
/// </summary>
/// <description>
///   The vector unary operator evaluates to an array of values.
/// </description>
/// <seealso cref="CogResultsAnalysisVectorUnaryExpression"/>
[ Serializable() ]
public class CogResultsAnalysisVectorUnaryOperator : CogResultsAnalysisOperator
{

  /// <summary>
  /// Operator functional type for vector unary operators.
  /// </summary>
  /// <description>
  /// Vector unary operators by applying the operator to each component of the given vector
  /// and returning the result as a vector.
  /// </description>
  public delegate Object OperatorFunc(System.Array a);

  /// <summary>
  /// Constructor for vector unary operator.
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
  public CogResultsAnalysisVectorUnaryOperator(OperatorFunc f, string dn, string sf)
    : base(dn, sf)
    {
      // The delegate is the whole behavior of the operator; the display names only go to the base
      // class.
      op_ = f;
    }

  /// <summary>
  /// Returns a default expression for the vector unary operator.
  /// </summary>
  /// <returns>
  /// A new expression that has this vector unary operator in it
  /// </returns>
  public override CogResultsAnalysisExpression NewDefaultExpression()
  {
    return new CogResultsAnalysisVectorUnaryExpression(this);
  }

  /// <summary>
  /// Computes the new vector from the given one
  /// </summary>
  /// <param name="a">
  /// Vector to operate upon
  /// </param>
  /// <returns>
  /// The new vector
  /// </returns>
  public virtual Object Operate(System.Array a)
  {
    // The argument is known to be an array; its element type and rank are left to the delegate.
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
  protected CogResultsAnalysisVectorUnaryOperator(SerializationInfo info, StreamingContext context)
    : base(info, context)
    {
      // The key must match the one written by GetObjectData.
      op_ = (OperatorFunc)info.GetValue("op_", typeof(OperatorFunc));
    }

  /// <summary>
  /// Actual encapsulated operator code that does the work of the vector unary operator.
  /// </summary>
  private OperatorFunc op_;
  }

} // end of namespace VisionPro.ResultsAnalysis
