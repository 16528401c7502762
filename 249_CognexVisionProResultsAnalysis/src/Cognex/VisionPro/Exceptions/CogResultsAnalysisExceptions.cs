using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.ResultsAnalysis;
using Cognex.VisionPro.ResultsAnalysis.Resources;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// Base class for all referential and evaluation exceptions.
	/// </summary>
	[Serializable]
	public class CogResultsAnalysisExpressionException : CogException
    {
		/// <summary>
		/// The expression and name are held only for callers to inspect; neither is used to build
		/// the message.
		/// </summary>
		private CogResultsAnalysisExpression _exerr;
        private string _exname;

		/// <summary>
		/// Constructor for CogResultsAnalysisExpressionException, a generic exception class.
		/// </summary>
        public CogResultsAnalysisExpressionException(CogResultsAnalysisExpression e, string name, string msg)
            : base(msg) { _exerr = e; _exname = name; }

		/// <summary>
		/// Constructor for CogResultsAnalysisExpressionException, a generic exception class.
		/// </summary>
        public CogResultsAnalysisExpressionException(CogResultsAnalysisExpression e, string name, string msg, Exception inner)
            : base(msg, inner) { _exerr = e; _exname = name; }

		/// <summary>
		/// The expression that caused the exception to be thrown.
		/// </summary>
        public CogResultsAnalysisExpression ErrorExpression { get { return _exerr; } }

		/// <summary>
		/// The name of the expression that caused the exception to be thrown.
		/// </summary>
        public string ExpressionName { get { return _exname; } }

		/// <summary>
		/// Serialization protected constructor.
		/// </summary>
		protected CogResultsAnalysisExpressionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

	/// <summary>
	/// A circular dependency exists within the Given text.  
	/// </summary>
	[Serializable]
	public class CogResultsAnalysisCircularDependencyException : CogResultsAnalysisExpressionException 
    {
        /// <summary>
		/// Constructs the circular dependency exception.
		/// </summary>
        public CogResultsAnalysisCircularDependencyException(CogResultsAnalysisExpression e, string name) :
            base(e, name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCircularReferenceException"))
		{
        }

		/// <summary>
		/// Serialization protected constructor.
		/// </summary>
		protected CogResultsAnalysisCircularDependencyException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// While evaluating the Given text, a dependency was found that could not be 
	/// evaluated successfully. Check the InnerException for a description of why
	/// the dependency failed.
	/// </summary>
	[Serializable]
	public class CogResultsAnalysisDependencyEvaluationException : CogResultsAnalysisExpressionException 
    {
        /// <summary>
        /// Constructs the dependency evaluation exception.
        /// </summary>
        public CogResultsAnalysisDependencyEvaluationException(CogResultsAnalysisExpression e, string name, CogResultsAnalysisExpressionException inner) :
            base(e, name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkDependencyEvaluationException") + " " + inner.ExpressionName, inner)
		{
        }

		/// <summary>
		/// Serialization protected constructor.
		/// </summary>
		protected CogResultsAnalysisDependencyEvaluationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
