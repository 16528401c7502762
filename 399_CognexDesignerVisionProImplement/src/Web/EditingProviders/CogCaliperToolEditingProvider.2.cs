/*
 * Lets the Caliper tool's Region be edited as a graphic: InternalGetImageAndGraphic returns the
 * InputImage and the current Region as the only graphic, and InternalApply writes the first edited
 * graphic back as Region. Any property name other than Region, in any case, throws
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.Caliper;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
	/// <summary>
	/// Exported through System.Composition as IToolEditingProvider and marked Shared, so one
	/// instance serves every import.
	/// </summary>
	[Shared]
	[Export(typeof(IToolEditingProvider))]
	internal class CogCaliperToolEditingProvider : ToolEditingProviderBase<CogCaliperTool>
	{
		readonly String[] _editableProperties = new[] { "Region" };

		public override String[] EditableProperties => _editableProperties;

		protected override void InternalApply(CogCaliperTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
				tool.Region = (CogRectangleAffine) graphic.First();
			else
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));

		}

		protected override void InternalGetImageAndGraphic(CogCaliperTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
			{
				image = tool.InputImage;
				// No cast is needed because the Region's type is already usable as an
				// ICogGraphicInteractive.
				graphic = new List<ICogGraphicInteractive> { tool.Region };
			}
			else
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));
		}
	}

}
