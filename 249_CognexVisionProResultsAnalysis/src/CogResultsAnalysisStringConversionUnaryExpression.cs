namespace Cognex.VisionPro.ResultsAnalysis {
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;

////////////////////////////////////////////////////////////////////////////
// { Op }       String conversion unary expression
/// <summary>
/// A unary expression that converts strings into other strings.
/// </summary>
/// <description>
///   The argument is evaluated and the result is converted to a string if it is not
///   is not already a string.  The resulting string is then converted into a new string
///   by the string conversion unary operator.  The result is a new string.  If the argument
///   is an array of values, then it is converted into an array of strings and each string
///   is converted and, thus, the result is an array of converted strings.
/// </description>
/// <seealso cref="CogResultsAnalysisGlobalOperatorLibrary.Operator_StrUpperCase"/>
/// <seealso cref="CogResultsAnalysisGlobalOperatorLibrary.Operator_StrLowerCase"/>
/// <seealso cref="CogResultsAnalysisGlobalOperatorLibrary.Operator_StrTrimStart"/>
/// <seealso cref="CogResultsAnalysisGlobalOperatorLibrary.Operator_StrTrimEnd"/>
[ Serializable() ]
public class CogResultsAnalysisStringConversionUnaryExpression : CogResultsAnalysisUnaryExpression
{
  /// <summary>
  /// Constructor that creates a new string conversion unary expression given the operator 
  /// that it is to be a call on.
  /// </summary>
  /// <seealso cref="CogResultsAnalysisStringConversionUnaryOperator.NewDefaultExpression"/>
  /// <seealso cref="CogResultsAnalysisGlobalOperatorLibrary.Operator_StrUpperCase"/>
  /// <seealso cref="CogResultsAnalysisGlobalOperatorLibrary.Operator_StrLowerCase"/>
  /// <seealso cref="CogResultsAnalysisGlobalOperatorLibrary.Operator_StrTrimStart"/>
  /// <seealso cref="CogResultsAnalysisGlobalOperatorLibrary.Operator_StrTrimEnd"/>
  public CogResultsAnalysisStringConversionUnaryExpression(CogResultsAnalysisStringConversionUnaryOperator strop)
    : base()
    {
      // A new expression starts with no argument, and Evaluate throws until one is set.
      arg_ = null;

      strop_ = strop;
    }

  /// <summary>
  /// Evaluates the argument and applies the operator.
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
    if (arg_ == null) 
      throw new ArgumentNullException(@"Argument");

    object a = ectxt.EvaluateExpression(arg_);

    // A string[] is handled apart because its elements need no conversion; it must come before the
    // general array test, which it would also match.
    if (a is System.String[])
    {
      // Specialized casting case

      string[] vs = (string[])a;
			
			int n = vs.Length;
			string[] v = new string[n];
				
		  for (int i=0; i<n; ++i)
		    v[i] = strop_.Operate(vs[i]);

			return v;
    }
    else if (a is System.Array)
    {
			// Elements of other arrays go through Convert.ToString, so a null element becomes an
			// empty string rather than null.
			System.Array vs = (System.Array)a;

			int n = vs.Length;
			// The result is always string[] with the input length, whatever the input element
			// type.
			string[] v = new string[n];
				
		  for (int i=0; i<n; ++i)
		    v[i] = strop_.Operate(MakeString(vs.GetValue(i)));

			return v;
    }
    else
      return strop_.Operate(MakeString(a));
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
    return new CogResultsAnalysisStringConversionUnaryExpression(this, objectGraph);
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
  protected CogResultsAnalysisStringConversionUnaryExpression(CogResultsAnalysisStringConversionUnaryExpression that, System.Collections.IDictionary objGr)
    : base ()
    {
		// Registering first lets a cycle back to this node resolve to the new copy.
		objGr[that] = this;

		strop_ = that.strop_;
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
  protected CogResultsAnalysisStringConversionUnaryExpression(SerializationInfo info, StreamingContext context)
  : base(info, context)
  {
  }

	/// <summary>
	/// Coerce arg to a string.
	/// </summary>
	/// <param name="arg">
	/// Value to be coerced.
	/// </param>
	/// <returns>
	/// Value coerced to string.
	/// </returns>
  protected string MakeString(object arg)
  {
    // Convert.ToString formats with the current culture, so numbers such as 1.5 may render as
    // "1,5" on some systems.
    try 
    {
      return Convert.ToString(arg);
    }
    catch (FormatException ex)
    {
      throw new ArgumentException(ex.Message, "Argument", ex);
    }
  }

  /// <summary>
  /// The string conversion unary operator to be used.
  /// </summary>
  protected CogResultsAnalysisStringConversionUnaryOperator strop_;
}

////////////////////////////////////////////////////////////////////////////
// { Op }       String characterization unary expression
/// <summary>
/// A unary expression that characterizes strings.
/// </summary>
/// <description>
///   The argument is evaluated and the result is converted into a string 
///   if it is not is not already a string.  The resulting string is then 
///   characterized by the string characterization unary operator.  The result
///   is an integer. If the argument is an array of values, then it is converted 
///   into an array of strings and each string is characterized and, thus, the 
///   result is an array of characterized strings.
/// </description>
/// <seealso cref="CogResultsAnalysisGlobalOperatorLibrary.Operator_StrLength"/>
[ Serializable() ]
public class CogResultsAnalysisStringCharacterizationUnaryExpression : CogResultsAnalysisUnaryExpression
{
  /// <summary>
  /// Constructor that creates a new string characterization unary expression given the operator 
  /// that it is to be a call on.
  /// </summary>
  /// <seealso cref="CogResultsAnalysisStringCharacterizationUnaryOperator.NewDefaultExpression"/>
  /// <seealso cref="CogResultsAnalysisGlobalOperatorLibrary.Operator_StrLength"/>
  public CogResultsAnalysisStringCharacterizationUnaryExpression(CogResultsAnalysisStringCharacterizationUnaryOperator strop)
    : base()
    {
      // A new expression starts with no argument, and Evaluate throws until one is set.
      arg_ = null;

      strop_ = strop;
    }
  /// <summary>
  /// Evaluates the argument and applies the operator.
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
    if (arg_ == null) 
      throw new ArgumentNullException(@"Argument");

    object a = ectxt.EvaluateExpression(arg_);

    // This test must come before the general array test, since a string[] also matches it.
    if (a is System.String[])
    {
      // Specialized casting case

      string[] vs = (string[])a;
			
			int n = vs.Length;
			// The result is int[] with one value per input string, in input order.
			int[] v = new int[n];
				
		  for (int i=0; i<n; ++i)
		    v[i] = strop_.Operate(vs[i]);

			return v;
    }
    else if (a is System.Array)
    {
			System.Array vs = (System.Array)a;

			int n = vs.Length;
			int[] v = new int[n];

		  for (int i=0; i<n; ++i)
		    v[i] = strop_.Operate(MakeString(vs.GetValue(i)));

			return v;
    }
    else
      return strop_.Operate(MakeString(a));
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
  /// <param name="objectGraph">
  /// IDictionary containing a possibly partial mapping from old identity to new structure.
  /// </param>
  /// <returns>
  /// Copy of this expression.
  /// </returns>
  /// <seealso cref = "CogResultsAnalysisExpression.CloneArg"/>
  public override CogResultsAnalysisExpression DeepCopy(System.Collections.IDictionary objectGraph)
  {
    CogResultsAnalysisExpression copy = (CogResultsAnalysisExpression)objectGraph[this];

    if (copy != null)
      return copy;

    return new CogResultsAnalysisStringCharacterizationUnaryExpression(this, objectGraph);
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
  protected CogResultsAnalysisStringCharacterizationUnaryExpression(CogResultsAnalysisStringCharacterizationUnaryExpression that, System.Collections.IDictionary objGr)
    : base ()
    {
		// Registering first lets a cycle back to this node resolve to the new copy.
		objGr[that] = this;

		strop_ = that.strop_;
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
  protected CogResultsAnalysisStringCharacterizationUnaryExpression(SerializationInfo info, StreamingContext context) 
  : base(info, context)
  {
  }

	/// <summary>
	/// Coerce arg to a string.
	/// </summary>
	/// <param name="arg">
	/// Value to be coerced.
	/// </param>
	/// <returns>
	/// Value coerced to string.
	/// </returns>
  protected string MakeString(object arg)
  {
    // Convert.ToString formats with the current culture, so the text measured for a number depends
    // on the machine.
    try 
    {
      return Convert.ToString(arg);
    }
    catch (FormatException ex)
    {
      throw new ArgumentException(ex.Message, "Argument", ex);
    }
  }

  /// <summary>
  /// The string characterization unary operator to be used.
  /// </summary>
  protected CogResultsAnalysisStringCharacterizationUnaryOperator strop_;
}
}
