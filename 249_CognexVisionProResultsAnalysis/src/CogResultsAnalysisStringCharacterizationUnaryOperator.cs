using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.ResultsAnalysis;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ResultsAnalysis
{
	/// <summary>
	/// Summary description for CogResultsAnalysisStringCharacterizationUnaryOperator.
	/// </summary>
	[Serializable()]
	public class CogResultsAnalysisStringCharacterizationUnaryOperator : CogResultsAnalysisOperator
	{
		/// <summary>
		/// f is of type string, and output is integer.
		/// </summary>
		public delegate int OperatorFunc(string a);
		/// <summary>
		/// The int result lets a string be characterized as a number, for example
		/// StringLength("abc") gives 3.
		/// </summary>
		private OperatorFunc op_;

		/// <summary>
		/// Creates string characterization operator that accepts a argument and outputs integer.
		/// </summary>
		/// <param name="f">Delegate function to be called</param>
		/// <param name="dispName">Name to be displayed in ToolBlock editor</param>
		/// <param name="symbolFmt">Symbol of the operator to be displayed in ToolBlock editor</param>
	    public CogResultsAnalysisStringCharacterizationUnaryOperator(OperatorFunc f, string dispName, string symbolFmt) : base(dispName, symbolFmt)
		{
			// getOps finds this constructor by its shape: a delegate first, then two strings.
			op_ = f;
		}
		/// <summary>
		/// Creates a new expression objects and assigns this as the operator object.
		/// </summary>
		/// <returns>New expression node</returns>
		public override CogResultsAnalysisExpression NewDefaultExpression()
		{
			// Each call returns a new expression node that shares this operator instance.
			return (new CogResultsAnalysisStringCharacterizationUnaryExpression(this));
		}
		/// <summary>
		/// Virtual method that calls the operator delegate
		/// </summary>
		/// <param name="a">String input</param>
		/// <returns>an integer value</returns>
		public virtual int Operate(string a)
		{
			// The delegate decides what happens on null input; StringLength, for one, dereferences
			// its argument.
			return op_(a);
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
		protected CogResultsAnalysisStringCharacterizationUnaryOperator(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The cast requires that the stored delegate is of this class's OperatorFunc type.
			this.op_ = (OperatorFunc)(info.GetValue("op_", typeof(OperatorFunc)));
			return;
		}

	} // class CogResultsAnalysisStringCharacterizationUnaryOperator
}
