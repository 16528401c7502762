/*
 * Lets a blob tool's Region be edited as an interactive graphic over the tool's input image.
 * InternalGetImageAndGraphic hands out the current region, and InternalApply writes the edited
 * graphic back into the tool. The class is exported through System.Composition as an
 * IToolEditingProvider, and [Shared] means the container reuses a single instance.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Blob;
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Web;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    [Shared]
    [Export(typeof(IToolEditingProvider))]
    class CogBlobToolEditingProvider : ToolEditingProviderBase<CogBlobTool>
    {
        private readonly string[] _editableProperties = new[] { "Region" };

        /// <summary>
        /// Returns the same array on every call, so "Region" is the only property name this
        /// provider accepts.
        /// </summary>
        public override string[] EditableProperties
        {
            get
            {
                return _editableProperties;
            }
        }

        protected override void InternalApply(CogBlobTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            // The match ignores case, so "region" and "REGION" also take this branch.
            if (string.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Only the first graphic is used and any others are ignored. An empty sequence
                // makes First throw, and a graphic that is not an ICogRegion fails the cast.
                tool.Region = (ICogRegion)graphic.First();
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }

        protected override void InternalGetImageAndGraphic(CogBlobTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
            {
                image = tool.InputImage;
                // If Region is null, the cast still succeeds, and the result is a one-element list
                // holding null.
                graphic = new List<ICogGraphicInteractive> { (ICogGraphicInteractive)tool.Region };
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }
    }
}
