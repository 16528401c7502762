/*
 * Lets the LineMax tool's Region be edited as a graphic: InternalGetImageAndGraphic returns the
 * InputImage and the current Region as the only graphic, and InternalApply assigns the first
 * edited graphic back to Region. The class has no access modifier, so it is internal, and
 * composition finds it through its Export attribute.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.VisionPro;
using Cognex.VisionPro.LineMax;
using Cognex.Designer.VisionPro.Common.Web;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
	[Export(typeof(IToolEditingProvider))]
	[Shared]
	class CogLineMaxToolEditingProvider : ToolEditingProviderBase<CogLineMaxTool>
	{
		private readonly String[] _editableProperties = new[] { "Region" };
		public override String[] EditableProperties => _editableProperties;

		protected override void InternalApply(CogLineMaxTool tool, String property, IEnumerable<ICogGraphicInteractive> graphic)
		{
			// The match ignores case, so "REGION" also selects this branch.
			if (String.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
				tool.Region = ((ICogRegion) graphic.First());
			else
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));

		}

		protected override void InternalGetImageAndGraphic(CogLineMaxTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
			{
				image = tool.InputImage;
				graphic = new List<ICogGraphicInteractive> { (ICogGraphicInteractive) tool.Region };
			}
			else
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));
		}
	}
}
