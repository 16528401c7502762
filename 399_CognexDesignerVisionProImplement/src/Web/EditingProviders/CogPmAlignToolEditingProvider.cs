using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.VisionPro;
using Cognex.VisionPro.PMAlign;
using Cognex.Designer.VisionPro.Common.Web;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    /// <summary>
    /// Exported as one shared instance, so it must keep no per-request state. The only field is the
    /// fixed list of property names.
    /// </summary>
    [Export(typeof(IToolEditingProvider))]
    [Shared]
    internal class CogPmAlignToolEditingProvider : ToolEditingProviderBase<CogPMAlignTool>
    {
        private readonly string[] _editableProperties;

        public CogPmAlignToolEditingProvider()
        {
            // These two names are the only ones InternalApply and InternalGetImageAndGraphic
            // accept. Any other name throws ArgumentException.
            _editableProperties = new[] { VisionProConstants.PropertyTrainModelRegion, VisionProConstants.PropertySearchRegion };
        }
        
        /// <summary>
        /// Gets the editable properties.
        /// </summary>
        /// <value>The editable properties.</value>
        public override string[] EditableProperties
        {
            get { return _editableProperties; }
        }

        /// <summary>
        /// Updates the tool using the specified graphic based on the specified property.
        /// </summary>
        /// <param name="tool">The tool to update.</param>
        /// <param name="property">The name of the editable property to update.</param>
        /// <param name="graphic">The graphic to use to update the tool.</param>
        /// <exception cref="ArgumentException"><paramref name="property" /> is unknown or not editable.</exception>
        protected override void InternalApply(CogPMAlignTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            // The shapes are copied into an array once so they can be read by index. An array is
            // used as it is, and a null sequence throws ArgumentNullException before the property
            // is checked.
            var graphics = graphic as ICogGraphicInteractive[] ?? graphic.ToArray();
            // Property names are matched case-insensitively with invariant culture rules.
            if (string.Equals(VisionProConstants.PropertyTrainModelRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Expects the order built by InternalGetImageAndGraphic: the region first, then
                // the origin axes. Fewer than two shapes throws IndexOutOfRangeException, and
                // shapes of other types throw InvalidCastException.
                tool.Pattern.TrainRegion = (ICogRegion)graphics[0];
                var originAxes = (CogCoordinateAxes)graphics[1];
                tool.Pattern.Origin.TranslationX = originAxes.OriginX;
                tool.Pattern.Origin.TranslationY = originAxes.OriginY;
                tool.Pattern.Origin.Rotation = originAxes.Rotation;
                // Runs after the region and origin are assigned, so the model is trained from the
                // edited values.
                tool.Pattern.Train();
            }
            else if (string.Equals(VisionProConstants.PropertySearchRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Only the first shape is read; any extra shapes are ignored.
                tool.SearchRegion = (ICogRegion)graphics[0];
            }
            else
            {
                throw new ArgumentException($"The property {property} is unknown or not editable.", nameof(property));
            }
        }
        
        /// <summary>
        /// Gets the image and graphic to edit based on the specified property.
        /// </summary>
        /// <param name="tool">The tool .</param>
        /// <param name="property">The property.</param>
        /// <param name="image">The image.</param>
        /// <param name="graphic">The graphic.</param>
        /// <exception cref="ArgumentException"><paramref name="property" /> is unknown or not editable.</exception>
        protected override void InternalGetImageAndGraphic(CogPMAlignTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals(VisionProConstants.PropertyTrainModelRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                image = tool.Pattern.TrainImage;
                // A new axes object holds a copy of the pattern origin. Moving it does not change
                // the tool until InternalApply copies the values back.
                var originAxes = new CogCoordinateAxes { OriginX = tool.Pattern.Origin.TranslationX, OriginY = tool.Pattern.Origin.TranslationY, Rotation = tool.Pattern.Origin.Rotation};                
                graphic = new List<ICogGraphicInteractive> { tool.Pattern.TrainRegion, originAxes };
            }
            else if (string.Equals(VisionProConstants.PropertySearchRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // The search region is shown over the tool's input image, while the train region
                // is shown over the pattern's train image.
                image = tool.InputImage;
                graphic = new List<ICogGraphicInteractive> { tool.SearchRegion };
            }
            else
            {
                throw new ArgumentException($"The property {property} is unknown or not editable.", nameof(property));
            }
        }
    }
}
