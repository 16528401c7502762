using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.VisionPro;
using Cognex.VisionPro.PMRedLine;
using Cognex.Designer.VisionPro.Common.Web;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    /// <summary>
    /// Exported as one shared instance, so it must not hold per-request state. Its only field is
    /// the fixed property list.
    /// </summary>
    [Export(typeof(IToolEditingProvider))]
    [Shared]
    internal class CogPmRedLineToolEditingProvider : ToolEditingProviderBase<CogPMRedLineTool>
    {
        private readonly string[] _editableProperties;

        public CogPmRedLineToolEditingProvider()
        {
            // Only these two names are handled by the apply and get methods below. Any other name
            // throws ArgumentException.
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
        protected override void InternalApply(CogPMRedLineTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            // The shapes become an array once so they can be indexed. An existing array is reused,
            // and a null sequence throws ArgumentNullException before any branch is taken.
            var graphics = graphic as ICogGraphicInteractive[] ?? graphic.ToArray();
            // The comparison ignores case and uses invariant culture rules.
            if (string.Equals(VisionProConstants.PropertyTrainModelRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Index 0 must be the region and index 1 the origin axes, matching
                // InternalGetImageAndGraphic. A shorter sequence throws IndexOutOfRangeException,
                // and wrong shape types throw InvalidCastException.
                tool.Pattern.TrainRegion = (ICogRegion)graphics[0];
                var originAxes = (CogCoordinateAxes)graphics[1];
                tool.Pattern.Origin.TranslationX = originAxes.OriginX;
                tool.Pattern.Origin.TranslationY = originAxes.OriginY;
                tool.Pattern.Origin.Rotation = originAxes.Rotation;
                // Called only after the region and origin are set, so training uses the edited
                // values.
                tool.Pattern.Train();
            }
            else if (string.Equals(VisionProConstants.PropertySearchRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Only the first shape is used; any later shapes are ignored.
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
        protected override void InternalGetImageAndGraphic(CogPMRedLineTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals(VisionProConstants.PropertyTrainModelRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                image = tool.Pattern.TrainImage;
                // The axes are a fresh copy of the origin values. Dragging them leaves the pattern
                // unchanged until InternalApply writes them back.
                var originAxes = new CogCoordinateAxes { OriginX = tool.Pattern.Origin.TranslationX, OriginY = tool.Pattern.Origin.TranslationY, Rotation = tool.Pattern.Origin.Rotation };
                graphic = new List<ICogGraphicInteractive> { tool.Pattern.TrainRegion, originAxes };
            }
            else if (string.Equals(VisionProConstants.PropertySearchRegion, property, StringComparison.InvariantCultureIgnoreCase))
            {
                // The search region is edited over the input image, not over the pattern's train
                // image.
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
