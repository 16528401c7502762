/*
 * Edits a caliper tool's Region over its input image. InternalGetImageAndGraphic wraps the current
 * region as the single interactive graphic, and InternalApply stores the edited graphic back. It
 * is exported through System.Composition as an IToolEditingProvider, and [Shared] means one
 * instance is reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Web;
using Cognex.VisionPro;
using Cognex.VisionPro.Caliper;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    [Shared]
    [Export(typeof(IToolEditingProvider))]
    class CogCaliperToolEditingProvider : ToolEditingProviderBase<CogCaliperTool>
    {
        private readonly string[] _editableProperties = new[] { "Region" };

        /// <summary>
        /// Returns the same array each time, so callers only ever see "Region".
        /// </summary>
        public override string[] EditableProperties
        {
            get
            {
                return _editableProperties;
            }
        }

        protected override void InternalApply(CogCaliperTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            // The comparison uses the invariant culture and ignores case, so any casing of
            // "Region" is accepted.
            if (string.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
            {
                // The region must be a CogRectangleAffine. Any other region shape throws
                // InvalidCastException, an empty sequence throws from First, and further graphics
                // are ignored.
                tool.Region = (CogRectangleAffine)graphic.First();
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }

        protected override void InternalGetImageAndGraphic(CogCaliperTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
            {
                image = tool.InputImage;
                // A null Region still passes the cast and produces a list containing a single null
                // entry.
                graphic = new List<ICogGraphicInteractive> { (ICogGraphicInteractive)tool.Region };
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }
    }
}
