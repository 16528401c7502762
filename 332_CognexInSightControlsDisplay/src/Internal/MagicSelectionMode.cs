/*
 * Chooses whether a new selection replaces, adds to, or subtracts from the current one.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal enum MagicSelectionMode
    {
        Replace = 0,
        Additive = 1,
        Subtractive = 2,
    }
}
