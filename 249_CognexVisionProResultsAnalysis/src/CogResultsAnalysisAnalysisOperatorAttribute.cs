using System;

using Cognex.VisionPro;
using Cognex.VisionPro.ResultsAnalysis;

namespace Cognex.VisionPro.ResultsAnalysis
{
	/// <summary>
	/// Used by the ResultsAnalysis Tool to indicate available operators
	/// </summary>
	public class CogResultsAnalysisAnalysisOperatorAttribute : System.Attribute
	{
		/// <summary>
		/// Must name a CogResultsAnalysisOperator subclass with a (Delegate, string, string) public
		/// constructor, or getOps throws InvalidOperationException.
		/// </summary>
		private Type opTy_;
		/// <summary>
		/// When null, getOps treats the keys as resource suffixes or literal text; when set, getOps
		/// uses fixed placeholder strings instead.
		/// </summary>
		private string poolname_;
		/// <summary>
		/// With no pool this is the suffix added to "RkResultAnalysisRunParams" for the display
		/// name lookup; "null" keeps it as the literal text.
		/// </summary>
		private string dnKey_;
		/// <summary>
		/// With no pool the symbol format is used as given, with {0} and {1} for the operands.
		/// </summary>
		private string sfKey_;

		/// <summary>
		/// Initializes a new instance of the CogResultsAnalysisAnalysisOperatorAttribute class
		/// </summary>
		/// <param name="opType">The type of the CogResultsAnalysisOperator-derived object to create</param>
		/// <param name="dnkey">Used with resource pool if provided or as is if no 
		/// resource pool i provided.</param>
		/// <param name="sfkey">Used with resource pool if provided or as is if no 
		/// resource pool i provided.</param>
		public CogResultsAnalysisAnalysisOperatorAttribute(
			Type opType, string poolname, string dnkey, string sfkey)
			: base()
		{
			this.opTy_ = opType;
			this.poolname_ = poolname;
			this.dnKey_ = dnkey;
			this.sfKey_ = sfkey;
		}

		/// <summary>
		/// The type of the CogResultsAnalysisOperator-derived object
		/// provided in the constructor
		/// </summary>
		public Type OperatorType
		{
			// getOps uses this type to find the constructor that wraps the tagged method.
			get {return this.opTy_;}
		}

		/// <summary>
		/// The resource string name pool
		/// </summary>
		public string ResourcePoolName
		{
			// Null selects the localized-key path in getOps.
			get {return this.poolname_;}
		}

		/// <summary>
		/// The resource string display name 
		/// </summary>
		public string DisplayNameKey
		{
			// Two values, "StringEqual Case Insensitive" and "StringMatch Case Insensitive", are
			// mapped in getOps to their own resource keys.
			get {return this.dnKey_;}
		}

		/// <summary>
		/// The resource string symbol format
		/// </summary>
		public string SymbolFormatKey
		{
			// Passed to the operator constructor as the third argument.
			get {return this.sfKey_;}
		}

	} // class CogResultsAnalysisAnalysisOperatorAttribute
}
