/*
 * Lets an OCVMax tool's Region be edited as a graphic over its input image. The getter returns the
 * current region as the only graphic, and apply assigns the first edited graphic back to the tool.
 * It is exported through System.Composition as an IToolEditingProvider, and [Shared] reuses a
 * single instance.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.OCVMax;
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Web;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    [Shared]
    [Export(typeof(IToolEditingProvider))]
    class CogOcvMaxToolEditingProvider : ToolEditingProviderBase<CogOCVMaxTool>
    {
        private readonly string[] _editableProperties = new[] { "Region" };

        /// <summary>
        /// Returns one fixed array, so "Region" is the only supported property.
        /// </summary>
        public override string[] EditableProperties
        {
            get
            {
                return _editableProperties;
            }
        }

        protected override void InternalApply(CogOCVMaxTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Any ICogRegion is accepted and only the first graphic is read. An empty sequence
                // throws from First.
                tool.Region = (ICogRegion)graphic.First();
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }

        protected override void InternalGetImageAndGraphic(CogOCVMaxTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
            {
                image = tool.InputImage;
                // If Region is null, the result is a one-element list holding null.
                graphic = new List<ICogGraphicInteractive> { (ICogGraphicInteractive)tool.Region };
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }
    }
}
