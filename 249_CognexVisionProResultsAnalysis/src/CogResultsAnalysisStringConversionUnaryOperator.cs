using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.ResultsAnalysis;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ResultsAnalysis
{
	/// <summary>
	/// Summary description for CogResultsAnalysisStringConversionUnaryOperator.
	/// </summary>
	[Serializable()]
	public class CogResultsAnalysisStringConversionUnaryOperator : CogResultsAnalysisOperator
	{
		/// <summary>
		/// f is of type string as input and return type is string too.
		/// </summary>
		public delegate string OperatorFunc(string a);
		/// <summary>
		/// The delegate is held as a field so the operator instance can be serialized together with
		/// the method it wraps.
		/// </summary>
		private OperatorFunc op_;

		/// <summary>
		/// Creates string conversion operator that accepts a string argument and outputs string.
		/// </summary>
		/// <param name="f">Delegate function to be called</param>
		/// <param name="dispName">Name to be displayed in ToolBlock editor</param>
		/// <param name="symbolFmt">Symbol of the operator to be displayed in ToolBlock editor</param>
	    public CogResultsAnalysisStringConversionUnaryOperator(OperatorFunc f, string dispName, string symbolFmt) : base(dispName, symbolFmt)
		{
			// getOps always passes a delegate here built by Delegate.CreateDelegate over a static
			// method tagged with the operator attribute.
			op_ = f;
		}
		/// <summary>
		/// Creates a new expression objects and assigns this as the operator object.
		/// </summary>
		/// <returns>New expression node</returns>
		public override CogResultsAnalysisExpression NewDefaultExpression()
		{
			// Each call returns a new expression node bound to this shared operator, so several
			// nodes can use one operator instance.
			return (new CogResultsAnalysisStringConversionUnaryExpression(this));
		}
		/// <summary>
		/// Virtual method that calls the operator delegate
		/// </summary>
		/// <param name="a">String Input</param>
		/// <returns>String</returns>
		public virtual string Operate(string a)
		{
			// The delegate is not null-checked, so a null input string reaches the wrapped method
			// as it is.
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
		/// by IFormatter inteface.
		/// </summary>
		/// <param name="info">SerializationInfo object from which to "get" ourselves from</param>
		/// <param name="context">directional context</param>
		protected CogResultsAnalysisStringConversionUnaryOperator(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Reads back the delegate stored under "op_"; the cast fails if another delegate type
			// was stored under that key.
			this.op_ = (OperatorFunc)(info.GetValue("op_", typeof(OperatorFunc)));
			return;
		}

	} // class CogResultsAnalysisStringConversionUnaryOperator
}
