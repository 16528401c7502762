/*
 * Whether a format buffer selection takes multiple entries or a single one.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public enum FormatBufferSelectionMode
    {
        Multiple,
        Single
    };
}
