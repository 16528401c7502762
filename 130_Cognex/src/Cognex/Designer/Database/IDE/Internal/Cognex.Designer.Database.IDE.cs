/*
 * Declares a contract exposing a collection of Type objects through one read-only property.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Database.IDE.Internal
{
	public interface IDatabaseTypesProvider
	{
		IEnumerable<Type> Types { get; }
	}
}
