// The engine's plain point layouts (two and three doubles) that Cog3DVect2 and Cog3DVect3 copy
// themselves into, the residuals, quaternion and range layouts of Cog3DResiduals, Cog3DQuaternion
// and Cog3DRange, and the copy routines they call. No engine is behind them: they only fill the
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

    internal struct cc3DResiduals
    {
        public double Max, Rms;
    }

    internal struct ccQuaternion
    {
        public double W, X, Y, Z;
    }

    internal struct ccRange
    {
        public Cog3DRangeTypeConstants Type;
        public double Start, End;
    }

    // The engine's cross-section, region set and difference-measure result layouts that the cross-section area
    // operators' ExecuteMeasureArea takes pointers to: opaque here (no engine fills them).
    public struct c3img_crossSectionConst
    {
    }

    public struct cmath_shapeRegionSet
    {
    }

    public struct c3ip_crossSectionDiffMeasureResult
    {
    }

    internal static class Module1
    {
        internal static unsafe void fwd(cc3DResiduals* pOut, double max, double rms)
        {
            pOut->Max = max;
            pOut->Rms = rms;
        }

        internal static unsafe void gdc(ccQuaternion* pOut, double w, double x, double y, double z)
        {
            pOut->W = w;
            pOut->X = x;
            pOut->Y = y;
            pOut->Z = z;
        }

        // Empty, full and partial ranges.
        internal static unsafe void fzb(ccRange* pOut)
        {
            pOut->Type = Cog3DRangeTypeConstants.Empty;
            pOut->Start = pOut->End = 0.0;
        }

        internal static unsafe void fza(ccRange* pOut)
        {
            pOut->Type = Cog3DRangeTypeConstants.Full;
            pOut->Start = pOut->End = 0.0;
        }

        internal static unsafe void eua(ccRange* pOut, double start, double end)
        {
            pOut->Type = Cog3DRangeTypeConstants.Partial;
            pOut->Start = start;
            pOut->End = end;
        }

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

        // The engine's graphic stream buffers (qd, tp) and its stand-alone viewer registration (qm),
        // which 368's Cog3DGraphicBuffer calls: no engine stands behind them, so there is nothing to
        // set up and nothing is returned.
        internal static void qd(bool secondBuffer) { }

        internal static void tp() { }

        internal static void qm() { }

        // Whether a stream holds a field of this name (older streams may lack fields that newer
        // versions add, as 267's checkerboard extractor's deserializing constructor checks).
        internal static bool dqa(System.Runtime.Serialization.SerializationInfo info, string name)
        {
            foreach (System.Runtime.Serialization.SerializationEntry entry in info)
            {
                if (entry.Name == name)
                    return true;
            }
            return false;
        }
    }
}
