using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.VisionPro;
using Cognex.VisionPro.SearchMax;
using Cognex.Designer.VisionPro.Common.Web;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    /// <summary>
    /// Exported as a single shared instance, so it must keep no state per request. The property
    /// list is its only field.
    /// </summary>
    [Export(typeof(IToolEditingProvider))]
    [Shared]
    internal class CogSearchMaxToolEditingProvider : ToolEditingProviderBase<CogSearchMaxTool>
    {
        private readonly string[] _editableProperties;

        public CogSearchMaxToolEditingProvider()
        {
            // The two methods below accept only these two names. Anything else throws
            // ArgumentException.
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
        protected override void InternalApply(CogSearchMaxTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            // The shapes are turned into an array once so they can be read by position. An array
            // argument is used directly, and a null argument throws ArgumentNullException before
            // the property name is checked.
            var graphics = graphic as ICogGraphicInteractive[] ?? graphic.ToArray();
            // Names are compared without regard to case, using invariant culture.
            if (string.Equals(VisionProConstants.PropertyTrainModelRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Relies on the order InternalGetImageAndGraphic returns: the region at 0 and the
                // origin axes at 1. Missing shapes throw IndexOutOfRangeException, and other shape
                // types throw InvalidCastException.
                tool.Pattern.TrainRegion = (ICogRegion)graphics[0];
                var originAxes = (CogCoordinateAxes)graphics[1];
                tool.Pattern.Origin.TranslationX = originAxes.OriginX;
                tool.Pattern.Origin.TranslationY = originAxes.OriginY;
                tool.Pattern.Origin.Rotation = originAxes.Rotation;
                // Must follow the region and origin assignments so the trained model reflects the
                // edits.
                tool.Pattern.Train();
            }
            else if (string.Equals(VisionProConstants.PropertySearchRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Reads only the first shape; extra shapes have no effect.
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
        protected override void InternalGetImageAndGraphic(CogSearchMaxTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals(VisionProConstants.PropertyTrainModelRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                image = tool.Pattern.TrainImage;
                // A separate axes object carries a copy of the origin. Edits to it reach the tool
                // only when InternalApply copies the values back.
                var originAxes = new CogCoordinateAxes
                {
                    OriginX = tool.Pattern.Origin.TranslationX,
                    OriginY = tool.Pattern.Origin.TranslationY,
                    Rotation = tool.Pattern.Origin.Rotation
                };
                graphic = new List<ICogGraphicInteractive> { tool.Pattern.TrainRegion, originAxes };
            }
            else if (string.Equals(VisionProConstants.PropertySearchRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // The search region is placed over the input image, while the train region uses
                // the pattern's train image.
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
