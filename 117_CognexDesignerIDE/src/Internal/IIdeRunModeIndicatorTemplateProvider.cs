using System;

namespace Cognex.Designer.IDE.Internal
{
	/// <summary>
	/// Names the view that the IDE shows as its run-mode indicator (IdeRunModeIndicatorTemplateSelector
	/// builds a template of it; without a provider the save-status reminder is shown).
	/// </summary>
	public interface IIdeRunModeIndicatorTemplateProvider
	{
		Type ViewTemplateType { get; }
	}
}
