/*
 * Lets the ID tool's Region be edited as a graphic: InternalGetImageAndGraphic hands out the
 * InputImage with the current Region as a one-item list, and InternalApply takes the first graphic
 * of the edited set as the new Region. Names are compared ignoring case, and anything but Region
 * throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
	[Export(typeof(IToolEditingProvider))]
	[Shared]
	internal class CogIDToolEditingProvider : ToolEditingProviderBase<CogIDTool>
	{
		readonly String[] _editableProperties = { "Region" };

		public override String[] EditableProperties => _editableProperties;

		protected override void InternalApply(CogIDTool tool, string property,
			IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
				tool.Region = (ICogRegion) graphic.First();
			else
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));
		}

		protected override void InternalGetImageAndGraphic(CogIDTool tool, string property, out ICogImage image,
			out IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
			{
				image = tool.InputImage;
				// Casting a null Region gives null, so the list then holds one null entry rather
				// than being empty.
				graphic = new List<ICogGraphicInteractive> {(ICogGraphicInteractive) tool.Region};
			}
			else
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));
		}
	}
}
