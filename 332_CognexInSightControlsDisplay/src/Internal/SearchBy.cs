/*
 * Chooses whether a search walks rows first or columns first.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal enum SearchBy
    {
        Rows,
        Columns,
    }
}
