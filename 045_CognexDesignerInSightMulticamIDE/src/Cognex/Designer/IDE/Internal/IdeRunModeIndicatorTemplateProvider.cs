/*
 * Exports, as one shared System.Composition part, a provider whose answer is always the
 * IdeRunModeIndicator type as the indicator's view template.
 */
using System;
using System.Composition;
using Cognex.Designer.Remote.IDE;

namespace Cognex.Designer.IDE.Internal
{
	[Export(typeof(IIdeRunModeIndicatorTemplateProvider))]
	[Shared]
	internal class IdeRunModeIndicatorTemplateProvider : IIdeRunModeIndicatorTemplateProvider
	{
		public Type ViewTemplateType => typeof(IdeRunModeIndicator);
	}
}
