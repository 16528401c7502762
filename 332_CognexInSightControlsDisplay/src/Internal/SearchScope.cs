/*
 * Limits a search to the current sheet or extends it to the whole job.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal enum SearchScope
    {
        CurrentSheet,

        EntireJob,
    }
}
