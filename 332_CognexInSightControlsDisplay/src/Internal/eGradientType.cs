/*
 * Chooses a linear or a radial gradient, numbered zero and one.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public enum eGradientType
    {
        Linear = 0,
        Radial = 1,
    }
}
