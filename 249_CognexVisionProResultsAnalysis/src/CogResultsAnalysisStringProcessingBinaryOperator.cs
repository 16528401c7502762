using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.ResultsAnalysis;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ResultsAnalysis
{
	/// <summary>
    /// Summary description for CogResultsAnalysisStringProcessingBinaryOperator.
	/// </summary>
	[Serializable()]
	public class CogResultsAnalysisStringProcessingBinaryOperator : CogResultsAnalysisOperator
	{
		/// <summary>
		/// f takes two strings, and output is string.
		/// </summary>
		public delegate string OperatorFunc(string a, string b);
		/// <summary>
		/// The operand order of the delegate matters: StringAdd("ab","cd") gives "abcd", not
		/// "cdab".
		/// </summary>
		private OperatorFunc op_;

		/// <summary>
		/// Creates binary string processing operator that accepts two string arguments and outputs string.
		/// </summary>
		/// <param name="f">Delegate function to be called</param>
		/// <param name="dispName">Name to be displayed in ToolBlock editor</param>
		/// <param name="symbolFmt">Symbol of the operator to be displayed in ToolBlock editor</param>
	    public CogResultsAnalysisStringProcessingBinaryOperator(OperatorFunc f, string dispName, string symbolFmt) : base(dispName, symbolFmt)
		{
			// getOps finds this constructor through its (Delegate, string, string) shape, so the
			// parameter order must stay the same.
			op_ = f;
		}
		/// <summary>
		/// Creates a new expression objects and assigns this as the operator object.
		/// </summary>
		/// <returns>New expression node</returns>
		public override CogResultsAnalysisExpression NewDefaultExpression()
		{
			// Each call returns a new expression node that shares this operator instance.
			return (new CogResultsAnalysisStringProcessingBinaryExpression(this));
		}
		/// <summary>
		/// Virtual method that calls the operator delegate
		/// </summary>
		/// <param name="a">First String Input</param>
		/// <param name="b">Second String Input</param>
		/// <returns>String</returns>
		public virtual string Operate(string a, string b)
		{
			// Arguments go through in order; the format "{0} + {1}" shows a on the left and b on
			// the right.
			return op_(a,b);
		}

		// Serialization Support
		/// <summary>
		/// Serialize our data to the provided SerializationInfo object
		/// </summary>
		/// <param name="info">object to "put" ourselves into</param>
		/// <param name="context">directional context</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
		protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The key "op_" must match the one read in the deserializing constructor.
			info.AddValue("op_", this.op_);
			return;
		}
		/// <summary>
		///  Constructor used when deserializing, called by indirectly by 
		/// by IFormatter interface.
		/// </summary>
		/// <param name="info">SerializationInfo object from which to "get" ourselves from</param>
		/// <param name="context">directional context</param>
		protected CogResultsAnalysisStringProcessingBinaryOperator(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The cast requires that the stored delegate is of this class's OperatorFunc type.
			this.op_ = (OperatorFunc)(info.GetValue("op_", typeof(OperatorFunc)));
			return;
		}

	} // class CogResultsAnalysisStringProcessingBinaryOperator
}
