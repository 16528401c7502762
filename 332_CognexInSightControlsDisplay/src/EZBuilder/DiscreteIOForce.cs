/*
 * Forced states of a discrete I/O line: none, on, off, or not applicable.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public enum DiscreteIOForce
    {
        None,
        On,
        Off,
        NA,
    }
}
