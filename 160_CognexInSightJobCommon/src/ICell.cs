namespace Cognex.InSight.Job.Common
{
    /// <summary>
    /// Represents a read-write cell in a Basic InSight job.
    /// </summary>
    public interface ICell : IReadOnlyCell
    {
        /// <summary>
        /// The expression of this cell.
        /// </summary>
        new string Expression { get; set; }

        /// <summary>
        /// The name of this cell, or null.
        /// </summary>
        new string Name { get; set; }

        /// <summary>
        /// The state of this cell, or null.
        /// </summary>
        new string CellState { get; set; }

        /// <summary>
        /// The comment of this cell, or null.
        /// </summary>
        new string Comment { get; set; }

        /// <summary>
        /// The current value of this cell.
        /// </summary>
        new object Value { get; set; }
        /// <summary>
        /// The value last saved as a string, or null to indicate the value was
        /// not saved.
        /// </summary>
        new object Saved { get; set; }
    }
}
