// The engine's plain point layouts (two and three doubles) that Cog3DVect2 and Cog3DVect3 copy
// themselves into, and the copy routines they call. No engine is behind them: they only fill the
// caller's buffer. They stand in this namespace, so the global Module1 of other parts' engines is
// not hidden.

namespace Cognex.VisionPro3D
{
    internal struct aq
    {
        public double X, Y;
    }

    internal struct at
    {
        public double X, Y, Z;
    }

    internal static class Module1
    {
        internal static unsafe void dlf(aq* pOut, double x, double y)
        {
            pOut->X = x;
            pOut->Y = y;
        }

        internal static unsafe void ekj(at* pOut, double x, double y, double z)
        {
            pOut->X = x;
            pOut->Y = y;
            pOut->Z = z;
        }
    }
}
