/*
 * Lets the OCRMax tool's Region be edited as a graphic: InternalGetImageAndGraphic returns the
 * InputImage and the current Region as the single graphic, and InternalApply writes the first
 * edited graphic back. Only the name Region, in any case, is accepted; others throw
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.OCRMax;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
	[Shared]
	[Export(typeof(IToolEditingProvider))]
	class CogOcrMaxToolEditingProvider : ToolEditingProviderBase<CogOCRMaxTool>
	{
		readonly String[] _editableProperties = new[] { "Region" };

		public override String[] EditableProperties => _editableProperties;

		protected override void InternalApply(CogOCRMaxTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
				tool.Region = (CogRectangleAffine) graphic.First();
			else
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));

		}

		protected override void InternalGetImageAndGraphic(CogOCRMaxTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
			{
				image = tool.InputImage;
				// The Region goes into the list without a cast because its type is already an
				// interactive graphic.
				graphic = new List<ICogGraphicInteractive> { tool.Region };
			}
			else
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));
		}
	}
}
