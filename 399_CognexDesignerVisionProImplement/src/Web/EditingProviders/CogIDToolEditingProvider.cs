/*
 * Exposes an ID tool's Region for interactive editing on top of its input image. The getter
 * returns the region as the only graphic, and apply writes the first edited graphic back as the
 * tool's region. It is exported via System.Composition as an IToolEditingProvider, with [Shared]
 * giving one reused instance.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Web;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Web.EditingProviders
{
    [Shared]
    [Export(typeof(IToolEditingProvider))]
    class CogIDToolEditingProvider : ToolEditingProviderBase<CogIDTool>
    {
        private readonly string[] _editableProperties = new[] { "Region" };

        /// <summary>
        /// Always returns the same single-entry array, so "Region" is the only property this
        /// provider accepts.
        /// </summary>
        public override string[] EditableProperties
        {
            get
            {
                return _editableProperties;
            }
        }

        protected override void InternalApply(CogIDTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            if (string.Equals("Region", property, StringComparison.InvariantCultureIgnoreCase))
            {
                // Any ICogRegion shape is accepted here. Graphics after the first are ignored, and
                // an empty sequence throws from First.
                tool.Region = (ICogRegion)graphic.First();
            }
            else
            {
                throw new ArgumentException("Not supported property: " + property + ".", "property");
            }
        }

        /// <summary>
        /// The property name is matched without regard to case. For a name that does not match,
        /// neither out value is assigned, because the method throws first.
        /// </summary>
        protected override void InternalGetImageAndGraphic(CogIDTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
        {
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
