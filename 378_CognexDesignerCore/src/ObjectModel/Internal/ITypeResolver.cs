using System;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
	/// <summary>
	/// Maps type names to types and back (replaced by <see cref="T:Cognex.Designer.Core.Internal.TypeLoader.ITypeNameResolver" />).
	/// </summary>
	[Obsolete("This has been replaced by ITypeNameResolver implementations like CSharpTypeResolver.")]
	public interface ITypeResolver
	{
	}
}
