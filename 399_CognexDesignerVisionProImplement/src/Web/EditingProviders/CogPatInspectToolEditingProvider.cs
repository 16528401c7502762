/*
 * Edits a PatInspect tool's trained pattern, which combines a train region and an origin, over the
 * pattern's train image. InternalGetImageAndGraphic returns two graphics in a fixed order: the
 * train region, then coordinate axes built from the origin. InternalApply reads them back by
 * position, copies the axes into the origin and retrains the pattern. The two methods must keep
 * the same order. The class is exported via System.Composition as an IToolEditingProvider, and
 * [Shared] reuses one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.PatInspect;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    [Shared]
    [Export(typeof(IToolEditingProvider))]
    class CogPatInspectToolEditingProvider : ToolEditingProviderBase<CogPatInspectTool>
    {
        /// <summary>
        /// "Pattern" is the only accepted name, unlike the other providers, which edit a Region.
        /// </summary>
        private readonly string[] _editableProperties = new[] { "Pattern" };

        public override string[] EditableProperties
        {
            get
            {
                return _editableProperties;
            }
        }

        protected override void InternalApply(CogPatInspectTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals("Pattern", property, StringComparison.InvariantCultureIgnoreCase))
            {
                // The sequence is converted to an array for indexed access, and an existing array
                // is reused without copying. Fewer than two elements throws
                // IndexOutOfRangeException at the indexes below.
                var arrGraphic = graphic as ICogGraphicInteractive[] ?? graphic.ToArray();
                tool.Pattern.TrainRegion = (ICogRegion)arrGraphic[0];
                // The second graphic must be CogCoordinateAxes, which matches the order produced
                // by InternalGetImageAndGraphic.
                var c = (CogCoordinateAxes)arrGraphic[1];
                tool.Pattern.Origin.TranslationX = c.OriginX;
                tool.Pattern.Origin.TranslationY = c.OriginY;
                tool.Pattern.Origin.Rotation = c.Rotation;
                // Training runs last, so the trained pattern reflects both the new region and the
                // new origin. Without this call, the edits would be stored but not trained.
                tool.Pattern.Train();
                
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }

        protected override void InternalGetImageAndGraphic(CogPatInspectTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals("Pattern", property, StringComparison.InvariantCultureIgnoreCase))
            {
                // This uses the pattern's train image, not the tool's input image.
                image = tool.Pattern.TrainImage;
                // The axes are a new object filled from the origin's translation and rotation, so
                // moving them changes the tool only when InternalApply copies them back.
                var a = new CogCoordinateAxes { OriginX = tool.Pattern.Origin.TranslationX, OriginY = tool.Pattern.Origin.TranslationY, Rotation = tool.Pattern.Origin.Rotation };
                graphic = new List<ICogGraphicInteractive> { (ICogGraphicInteractive)tool.Pattern.TrainRegion, (ICogGraphicInteractive)a };
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }
    }
}
