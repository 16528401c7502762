/*
 * Flag values that choose how a type search pattern is split and matched.
 */
using System;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
	[Flags]
	public enum SearchMode
	{
		NotDefined = 1,
		TypeSearch = (1 << 1),
		IncludeNamespace = (1 << 2),
	}
}
