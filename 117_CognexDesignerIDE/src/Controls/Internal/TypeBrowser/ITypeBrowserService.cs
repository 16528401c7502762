/*
 * A factory for subject-specific type selectors, plus result-view modes that can be combined.
 */
using System;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
	public interface ITypeSelectorFactory
	{
		TypeSelectorBase CreateTypeSelector(object subject);
	}

	/// <summary>
	/// The values combine, for example History | AllRegisteredTypes = 5.
	/// </summary>
	[Flags]
	public enum ResultViewMode
	{
		None = 0,
		History = 1,
		PredefinedTypes = 2,
		AllRegisteredTypes = 4,
		GeneralShortList = 8
	}
}
