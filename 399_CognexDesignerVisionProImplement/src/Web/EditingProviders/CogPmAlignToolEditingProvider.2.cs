/*
 * Lets a web editor change a CogPMAlignTool's pattern train region, pattern origin and search
 * region through interactive graphics. InternalGetImageAndGraphic returns an image and graphics
 * for one property, and InternalApply writes edited graphics for that property back into the tool.
 * Both methods must use the same graphic order: for the pattern property, index 0 is the train
 * region and index 1 is a coordinate-axes graphic for the origin. Any other property name makes
 * both methods throw ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.PMAlign;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    /// <summary>
    /// Exported through System.Composition as an IToolEditingProvider; Shared means one instance is
    /// reused per container.
    /// </summary>
    [Export(typeof(IToolEditingProvider))]
    [Shared]
    internal class CogPmAlignToolEditingProvider : ToolEditingProviderBase<CogPMAlignTool>
    {
        /// <summary>
        /// The two property names accepted here; both methods compare against them without regard
        /// to case.
        /// </summary>
        readonly string[] _editableProperties;

        public CogPmAlignToolEditingProvider()
        {
            _editableProperties = new[]
                                  {
                                      VisionProConstants.PatternRegionPropertyName,
                                      VisionProConstants.SearchRegionPropertyName
                                  };
        }

        public override string[] EditableProperties {
            get { return _editableProperties; }
        }

        protected override void InternalApply(CogPMAlignTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            // An array is used as is; any other sequence is enumerated once into an array, so the
            // branches below can index it.
            ICogGraphicInteractive[] graphics = graphic as ICogGraphicInteractive[] ?? graphic.ToArray();

            if ((string.Equals(VisionProConstants.PatternRegionPropertyName,
                                property,
                                StringComparison.InvariantCultureIgnoreCase)))
            {
                // Expects at least two graphics, a region then a CogCoordinateAxes. A shorter
                // sequence throws when indexed, and other types throw when cast.
                tool.Pattern.TrainRegion = (ICogRegion)graphics[0];
                CogCoordinateAxes newPosition = (CogCoordinateAxes)graphics[1];
                tool.Pattern.Origin.TranslationX = newPosition.OriginX;
                tool.Pattern.Origin.TranslationY = newPosition.OriginY;
                tool.Pattern.Origin.Rotation = newPosition.Rotation;
                // Training runs after the region and origin are both set, so the trained pattern
                // uses the edited values.
                tool.Pattern.Train();
            }
            else if ((string.Equals(VisionProConstants.SearchRegionPropertyName,
                                     property,
                                     StringComparison.InvariantCultureIgnoreCase)))
            {
                // Only the first graphic is read; any further elements are ignored.
                tool.SearchRegion = (ICogRegion)graphics[0];
            }
            else
            {
                throw new ArgumentException(
                    VisionProConstants.PropertyNotSupportedByToolEditingProvider +
                    property + VisionProConstants.AddTogetherEditingProvider, VisionProConstants.PropertyNotSupportedByToolEditingProviderParamName);
            }
        }

        protected override void InternalGetImageAndGraphic(
            CogPMAlignTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals(VisionProConstants.PatternRegionPropertyName,
                               property,
                               StringComparison.InvariantCultureIgnoreCase))
            {
                image = tool.Pattern.TrainImage;
                // A new axes object is built on every call, so moving it in the editor does not
                // change the tool until InternalApply copies X, Y and rotation back.
                CogCoordinateAxes patternRegionGraphic =
                    new CogCoordinateAxes
                    {
                        OriginX = tool.Pattern.Origin.TranslationX,
                        OriginY = tool.Pattern.Origin.TranslationY,
                        Rotation = tool.Pattern.Origin.Rotation
                    };
                graphic = new List<ICogGraphicInteractive>
                          {
                              (ICogGraphicInteractive)tool.Pattern.TrainRegion,
                              patternRegionGraphic
                          };
            }
            else if (string.Equals( VisionProConstants.SearchRegionPropertyName,
                                     property,
                                     StringComparison.InvariantCultureIgnoreCase))
            {
                // The search region is shown over the tool's input image, not the pattern's train
                // image.
                image = tool.InputImage;
                graphic = new List<ICogGraphicInteractive>
                          {
                              (ICogGraphicInteractive)tool.SearchRegion
                          };
            }
            else
            {
                throw new ArgumentException(
                    VisionProConstants.PropertyNotSupportedByToolEditingProvider + property +
                    VisionProConstants.AddTogetherEditingProvider,
                    VisionProConstants.PropertyNotSupportedByToolEditingProviderParamName);
            }
        }
    }
}
