/*
 * Lets the OCVMax tool's Region be edited as a graphic: InternalGetImageAndGraphic returns the
 * InputImage and the current Region as a one-item list, and InternalApply assigns the first
 * graphic of the edited set back to Region. Property names match case-insensitively, and any name
 * but Region throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.OCVMax;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
	[Export(typeof(IToolEditingProvider))]
	[Shared]
	class CogOcvMaxToolEditingProvider : ToolEditingProviderBase<CogOCVMaxTool>
	{
		readonly String[] _editableProperties = new[] { "Region" };

		public override String[] EditableProperties => _editableProperties;

		protected override void InternalApply(CogOCVMaxTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
				tool.Region = (ICogRegion) graphic.First();
			else
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));

		}

		protected override void InternalGetImageAndGraphic(CogOCVMaxTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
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
