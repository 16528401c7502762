/*
 * Decides OPC exposure: area tags are rejected for graphics cells or for MathOnly or EZViewOnly
 * markers, and tool exposure is left to the tool's own OPC check.
 */
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class OpcSymbolicTagFilter : BaseSymbolicTagFilter
    {
        public OpcSymbolicTagFilter(EasyBuilderSystem system)
            : base(system)
        {
        }

        public override bool IsTagExposedToArea(SolmetorSymbolicTag tag)
        {
            var cell = GetCell(tag.Location);
            // A missing cell skips the graphics test, so the marker check alone decides.
            if (cell != null && cell.DataType == SolmetorCellDataType.SolmetorGraphics)
            {
                return false;
            }

            if (IsEasyTagAny(tag.Location, "MathOnly", "EZViewOnly"))
            {
                return false;
            }

            return true;
        }

        public override bool IsTagExposedToTool(EasyBuilderTool tool, SolmetorSymbolicTag tag)
        {
            // A null tool yields false.
            return tool?.IsTagExposedToOpc(tag) ?? false;
        }
    }
}
