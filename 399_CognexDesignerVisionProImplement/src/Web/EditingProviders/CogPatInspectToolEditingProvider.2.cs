/*
 * Lets the PatInspect tool's pattern training be edited and retrains the pattern on apply.
 * InternalGetImageAndGraphic returns the TrainImage with two graphics in a fixed order, the
 * TrainRegion and then a CogCoordinateAxes built from the pattern origin; InternalApply reads the
 * same positions back, copies the axes into the origin and calls Train. Only PatternTraining, in
 * any case, is accepted.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.PatInspect;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
	[Shared]
	[Export(typeof(IToolEditingProvider))]
	class CogPatInspectToolEditingProvider : ToolEditingProviderBase<CogPatInspectTool>
	{
		readonly String[] _editableProperties = new[] { "PatternTraining" };

		public override String[] EditableProperties => _editableProperties;

		protected override void InternalApply(CogPatInspectTool tool, String property, IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("PatternTraining", property, StringComparison.InvariantCultureIgnoreCase))
			{
				// Copies to an array only when the sequence is not one already, so it can be
				// indexed; fewer than two items throws IndexOutOfRangeException.
				var graphics = graphic as ICogGraphicInteractive[] ?? graphic.ToArray();
				tool.Pattern.TrainRegion = (ICogRegion) graphics[0];
				CogCoordinateAxes origin = (CogCoordinateAxes) graphics[1];
				tool.Pattern.Origin.TranslationX = origin.OriginX;
				tool.Pattern.Origin.TranslationY = origin.OriginY;
				tool.Pattern.Origin.Rotation = origin.Rotation;
				// Train runs after both values are set, so it uses the edited region and origin.
				tool.Pattern.Train();
			}
			else
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));
		}

		protected override void InternalGetImageAndGraphic(CogPatInspectTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
		{
			if (String.Equals("PatternTraining", property, StringComparison.InvariantCultureIgnoreCase))
			{
				image = tool.Pattern.TrainImage;
				// The axes are a copy; moving them changes the tool only when InternalApply writes
				// their values back.
				CogCoordinateAxes origin = new CogCoordinateAxes()
				                           {
					                           OriginX = tool.Pattern.Origin.TranslationX,
					                           OriginY = tool.Pattern.Origin.TranslationY,
					                           Rotation = tool.Pattern.Origin.Rotation
				                           };
				graphic = new List<ICogGraphicInteractive> { (ICogGraphicInteractive) tool.Pattern.TrainRegion, origin };
			}
			else
				throw new ArgumentException("Property " + property + " cannot be edited.", nameof(property));
		}
	}
}
