namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A range of cells in which to insert a new reference expression.
    /// </summary>
    internal sealed class DisplayReferenceDestination : DynamicValueSolmetorCellRange
    {
    }
}
