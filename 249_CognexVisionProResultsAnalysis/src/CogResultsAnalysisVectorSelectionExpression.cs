namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;

////////////////////////////////////////////////////////////////////////////
// { } .   Vector selection operator
/// <summary>
/// A selection expression for an array of values.
/// </summary>
/// <description>
///   If Argument1 evaluates to an array of bool, then an array containing 
///   only the values of Argument0 where the corresponding Argument1
///   value is true is returned.  If Argument1 evaluates to a positive
///   integer or convertible to such, then the value of the Argument0 array 
///   at that element index is returned.
/// </description>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorSelect"/>
[ Serializable() ]
public class CogResultsAnalysisVectorSelectionExpression : CogResultsAnalysisBinaryExpression
{
  /// <summary>
  /// Constructor for new vector selection expression.
  /// </summary>
  /// <param name = "selop">
  /// The vector selection operator, e.g. 
  ///   <see cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorSelect"/>.
  /// </param>
  /// <seealso cref = "CogResultsAnalysisVectorSelectionOperator.NewDefaultExpression"/>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorSelect"/>
  public CogResultsAnalysisVectorSelectionExpression(CogResultsAnalysisVectorSelectionOperator selop)
  : base()
  {
    // The operator is shared by reference, not copied; deep copies and every expression built by
    // the same operator point at one instance.
    selop_ = selop;
  }

  /// <summary>
  /// Evaluates the two arguments and returns the selection corresponding to some indexed value in the
  /// first argument.
  /// </summary>
  /// <param name="ectxt">
  /// The evaluation context
  /// </param>
  /// <returns>
  /// The evaluation result
  /// </returns>
  /// <seealso cref = "Cognex.VisionPro.ResultsAnalysis.CogResultsAnalysisEvaluationContext"/>
  public override Object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
  { 
    // Both arguments are checked before either is evaluated, so a half-built expression fails
    // without running any sub-expression.
    if (arg0_ == null) 
      throw new ArgumentNullException(@"Argument0");

    if (arg1_ == null) 
      throw new ArgumentNullException(@"Argument1");

    // Both arguments are evaluated before any type check, so side effects of Argument1 happen even
    // when Argument0 turns out not to be an array.
    Object a0 = ectxt.EvaluateExpression(arg0_);
    
    Object a1 = ectxt.EvaluateExpression(arg1_);

    // Any array rank or element type passes this check; the selection operator receives the array
    // as it is.
    if (!(a0 is System.Array))
      throw new ArgumentException(@"Argument0");
    
    System.Array a = (System.Array)a0;
    
    int n = a.Length;

    // Only a real bool[] takes the mask path; an object[] holding booleans is any other array and
    // is rejected below.
    if (a1 is bool[])
    {
      bool[] v = (bool[])a1;
    
      // The mask must match the array length exactly; a mask of 3 flags over 4 values throws
      // rather than padding or truncating.
      if (n != v.Length)
        throw new ArgumentException(CogLocalizer.GetString(this.GetType(), @"RkArraySizeMismatch"), @"Argument1");
    
      // The count of selected values is not known until the mask is scanned, so they are gathered
      // in a growable list first.
      ArrayList slist = new ArrayList();

      for (int i = 0; i < n; ++i)
      {
        // Each selected element goes through the operator rather than a plain GetValue, so the
        // operator decides what an element is.
        if (v[i])
          slist.Add(selop_.Operate(a, i));
      }

      // The result is always object[], whatever the element type of Argument0; a mask with no true
      // flags gives an empty object[].
      Object[] sv = new object[slist.Count];

      slist.CopyTo(sv);

      return sv;
    }
    else if (a1 is System.Array)
    {
      // An array that is not bool[] is neither a mask nor an index, so it is rejected here instead
      // of reaching the integer conversion.
      throw new ArgumentException(@"Argument1");
    }
    else 
		{
			// Convert.ToInt32 rounds fractional values to the nearest even integer, so 2.5 selects
			// index 2 and 3.5 selects index 4.
			int i = MakeInt32(a1);
			// Valid indexes run from 0 to n - 1; with an empty Argument0 every index is out of
			// range.
			if ( (i < 0) || (i >= n) )
				throw new ArgumentOutOfRangeException(@"Argument1");
			return selop_.Operate(a, i);
		}
    
  }

  /// <summary>
  /// Returns the operator that this expression is a call on. 
  /// </summary>
  public override CogResultsAnalysisOperator Operator 
  {
    get { return selop_; }
  }

