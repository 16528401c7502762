namespace Cognex.InSight.EasyBuilder.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The cells of a snippet as they are pasted into the job, with the origin (the top-left cell) where the paste
    /// lands. Snippet updates name cells by their offset from the origin, so they hold wherever the snippet goes.
    /// </summary>
    public class PasteBuffer
    {
        public PasteBuffer(SolmetorCellLocation origin)
        {
            Origin = origin;
        }

        public SolmetorCellLocation Origin { get; set; }

        public List<PasteBufferCell> Cells { get; } = new List<PasteBufferCell>();

        /// <summary>
        /// A copy whose cells can be changed without touching this buffer.
        /// </summary>
        public PasteBuffer Clone()
        {
            var copy = new PasteBuffer(Origin);
            copy.Cells.AddRange(Cells.Select(cell => cell.Clone()));
            return copy;
        }

        /// <summary>
        /// The sheet location of the cell at <paramref name="offset"/> (rows, columns) from the origin.
        /// </summary>
        public SolmetorCellLocation GetLocationFromOrigin(SolmetorCellLocation offset)
        {
            return new SolmetorCellLocation(Origin.Row + offset.Row, Origin.Column + offset.Column);
        }

        /// <summary>
        /// The location of the cell of that name, or <see cref="SolmetorCellLocation.Invalid"/> when none has it.
        /// </summary>
        public SolmetorCellLocation GetCellLocation(string name)
        {
            PasteBufferCell cell = Cells.FirstOrDefault(c => c.Name == name);
            return cell == null ? SolmetorCellLocation.Invalid : cell.CellLocation;
        }

        /// <summary>
        /// The cell at that sheet location, or null.
        /// </summary>
        public PasteBufferCell GetCellAt(SolmetorCellLocation location)
        {
            return Cells.FirstOrDefault(c => c.CellLocation == location);
        }

        /// <summary>
        /// Puts the cell at its location, replacing the cell that was there.
        /// </summary>
        public void SetCell(PasteBufferCell cell)
        {
            Cells.RemoveAll(c => c.CellLocation == cell.CellLocation);
            Cells.Add(cell);
        }
    }
}
