namespace Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate
{
    /// <summary>
    /// Names the cell at an offset from the snippet's origin as a cell of the snippet's tool. A snippet without that
    /// cell is left as it is.
    /// </summary>
    public class CellNameUpdate : ISnippetUpdate
    {
        private readonly SolmetorCellLocation offset;
        private readonly string cellName;
        private readonly bool isLocal;
        private readonly bool keepExistingName;

        /// <param name="keepExistingName">true: a cell that already has a name keeps it.</param>
        public CellNameUpdate(SolmetorCellLocation offset, string cellName, bool isLocal, bool keepExistingName)
        {
            this.offset = offset;
            this.cellName = cellName;
            this.isLocal = isLocal;
            this.keepExistingName = keepExistingName;
        }

        public PasteBuffer Apply(PasteBuffer pasteBuffer)
        {
            PasteBuffer result = pasteBuffer.Clone();
            PasteBufferCell cell = result.GetCellAt(result.GetLocationFromOrigin(offset));
            if (cell == null || (keepExistingName && !string.IsNullOrEmpty(cell.Name)))
            {
                return result;
            }

            cell.Name = EzSnippet.AssembleFullCellName(SnippetPasteBuffer.GetToolName(result), cellName, isLocal);
            return result;
        }
    }
}
