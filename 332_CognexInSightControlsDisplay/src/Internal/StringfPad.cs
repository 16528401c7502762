/*
 * Chooses padding for a formatted field: leading spaces, trailing spaces or leading zeros.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public enum StringfPad
    {
        LeadingSpaces,

        TrailingSpaces,

        LeadingZeros,
    }
}