  /// <summary>
  /// Returns a new expression representing a value whose structure is identical
  /// to the receiver.
  /// </summary>
  /// <param name = "objectGraph">
  /// IDictionary containing a possibly partial mapping from old identity to new structure.
  /// </param>
  /// <returns>
  /// A copy of this expression.
  /// </returns>
  /// <seealso cref = "CogResultsAnalysisExpression.CloneArg"/>
  public override CogResultsAnalysisExpression DeepCopy(System.Collections.IDictionary objectGraph)
  {
    // A graph entry means this node was already copied through another path, so the existing copy
    // is returned to keep shared nodes shared.
    CogResultsAnalysisExpression copy = (CogResultsAnalysisExpression)objectGraph[this];

    if (copy != null)
      return copy;

    return new CogResultsAnalysisVectorSelectionExpression(this, objectGraph);
  }

  /// <summary>
  /// This constructor is used to create a new instance of this class as a copy
  /// of an existing instance as part of the deep copy process.
  /// </summary>
  /// <param name = "that">
  /// The object this new instance will be a clone of.
  /// </param>
  /// <param name = "objGr">
  /// IDictionary containing a possibly partial mapping from old identity to new structure.  Will be modified to include
  /// a mapping from that to this instance.
  /// </param>
  /// <seealso cref = "References"/>
  /// <seealso cref = "DeepCopy(ResultsAnalysisStructure)"/>
  protected CogResultsAnalysisVectorSelectionExpression(CogResultsAnalysisVectorSelectionExpression that, System.Collections.IDictionary objGr)
  : base ()
  {
    // The mapping is recorded before the arguments are cloned, so a path that leads back to this
    // node finds the copy instead of recursing.
    objGr[that] = this;
    
		selop_ = that.selop_;

    // Arguments are cloned through the same graph, so a sub-expression reachable twice is copied
    // only once.
    setArgument0(CloneArg(that.arg0_, objGr));      // set up intra-structure links
    setArgument1(CloneArg(that.arg1_, objGr));
  }

  /// <summary>
  /// This constructor is used to restore a persisted object from serialized data.
  /// </summary>
  /// <param name="info">
  /// The System.Runtime.Serialization.SerializationInfo
  /// to populate with data.
  /// </param>
  /// <param name="context">
  /// The destination (see System.Runtime.Serialization.StreamingContext)
  /// for this serialization.
  /// </param>
  /// <remarks>
  /// Restores the value of all fields that were persisted by the system.  This is part
  /// of the persistence mechanism.
  /// </remarks>
  protected CogResultsAnalysisVectorSelectionExpression(SerializationInfo info, StreamingContext context)
  : base(info, context)
  {
  }

	/// <summary>
	/// Coerce arg to Int32.
	/// </summary>
	/// <param name="arg">
	/// Value to be coerced
	/// </param>
	/// <returns>
	/// Value coerced to Int32
	/// </returns>
  protected int MakeInt32(object arg)
  {
    // Only FormatException is rewrapped; InvalidCastException and OverflowException from
    // Convert.ToInt32 pass through unchanged, and a null argument converts to 0.
    try 
    {
      return Convert.ToInt32(arg);
    }
    catch (FormatException ex)
    {
      throw new ArgumentException(ex.Message, "Argument", ex);
    }
  }

  /// <summary>
  /// The vector selection operator to be used.
  /// </summary>
  protected CogResultsAnalysisVectorSelectionOperator selop_;
}

////////////////////////////////////////////////////////////////////////////
// { Op }       Pointwise vector unary operator
/// <summary>
/// A pointwise unary expression for an array of values.
/// </summary>
/// <description>
///   Argument evaluates to an array of values and the value returned is the 
///   array with the operation mentioned in the vector unary operator applied
///   pointwise to each element of the array.
/// </description>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorPos"/>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorNeg"/>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorSqr"/>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorSqrt"/>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorExp"/>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorLn"/>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorCos"/>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorSin"/>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorTan"/>
[ Serializable() ]
public class CogResultsAnalysisVectorUnaryExpression : CogResultsAnalysisUnaryExpression
{
  /// <summary>
  /// Constructor that creates a new vector unary expression given the operator 
  /// that it is to be a call on.
  /// </summary>
  /// <seealso cref = "CogResultsAnalysisVectorUnaryOperator.NewDefaultExpression"/>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorPos"/>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorNeg"/>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorSqr"/>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorSqrt"/>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorExp"/>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorLn"/>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorCos"/>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorSin"/>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorTan"/>
  public CogResultsAnalysisVectorUnaryExpression(CogResultsAnalysisVectorUnaryOperator vop)
    : base()
    {
      // A new expression starts with no argument, and Evaluate throws until one is set.
      arg_ = null;

      vop_ = vop;
    }

