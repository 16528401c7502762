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

		/// <summary>
		/// Whether the replacement is valid (the check of the HMI editor's substitution): a tag reference must name a tag
		/// of the old tag's data type, a function reference a function; text references are never valid. When the old
		/// name no longer resolves, <paramref name="isFound"/> tells whether the new name is of the right kind (the
		/// replacement can then be forced); <paramref name="foundReference"/> is the new name.
		/// </summary>
		public bool IsTag(out bool isFound, out string foundReference)
		{
			foundReference = Result;
			isFound = false;
			var register = Cognex.Designer.Core.Internal.Host.Register;
			var replacement = register.Exists(Result) ? register.GetComponent(Result) : null;
			bool oldResolves = register.Exists(Reference.Reference);
			switch (Reference.ReferenceType)
			{
				case LocatedReferenceType.Tag:
					if (!oldResolves)
					{
						isFound = replacement is Cognex.Designer.Core.Tags.ITag;
						return false;
					}
					return replacement is Cognex.Designer.Core.Tags.ITag newTag
						&& register.GetComponent(Reference.Reference) is Cognex.Designer.Core.Tags.ITag oldTag
						&& oldTag.DataType == newTag.DataType;
				case LocatedReferenceType.Function:
					if (!oldResolves)
					{
						isFound = replacement is Cognex.Designer.Core.Functions.Internal.IFunction;
						return false;
					}
					return replacement is Cognex.Designer.Core.Functions.Internal.IFunction;
				default:
					return false;
			}
		}
	}
}
