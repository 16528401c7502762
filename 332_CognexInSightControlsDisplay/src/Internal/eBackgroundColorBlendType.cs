/*
 * Tells whether a background color blend is relative or absolute, with zero as Invalid.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal enum eBackgroundColorBlendType
    {
        Invalid = 0,
        Relative = 1,
        Absolute = 2,
    }
}
