/*
 * A serializable dictionary of folder entries that map one string to another, which the
 * constructor starts empty.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;

	[DataContract]
	public class ScriptFolders
	{
		[DataMember(Order = 1)]
		public Dictionary<string, string> Folders
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScriptFolders()
		{
			// Starting with an empty dictionary lets a newly constructed instance take entries
			// without a null check.
			this.Folders = new Dictionary<string, string>();
		}
	}
}