  /// <summary>
  /// Evaluates the argument and returns the resulting value.
  /// </summary>
  /// <param name="ectxt">
  /// The evaluation context
  /// </param>
  /// <returns>
  /// The evaluation result
  /// </returns>
  /// <seealso cref = "Cognex.VisionPro.ResultsAnalysis.CogResultsAnalysisEvaluationContext"/>
  public override Object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
  {
    // The argument is checked before evaluation so an unset argument never reaches the evaluation
    // context.
    if (arg_ == null) 
      throw new ArgumentNullException(@"Argument");

    object a = ectxt.EvaluateExpression(arg_);

    // Any array type is accepted; element types are left to the operator to handle.
    if (!(a is System.Array))
      throw new ArgumentException(@"Argument");

    System.Array s1 = (System.Array)a;

    // The result is whatever the operator returns, which need not be an array of the same length
    // or type.
    return vop_.Operate(s1); 
  }

  /// <summary>
  /// Returns the operator that this expression is a call on. 
  /// </summary>
  public override CogResultsAnalysisOperator Operator 
  {
    get { return vop_; }
  }

  /// <summary>
  /// Returns a new expression representing a value whose structure is identical
  /// to the receiver.
  /// </summary>
  /// <param name="objectGraph">
  /// IDictionary containing a possibly partial mapping from old identity to new structure.
  /// </param>
  /// <returns>
  /// The copy of this expression
  /// </returns>
  /// <seealso cref = "CogResultsAnalysisExpression.CloneArg"/>
  public override CogResultsAnalysisExpression DeepCopy(System.Collections.IDictionary objectGraph)
  {
    CogResultsAnalysisExpression copy = (CogResultsAnalysisExpression)objectGraph[this];

    if (copy != null)
      return copy;

    // The copy constructor records itself in the graph before cloning its argument.
    return new CogResultsAnalysisVectorUnaryExpression(this, objectGraph);
  }

  /// <summary>
  /// This constructor is used to create a new instance of this class as a copy
  /// of an existing instance as part of the deep copy process.
  /// </summary>
  /// <param name="that">
  /// The object this new instance will be a clone of.
  /// </param>
  /// <param name="objGr">
  /// IDictionary containing a possibly partial mapping from old identity to new structure.  Will be modified to include
  /// a mapping from that to this instance.
  /// </param>
  /// <seealso cref = "References"/>
  /// <seealso cref = "DeepCopy(ResultsAnalysisStructure)"/>
  protected CogResultsAnalysisVectorUnaryExpression(CogResultsAnalysisVectorUnaryExpression that, System.Collections.IDictionary objGr)
    : base ()
    {
		// Registering first lets a cycle back to this node resolve to the new copy.
		objGr[that] = this;

		vop_ = that.vop_;
		setArgument(CloneArg(that.arg_, objGr));      // set up intra-structure links
    }

  /// <summary>
  /// This constructor is used to restore a persisted object from serialized data.
  /// </summary>
  /// <param name="info">
  /// The System.Runtime.Serialization.SerializationInfo
  /// to populate with data.
  /// </param>
  /// <param name="context">
  /// The destination (see System.Runtime.Serialization.StreamingContext)
  /// for this serialization.
  /// </param>
  /// <remarks>
  /// Restores the value of all fields that were persisted by the system.  This is part
  /// of the persistence mechanism.
  /// </remarks>
  protected CogResultsAnalysisVectorUnaryExpression(SerializationInfo info, StreamingContext context)
  : base(info, context)
  {
  }

  /// <summary>
  /// The vector unary operator to be used.
  /// </summary>
  protected CogResultsAnalysisVectorUnaryOperator vop_;
}

////////////////////////////////////////////////////////////////////////////
// { } .   Vector filter expression
/// <summary>
/// A filter expression for an array of values.
/// </summary>
/// <description>
///   Argument0 evaluates to an array of values and Argument1 evaluates to a
///   string key.  The value returned is an array holding, for each element of
///   the Argument0 array, the result of the vector filter operator applied to
///   that element and the key.
/// </description>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorFilter"/>
[ Serializable() ]
public class CogResultsAnalysisVectorFilterExpression : CogResultsAnalysisBinaryExpression
{
  /// <summary>
  /// Constructor for new vector filter expression.
  /// </summary>
  /// <param name = "fltop">
  /// The vector filter operator, e.g. 
  ///   <see cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorFilter"/>.
  /// </param>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_VectorFilter"/>
  /// <seealso cref = "CogResultsAnalysisVectorFilterOperator.NewDefaultExpression"/>
  public CogResultsAnalysisVectorFilterExpression(CogResultsAnalysisVectorFilterOperator fltop)
  : base()
  {
    fltop_ = fltop;
  }

