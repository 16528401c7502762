namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;

////////////////////////////////////////////////////////////////////////////
// { } .   String selection operator
/// <summary>
/// A selection expression for a string and an array of values.
/// </summary>
/// <description>
///   Argument1 evaluates to an array of values and an array containing 
///   only the values of Argument1 in the order of the boolean flags in 
///   Argument0 where the corresponding Argument1 value is true or at 
///   every place that the Argument0 value is false is returned.
///   If one of the arguments 
///   is an array and the other is a scalar, the scalar value is implicitly extended 
///   as an array of the same size as the other array with all the same scalar values.
/// </description>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_StrSelect"/>
/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_StrSelectNot"/>
[ Serializable() ]
public class CogResultsAnalysisStringSelectionBinaryExpression : CogResultsAnalysisBinaryExpression
{
    /// <summary>
		/// Constructor for new string selection binary expression.
		/// </summary>
		/// <param name = "strop">
		/// The string selection binary operator, e.g. 
		///   <see cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_StrSelect"/>.
		/// </param>
		/// <seealso cref = "CogResultsAnalysisGlobalOperatorLibrary.Operator_StrSelect"/>
		/// <seealso cref = "CogResultsAnalysisStringSelectionBinaryOperator.NewDefaultExpression"/>
  public CogResultsAnalysisStringSelectionBinaryExpression(CogResultsAnalysisStringSelectionBinaryOperator strop)
  : base()
  {
    strop_ = strop;
  }

  /// <summary>
  /// Evaluates the arguments and selects the components of one of the arrays
  /// based on the booleans of the other.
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
					r[i] = strop_.Operate(MakeBoolean(as0.GetValue(i), 0), MakeString(as1.GetValue(i), 1));

				return r;
      }
      else
      {
				System.Array as0 = (System.Array)a0;
      
				// The scalar string is converted once and reused for every flag.
				string v1 = MakeString(a1, 1);

				int n = as0.Length;

				string[] r = new string[n];

				for (int i = 0; i < n; ++i)
					r[i] = strop_.Operate(MakeBoolean(as0.GetValue(i), 0), v1);

				return r;
      }
    }
    else 
    {
      if (a1 is System.Array)
      {
				// The scalar flag is converted once; it is converted even when Argument1 is empty.
				bool v0 = MakeBoolean(a0, 0);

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
				return strop_.Operate(MakeBoolean(a0, 0), MakeString(a1, 1));
      }
    }
  }

  /// <summary>
  /// Returns the string selection operator that this expression is a call on. 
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

    return new CogResultsAnalysisStringSelectionBinaryExpression(this, objectGraph);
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
		  protected CogResultsAnalysisStringSelectionBinaryExpression(CogResultsAnalysisStringSelectionBinaryExpression that, System.Collections.IDictionary objGr)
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
  protected CogResultsAnalysisStringSelectionBinaryExpression(SerializationInfo info, StreamingContext context)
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
      throw new ArgumentException(ex.Message, (argidx == 0) ? "Argument0" : "Argument1", ex);
    }
  }

	/// <summary>
	/// Coerce arg to a boolean.
	/// </summary>
	/// <param name="arg">
	/// Value to be coerced.
	/// </param>
	/// <param name="argidx">
	/// Coerced value alternative flag
	/// </param>
	/// <returns>
	/// Value coerced to boolean.
	/// </returns>
  protected bool MakeBoolean(object arg, int argidx)
  {
    // Convert.ToBoolean accepts numbers, where any nonzero value is true, and the strings "True"
    // and "False" in any case; other strings throw FormatException, which is reported for the
    // given argument.
    try 
    {
      return Convert.ToBoolean(arg);
    }
    catch (FormatException ex)
    {
      throw new ArgumentException(ex.Message, (argidx == 0) ? "Argument0" : "Argument1", ex);
    }
  }

  /// <summary>
  /// The string selection binary operator to be used.
  /// </summary>
  protected CogResultsAnalysisStringSelectionBinaryOperator strop_;
}

}
