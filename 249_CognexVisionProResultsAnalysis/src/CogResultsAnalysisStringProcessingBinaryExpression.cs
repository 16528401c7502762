namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;

////////////////////////////////////////////////////////////////////////////
// *<>%+-/|&^ Pointwise string processing binary expression
/// <summary>
/// A pointwise binary expression for strings and arrays of values.
/// </summary>
/// <description>
///   One or both arguments is converted to strings if it is not
///   is not already a string.  One or both arrays of values is evaluated and the 
///   value returned is the array with the expression mentioned in the string 
///   processing binary operator applied pointwise to each element of the array and 
///   each component of Argument0 array is added to the front of the corresponding component
///   of Argument1 array to form a new string.  If one of the arguments is an array and the 
///   other is a convertible scalar, the scalar value is implicitly extended as an array 
///   of the same size as the other array with all the same scalar values.
///   The result is an array of strings.
/// </description>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_StrAdd"/>
[ Serializable() ]
public class CogResultsAnalysisStringProcessingBinaryExpression : CogResultsAnalysisBinaryExpression
{
  /// <summary>
  /// Constructor for new string processing binary expression.
  /// </summary>
  /// <param name = "strop">
  /// The string processing binary operator, e.g. 
  ///   <see cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_StrAdd"/>.
  /// </param>
  /// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_StrAdd"/>
  /// <seealso cref = "CogResultsAnalysisStringProcessingBinaryOperator.NewDefaultExpression"/>
  public CogResultsAnalysisStringProcessingBinaryExpression(CogResultsAnalysisStringProcessingBinaryOperator strop)
  : base()
  {
    strop_ = strop;
  }

  /// <summary>
  /// Evaluates the arguments and creates a possibly nested vector of results
  /// based on the pointwise application of the string processing operator.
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
    if (arg0_ == null) 
      throw new ArgumentNullException(@"Argument0");

    if (arg1_ == null) 
      throw new ArgumentNullException(@"Argument1");
    
    // Both arguments are evaluated before any type test.
    object a0 = ectxt.EvaluateExpression(arg0_);
    
    object a1 = ectxt.EvaluateExpression(arg1_);

    if (a0 is System.Array)
    {
      if (a1 is System.Array)
      {
				System.Array as0 = (System.Array)a0;
      
				System.Array as1 = (System.Array)a1;
      
				int n = as0.Length;

				// Two arrays must have equal length; there is no broadcasting between arrays of
				// different sizes.
				if (n != as1.Length)
					throw new ArgumentException(CogLocalizer.GetString(this.GetType(), @"RkArraySizeMismatch"), @"Argument1");

				string[] r = new string[n];

				for (int i = 0; i < n; ++i)
					r[i] = strop_.Operate(MakeString(as0.GetValue(i), 0), MakeString(as1.GetValue(i), 1));

				return r;
      }
      else
      {
				System.Array as0 = (System.Array)a0;
      
				// The scalar is converted once and reused for every element.
				string v1 = MakeString(a1, 1);

				int n = as0.Length;

				string[] r = new string[n];

				for (int i = 0; i < n; ++i)
					r[i] = strop_.Operate(MakeString(as0.GetValue(i), 0), v1);

				return r;
      }
    }
    else 
    {
      if (a1 is System.Array)
      {
				// The scalar is converted once; an empty array gives an empty string[] and the
				// scalar is still converted.
				string v0 = MakeString(a0, 0);

				System.Array as1 = (System.Array)a1;
      
				int n = as1.Length;

				string[] r = new string[n];

				for (int i = 0; i < n; ++i)
					r[i] = strop_.Operate(v0, MakeString(as1.GetValue(i), 1));

				return r;
      }
      else
      {
				// Two scalars give a single string rather than an array.
				return strop_.Operate(MakeString(a0, 0), MakeString(a1, 1));
      }
    }
  }

  /// <summary>
  /// Returns the operator that this expression is a call on. 
  /// </summary>
  public override CogResultsAnalysisOperator Operator 
  {
    get { return strop_; }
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
  public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
  {
    CogResultsAnalysisExpression copy = (CogResultsAnalysisExpression)objectGraph[this];

    if (copy != null)
      return copy;

    return new CogResultsAnalysisStringProcessingBinaryExpression(this, objectGraph);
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
  protected CogResultsAnalysisStringProcessingBinaryExpression(CogResultsAnalysisStringProcessingBinaryExpression that, System.Collections.IDictionary objGr)
  : base ()
  {
    // Registering first lets a shared or cyclic argument resolve to this copy.
    objGr[that] = this;

    strop_ = that.strop_;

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
  protected CogResultsAnalysisStringProcessingBinaryExpression(SerializationInfo info, StreamingContext context)
  : base(info, context)
  {
  }

	/// <summary>
	/// Coerce arg to a string.
	/// </summary>
	/// <param name="arg">
	/// Value to be coerced.
	/// </param>
	/// <param name="argidx">
	/// Coerced value alternative flag
	/// </param>
	/// <returns>
	/// Value coerced to string.
	/// </returns>
  protected string MakeString(object arg, int argidx)
  {
    try 
    {
      return Convert.ToString(arg);
    }
    catch (FormatException ex)
    {
      // The index picks which argument name is reported: 0 gives Argument0 and any other value
      // gives Argument1.
      throw new ArgumentException(ex.Message, (argidx == 0) ? "Argument0" : "Argument1", ex);
    }
  }

  /// <summary>
  /// The string processing binary operator to be used.
  /// </summary>
  protected CogResultsAnalysisStringProcessingBinaryOperator strop_;
}

}
