/*
 * Edits a LineMax tool's search Region over its input image. One method pairs the image with the
 * current region as a single interactive graphic, and the other writes the first edited graphic
 * back as the region. It is exported through System.Composition as an IToolEditingProvider, and
 * [Shared] shares one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.LineMax;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    [Shared]
    [Export(typeof(IToolEditingProvider))]
    class CogLineMaxToolEditingProvider : ToolEditingProviderBase<CogLineMaxTool>
    {
        private readonly string[] _editableProperties = new[] { "Region" };

        /// <summary>
        /// Returns one fixed array instance that contains only "Region".
        /// </summary>
        public override string[] EditableProperties
        {
            get
            {
                return _editableProperties;
            }
        }

        protected override void InternalApply(CogLineMaxTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Takes only the first graphic. An empty input throws from First, and a graphic
                // that is not an ICogRegion throws InvalidCastException.
                tool.Region = (ICogRegion)graphic.First();
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }

        protected override void InternalGetImageAndGraphic(CogLineMaxTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
            {
                image = tool.InputImage;
                // A null Region produces a list whose single element is null instead of an empty
                // list.
                graphic = new List<ICogGraphicInteractive> { (ICogGraphicInteractive)tool.Region };
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }
    }
}
