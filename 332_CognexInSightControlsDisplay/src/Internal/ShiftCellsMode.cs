/*
 * Tells whether neighbouring cells shift for an insert or for a delete.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal enum ShiftCellsMode
    {
        Insert,

        Delete,
    }
}
