namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell that edits a number of type T between a minimum and a maximum.
    /// </summary>
    public interface ISolmetorCellEditNumber<T>
    {
        /// <summary>Gets the value of the cell.</summary>
        T Value { get; }

        /// <summary>Gets the smallest value the cell can hold.</summary>
        T MinValue { get; }

        /// <summary>Gets the largest value the cell can hold.</summary>
        T MaxValue { get; }
    }
}
