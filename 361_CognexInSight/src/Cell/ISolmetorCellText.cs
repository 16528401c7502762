namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell that shows a text of its own (a button, a check box, a label, a value).
    /// </summary>
    public interface ISolmetorCellText
    {
        /// <summary>
        /// Gets the text the cell shows.
        /// </summary>
        string Text { get; }
    }
}
