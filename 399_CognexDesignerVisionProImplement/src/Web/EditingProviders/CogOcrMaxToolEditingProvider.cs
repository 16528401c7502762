/*
 * Edits an OCRMax tool's Region over its input image. InternalGetImageAndGraphic exposes the
 * region as the single interactive graphic, and InternalApply puts the edited graphic back on the
 * tool. The class is exported via System.Composition as an IToolEditingProvider, and [Shared]
 * means the container keeps one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.OCRMax;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    [Shared]
    [Export(typeof(IToolEditingProvider))]
    class CogOcrMaxToolEditingProvider : ToolEditingProviderBase<CogOCRMaxTool>
    {
        private readonly string[] _editableProperties = new[] { "Region" };

        /// <summary>
        /// Returns the same array on each call, so "Region" is the only name accepted.
        /// </summary>
        public override string[] EditableProperties
        {
            get
            {
                return _editableProperties;
            }
        }

        protected override void InternalApply(CogOCRMaxTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Only a CogRectangleAffine can be assigned here, and other region types fail the
                // cast. Graphics after the first are ignored, and an empty sequence throws from
                // First.
                tool.Region = (CogRectangleAffine)graphic.First();
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }

        protected override void InternalGetImageAndGraphic(CogOCRMaxTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
            // The name test ignores case, so it is consistent with the check in InternalApply.
            if (string.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
            {
                image = tool.InputImage;
                graphic = new List<ICogGraphicInteractive> { (ICogGraphicInteractive)tool.Region };
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }
    }
}
