using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.ResultsAnalysis;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ResultsAnalysis
{
	/// <summary>
    /// Summary description for CogResultsAnalysisStringSelectionBinaryOperator.
	/// </summary>
	[Serializable()]
	public class CogResultsAnalysisStringSelectionBinaryOperator : CogResultsAnalysisOperator
	{
		/// <summary>
		/// f takes a boolean and a string, and output is string.
		/// </summary>
        public delegate string OperatorFunc(bool a, string b);
		/// <summary>
		/// The first operand is a condition and the second a string, for example StringIf(true,"x")
		/// gives "x" and StringIf(false,"x") gives "".
		/// </summary>
		private OperatorFunc op_;

		/// <param name="f">Delegate function to be called</param>
		/// <param name="dispName">Name to be displayed in ToolBlock editor</param>
		/// <param name="symbolFmt">Symbol of the operator to be displayed in ToolBlock editor</param>
	    public CogResultsAnalysisStringSelectionBinaryOperator(OperatorFunc f, string dispName, string symbolFmt) : base(dispName, symbolFmt)
		{
			// getOps finds this constructor by its shape: a delegate first, then two strings.
			op_ = f;
		}
		/// <summary>
		/// Creates a new expression node bound to this operator.
		/// </summary>
		public override CogResultsAnalysisExpression NewDefaultExpression()
		{
            return (new CogResultsAnalysisStringSelectionBinaryExpression(this));
		}
		/// <summary>
		/// Virtual method that calls the operator delegate
		/// </summary>
		/// <param name="a">Boolean condition</param>
        /// <param name="b">String input</param>
		/// <returns>String</returns>
        public virtual string Operate(bool a, string b)
		{
            // The bool comes first, matching the "{0} ? {1}" symbol format.
            return op_(a, b);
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
        protected CogResultsAnalysisStringSelectionBinaryOperator(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The cast requires that the stored delegate is of this class's OperatorFunc type.
			this.op_ = (OperatorFunc)(info.GetValue("op_", typeof(OperatorFunc)));
			return;
		}

	} 
}
