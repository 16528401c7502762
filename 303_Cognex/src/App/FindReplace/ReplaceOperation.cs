using Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace;

namespace App.FindReplace
{
	/// <summary>
	/// Result is computed once in the constructor and is never recalculated from Reference
	/// afterwards.
	/// </summary>
	internal class ReplaceOperation
	{
		private readonly string newStr;

		private readonly string oldStr;

		public LocatedReference Reference
		{
			get;
		}

		public string Result
		{
			get;
		}

		public ReplaceOperation(LocatedReference locatedReference, string oldStr, string newStr)
		{
			Reference = locatedReference;
			this.oldStr = oldStr;
			this.newStr = newStr;
			Result = Reference.Reference.Replace(this.oldStr, this.newStr);
		}
	}
}
