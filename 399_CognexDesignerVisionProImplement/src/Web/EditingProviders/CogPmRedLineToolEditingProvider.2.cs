/*
 * Connects a CogPMRedLineTool to the web editor for two properties, the pattern (train region plus
 * origin) and the search region. InternalGetImageAndGraphic produces the image and graphics for
 * editing. InternalApply reads the same graphics back by position and stores them in the tool,
 * training the pattern when it changes. Unsupported property names raise ArgumentException in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.PMRedLine;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    /// <summary>
    /// Found by System.Composition under IToolEditingProvider and shared as a single instance per
    /// container.
    /// </summary>
    [Export(typeof(IToolEditingProvider))]
    [Shared]
    internal class CogPmRedLineToolEditingProvider : ToolEditingProviderBase<CogPMRedLineTool>
    {
        readonly string[] _editableProperties;

        public CogPmRedLineToolEditingProvider()
        {
            // Every property value either method accepts; a case-insensitive match against one of
            // these is required.
            _editableProperties = new[] { VisionProConstants.PatternRegionPropertyName, VisionProConstants.SearchRegionPropertyName };
        }

        public override string[] EditableProperties {
            get { return _editableProperties; }
        }

        protected override void InternalApply(CogPMRedLineTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            // Copies the graphics into an array only when they are not one already, so they can be
            // read by index.
            ICogGraphicInteractive[] graphics = graphic as ICogGraphicInteractive[] ?? graphic.ToArray();

            if (string.Equals(VisionProConstants.PatternRegionPropertyName, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Position matters: graphics[0] must be an ICogRegion and graphics[1] a
                // CogCoordinateAxes, matching the list built in InternalGetImageAndGraphic.
                tool.Pattern.TrainRegion = (ICogRegion)graphics[0];
                CogCoordinateAxes newPosition = (CogCoordinateAxes)graphics[1];
                tool.Pattern.Origin.TranslationX = newPosition.OriginX;
                tool.Pattern.Origin.TranslationY = newPosition.OriginY;
                tool.Pattern.Origin.Rotation = newPosition.Rotation;
                // Called last so that training sees both the new region and the new origin.
                tool.Pattern.Train();
            }
            else if (string.Equals(VisionProConstants.SearchRegionPropertyName, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Replaces the search region with the first graphic and leaves the pattern
                // untouched.
                tool.SearchRegion = (ICogRegion)graphics[0];
            }
            else
            {
                throw new ArgumentException(VisionProConstants.PropertyNotSupportedByToolEditingProvider + property + VisionProConstants.AddTogetherEditingProvider, VisionProConstants.PropertyNotSupportedByToolEditingProviderParamName);
            }
        }

        protected override void InternalGetImageAndGraphic(
            CogPMRedLineTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals(VisionProConstants.PatternRegionPropertyName, property, StringComparison.InvariantCultureIgnoreCase))
            {
                image = tool.Pattern.TrainImage;
                // A fresh axes graphic mirrors the origin's translation and rotation, and the tool
                // changes only when InternalApply copies them back.
                CogCoordinateAxes patternRegionGraphic = new CogCoordinateAxes
                {
                    OriginX = tool.Pattern.Origin.TranslationX,
                    OriginY = tool.Pattern.Origin.TranslationY,
                    Rotation = tool.Pattern.Origin.Rotation
                };
                graphic = new List<ICogGraphicInteractive> { (ICogGraphicInteractive)tool.Pattern.TrainRegion, patternRegionGraphic };
            }
            else if (string.Equals(VisionProConstants.SearchRegionPropertyName, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Search-region editing happens over the input image.
                image = tool.InputImage;
                graphic = new List<ICogGraphicInteractive> { (ICogGraphicInteractive)tool.SearchRegion };
            }
            else
            {
                throw new ArgumentException(
                    VisionProConstants.PropertyNotSupportedByToolEditingProvider + property + VisionProConstants.AddTogetherEditingProvider,
                    VisionProConstants.PropertyNotSupportedByToolEditingProviderParamName);
            }
        }
    }
}
