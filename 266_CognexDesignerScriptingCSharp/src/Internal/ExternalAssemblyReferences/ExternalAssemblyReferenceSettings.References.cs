using System.Collections.Generic;

namespace Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences
{
	public partial class ExternalAssemblyReferenceSettings
	{
		/// <summary>Replaces the external references with the given ones (each stored as Add stores it).</summary>
		public void SetReferences(IEnumerable<string> references)
		{
			externalReferences.Clear();
			foreach (string reference in references)
			{
				Add(reference);
			}
		}
	}
}
