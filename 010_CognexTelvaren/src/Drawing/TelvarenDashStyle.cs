/*
 * Dash patterns; Solid through DashDotDot are 0 to 4, and SmallDash starts a second block at 100.
 */
namespace Cognex.Telvaren.Drawing
{
    public enum TelvarenDashStyle
    {
        Solid = 0,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        SmallDash = 100,
        SmallerDash,
        Custom,
        Inclined
    }
}
