using System;
using System.Collections.Generic;

namespace Cognex.Designer.Database.IDE.Internal
{
	/// <summary>
	/// Plug-in modules implement this to list the database types they supply to the database
	/// tooling.
	/// </summary>
	public interface IDatabaseTypesProvider
	{
		/// <summary>
		///     Database types known to this provider.
		/// </summary>
		IEnumerable<Type> Types { get; }
	}
}
