/*
 * Exposes to EasyView every area tag not marked MathOnly, and leaves tool exposure to the tool's
 * own EasyView check.
 */
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class EasyViewSymbolicTagFilter : BaseSymbolicTagFilter
    {
        public EasyViewSymbolicTagFilter(EasyBuilderSystem system)
            : base(system)
        {
        }

        public override bool IsTagExposedToArea(SolmetorSymbolicTag tag)
        {
            return !IsEasyTagAny(tag.Location, "MathOnly");
        }

        public override bool IsTagExposedToTool(EasyBuilderTool tool, SolmetorSymbolicTag tag)
        {
            // A null tool yields false instead of throwing.
            return tool?.IsTagExposedToEasyView(tag) ?? false;
        }
    }
}
