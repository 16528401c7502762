/*
 * Records a link between a storage cell and a consuming cell, together with the consuming cell's
 * expression at creation. The source is not stored. GetSourceLocation rereads the consuming cell's
 * current expression from the system and parses it as a location, so it follows later edits.
 * OriginalExpressionLocation is derived from the storage location by
 * ToolPropertyReferencesSnippet.
 */
using System.Linq;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class ToolPropertyLink
    {
        private readonly SolmetorCellLocation mConsumingCellLocation;
        private readonly SolmetorCellLocation mLinkStorageLocation;
        private readonly string mOriginalExpression;

        public ToolPropertyLink(SolmetorCellLocation linkStorageLocation, SolmetorCellLocation consumingCell, string originalExpression)
        {
            mLinkStorageLocation = linkStorageLocation;
            mConsumingCellLocation = consumingCell;
            mOriginalExpression = originalExpression;
        }

        public SolmetorCellLocation ConsumingCellLocation => mConsumingCellLocation;

        /// <summary>
        /// Gets the cell location where the consuming tool property is getting the value from
        /// </summary>
        /// <param name="system"></param>
        /// <returns></returns>
        public SolmetorCellLocation GetSourceLocation(EasyBuilderSystem system)
        {
            var expression = system.GetCellExpression(ConsumingCellLocation);
            // The result depends on the whole expression parsing as a cell location.
            return SolmetorCellLocation.TryParse(expression);
        }

        public SolmetorCellLocation LinkLocation => mLinkStorageLocation;

        public SolmetorCellLocation OriginalExpressionLocation => ToolPropertyReferencesSnippet.GetOriginalExpressionLocation(mLinkStorageLocation);

        /// <summary>
        /// Fixed at construction, so it can differ from the consuming cell's current expression.
        /// </summary>
        public string OriginalCellExpression => mOriginalExpression;
    }
}
