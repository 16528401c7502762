namespace Cognex.InSight.Job.Common
{
    /// <summary>
    /// Represents a read-only cell in a Basic InSight job.
    /// </summary>
    public interface IReadOnlyCell
    {
        /// <summary>
        /// The location of this cell in the sheet.
        /// </summary>
        CellLocation Location { get; }

        /// <summary>
        /// The expression of this cell.
        /// </summary>
        string Expression { get; }

        /// <summary>
        /// The name of this cell, or null.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The state of this cell, or null.
        /// </summary>
        string CellState { get; }

        /// <summary>
        /// The comment of this cell, or null.
        /// </summary>
        string Comment { get; }

        /// <summary>
        /// The current value of this cell.
        /// </summary>
        object Value { get; }
        /// <summary>
        /// The value last saved as a string, or null to indicate the value was
        /// not saved.
        /// </summary>
        object Saved { get; }
    }
}
