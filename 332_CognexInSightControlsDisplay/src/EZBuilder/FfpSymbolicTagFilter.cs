/*
 * Exposes to FFP the area tags that carry neither the MathOnly nor the EZViewOnly marker, and
 * leaves tool exposure to the tool's own FFP check.
 */
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class FfpSymbolicTagFilter : BaseSymbolicTagFilter
    {
        public FfpSymbolicTagFilter(EasyBuilderSystem system)
            : base(system)
        {
        }

        public override bool IsTagExposedToArea(SolmetorSymbolicTag tag)
        {
            return !IsEasyTagAny(tag.Location, "MathOnly", "EZViewOnly");
        }

        public override bool IsTagExposedToTool(EasyBuilderTool tool, SolmetorSymbolicTag tag)
        {
            // A null tool yields false.
            return tool?.IsTagExposedToFfp(tag) ?? false;
        }
    }
}
