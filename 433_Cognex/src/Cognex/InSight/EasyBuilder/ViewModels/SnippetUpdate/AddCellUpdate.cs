namespace Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate
{
    using System;

    /// <summary>
    /// Puts the cell that <c>createCell</c> makes at an offset from the snippet's origin, replacing the cell that
    /// was there. A cell made at <see cref="SolmetorCellLocation.Invalid"/> gets the offset's location.
    /// </summary>
    public class AddCellUpdate : ISnippetUpdate
    {
        private readonly SolmetorCellLocation offset;
        private readonly Func<PasteBuffer, PasteBufferCell> createCell;
        private readonly SnippetLocalizer localizer;
        private readonly bool localizeName;

        /// <param name="localizeName">true: the new cell's name is a resource key that <paramref name="localizer"/>
        /// turns into the tool's localized cell name.</param>
        public AddCellUpdate(SolmetorCellLocation offset, Func<PasteBuffer, PasteBufferCell> createCell, SnippetLocalizer localizer, bool localizeName)
        {
            this.offset = offset;
            this.createCell = createCell;
            this.localizer = localizer;
            this.localizeName = localizeName;
        }

        public PasteBuffer Apply(PasteBuffer pasteBuffer)
        {
            PasteBuffer result = pasteBuffer.Clone();
            PasteBufferCell cell = createCell(result);
            if (!cell.CellLocation.IsValid)
            {
                cell.CellLocation = result.GetLocationFromOrigin(offset);
            }

            if (localizeName && localizer != null && !string.IsNullOrEmpty(cell.Name))
            {
                cell.Name = localizer.LocalizeToolCellName(SnippetPasteBuffer.GetToolName(result), cell.Name, false);
            }

            result.SetCell(cell);
            return result;
        }
    }
}