  /// <summary>
  /// Evaluates the pair of arguments and applies the filter operator with the
  /// string key to each element of the array.
  /// </summary>
  /// <param name = "ectxt">
  /// The evaluation context
  /// </param>
  /// <returns>
  /// The evaluation result
  /// </returns>
  /// <seealso cref = "Cognex.VisionPro.ResultsAnalysis.CogResultsAnalysisEvaluationContext"/>
  public override Object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
  {
    // Both arguments are checked before either is evaluated.
    if (arg0_ == null) 
      throw new ArgumentNullException(@"Argument0");

    if (arg1_ == null) 
      throw new ArgumentNullException(@"Argument1");
    
    object a0 = ectxt.EvaluateExpression(arg0_);
    
    object a1 = ectxt.EvaluateExpression(arg1_);

    if (!(a0 is System.Array))
      throw new ArgumentException(@"Argument0");
    
    // The key must already be a string; other scalar types are rejected rather than converted.
    if (!(a1 is System.String))
      throw new ArgumentException(@"Argument1");
    
    System.Array s0 = (System.Array)a0;

    int n = s0.Length;

    string s1 = (string)a1;
    
    // The result always has one entry per input element, in the same order; an empty array gives
    // an empty object[].
    Object[] result = new Object[n];

    for (int i = 0; i < n; ++i)
      result[i] = fltop_.Operate(s0.GetValue(i), s1);

    return result;
  }

  /// <summary>
  /// Returns the operator that this expression is a call on. 
  /// </summary>
  public override CogResultsAnalysisOperator Operator 
  {
    get { return fltop_; }
  }

  /// <summary>
  /// Returns a new expression representing a value whose structure is identical
  /// to the receiver.
  /// </summary>
  /// <param name = "objectGraph">
  /// IDictionary containing a possibly partial mapping from old identity to new structure.
  /// </param>
  /// <returns>
  /// The copy of this expression
  /// </returns>
  /// <seealso cref = "CogResultsAnalysisExpression.CloneArg"/>
  public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
  {
    CogResultsAnalysisExpression copy = (CogResultsAnalysisExpression)objectGraph[this];

    if (copy != null)
      return copy;

    // The copy constructor adds this node to the graph before cloning its arguments.
    return new CogResultsAnalysisVectorFilterExpression(this, objectGraph);
  }

  /// <summary>
  /// This constructor is used to create a new instance of this class as a copy
  /// of an existing instance as part of the deep copy process.
  /// </summary>
  /// <param name = "that">
  /// The object this new instance will be a clone of.
  /// </param>
  /// <param name = "objGr">
  /// IDictionary containing a possibly partial mapping from old identity to new structure.  Will be modified to include
  /// a mapping from that to this instance.
  /// </param>
  /// <seealso cref = "References"/>
  /// <seealso cref = "DeepCopy(IResultsAnalysisStructure)"/>
  protected CogResultsAnalysisVectorFilterExpression(CogResultsAnalysisVectorFilterExpression that, System.Collections.IDictionary objGr)
    : base ()
  {
    // Registering first lets a shared or cyclic argument resolve to this copy.
    objGr[that] = this;

    fltop_ = that.fltop_;

    setArgument0(CloneArg(that.arg0_, objGr));      // set up intra-structure links
    setArgument1(CloneArg(that.arg1_, objGr));
  }

  /// <summary>
  /// This constructor is used to restore a persisted object from serialized data.
  /// </summary>
  /// <param name="info">
  /// The System.Runtime.Serialization.SerializationInfo
  /// to populate with data.
  /// </param>
  /// <param name="context">
  /// The destination (see System.Runtime.Serialization.StreamingContext)
  /// for this serialization.
  /// </param>
  /// <remarks>
  /// Restores the value of all fields that were persisted by the system.  This is part
  /// of the persistence mechanism.
  /// </remarks>
  protected CogResultsAnalysisVectorFilterExpression(SerializationInfo info, StreamingContext context)
    : base(info, context)
  {

  }

  /// <summary>
  /// The vector filter operator to be used.
  /// </summary>
  protected CogResultsAnalysisVectorFilterOperator fltop_;
}

}
