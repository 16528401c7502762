/*
 * Lets the Blob tool's Region be edited as a graphic: InternalGetImageAndGraphic returns the
 * InputImage plus the current Region as the only graphic, and InternalApply stores the first
 * graphic of the edited set back as Region.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.Blob;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
	[Export(typeof(IToolEditingProvider))]
	[Shared]
	internal class CogBlobToolEditingProvider : ToolEditingProviderBase<CogBlobTool>
	{
		/// <summary>
		/// Region is the only name both overrides accept, and the check ignores case, so "region"
		/// also matches.
		/// </summary>
		readonly String[] _editableProperties = new[] { "Region" };

		public override String[] EditableProperties => _editableProperties;

		protected override void InternalApply(CogBlobTool tool, String property, IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
			{
				// Only the first graphic is used; an empty set throws InvalidOperationException
				// and a graphic that is not an ICogRegion throws InvalidCastException.
				tool.Region = (ICogRegion) graphic.First();
			}
			else
			{
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));
			}
		}

		protected override void InternalGetImageAndGraphic(CogBlobTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
			{
				image = tool.InputImage;
				graphic = new List<ICogGraphicInteractive> { (ICogGraphicInteractive) tool.Region };
			}
			else
			{
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));
			}
		}
	}
}
