/*
 * Translates a native bead-defect bit word into the public defect-type flags, checks whether a
 * general contour is made only of straight segments, and narrows a generic vision data object to
 * an 8-bit grey image that has pixels. The helpers are static and share no state. Each one reports
 * bad input by throwing, not by returning a marker value.
 */
namespace Cognex.VisionPro.EdgeInspect
{
    using Cognex.VisionPro.Exceptions;
    using System.Runtime.InteropServices;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation.Resources;

    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Diagnostics;
    using Cognex.VisionPro.ImageProcessing;


    internal class BeadInspectUtilities
    {
        /// <summary>
        /// Each constant is one bit of the native defect word. The nine known bits are 1 through
        /// 128 and 32768, so bits 256 through 16384 belong to no defect.
        /// </summary>
        private const ushort BEAD_DEFECT_UNDERFILL = 1;
        private const ushort BEAD_DEFECT_OVERFILL = 2;
        private const ushort BEAD_DEFECT_TOO_NARROW = 4;
        private const ushort BEAD_DEFECT_TOO_WIDE = 8;
        private const ushort BEAD_DEFECT_ABOVE_STEP_THRESHOLD = 16;
        private const ushort BEAD_DEFECT_MISSING_BOTH_EDGES = 32;
        private const ushort BEAD_DEFECT_MISSING_RIGHT_EDGE = 64;
        private const ushort BEAD_DEFECT_MISSING_LEFT_EDGE = 128;
        private const ushort BEAD_DEFECT_NO_BEAD_FOUND = 32768;

        /// <summary>
        /// Builds the result by OR-ing in one enum flag for each known bit that is set. For
        /// example, defect 5 (1 | 4) gives Underfill | TooNarrow, and defect 0 gives None.
        /// </summary>
        public static CogBeadInspectDefectTypeConstants MapDefectTypes(ushort defect)
        {
            // don't trust the caller entirely.
            if ((defect & ~(
                        BEAD_DEFECT_UNDERFILL |
                        BEAD_DEFECT_OVERFILL |
                        BEAD_DEFECT_TOO_NARROW |
                        BEAD_DEFECT_TOO_WIDE |
                        BEAD_DEFECT_ABOVE_STEP_THRESHOLD |
                        BEAD_DEFECT_MISSING_BOTH_EDGES |
                        BEAD_DEFECT_MISSING_LEFT_EDGE |
                        BEAD_DEFECT_MISSING_RIGHT_EDGE |
                        BEAD_DEFECT_NO_BEAD_FOUND)) != 0)
            {
                // Any bit outside the nine known ones reaches this throw, for example defect 256
                // or 257. Nothing is mapped in that case, so no partial flag set is returned.
                throw new CogInternalErrorException(CogLocalizer.FormatString(
                        typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys),
                        Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1,
                        "MapBeadInspectDefectTypes"));
            }

            // Seeding the accumulator with either Underfill or None means that every later check
            // only needs to OR in its flag.
            CogBeadInspectDefectTypeConstants deflt =
                ((defect & BEAD_DEFECT_UNDERFILL) == BEAD_DEFECT_UNDERFILL) ?
                CogBeadInspectDefectTypeConstants.Underfill :
                CogBeadInspectDefectTypeConstants.None;

            if ((defect & BEAD_DEFECT_OVERFILL) == BEAD_DEFECT_OVERFILL)
                deflt |= CogBeadInspectDefectTypeConstants.Overfill;
            if ((defect & BEAD_DEFECT_TOO_NARROW) == BEAD_DEFECT_TOO_NARROW)
                deflt |= CogBeadInspectDefectTypeConstants.TooNarrow;
            if ((defect & BEAD_DEFECT_TOO_WIDE) == BEAD_DEFECT_TOO_WIDE)
                deflt |= CogBeadInspectDefectTypeConstants.TooWide;
            if ((defect & BEAD_DEFECT_ABOVE_STEP_THRESHOLD) == BEAD_DEFECT_ABOVE_STEP_THRESHOLD)
                deflt |= CogBeadInspectDefectTypeConstants.AboveStepThreshold;
            if ((defect & BEAD_DEFECT_MISSING_BOTH_EDGES) == BEAD_DEFECT_MISSING_BOTH_EDGES)
                deflt |= CogBeadInspectDefectTypeConstants.MissingBothEdges;
            if ((defect & BEAD_DEFECT_MISSING_RIGHT_EDGE) == BEAD_DEFECT_MISSING_RIGHT_EDGE)
                deflt |= CogBeadInspectDefectTypeConstants.MissingRightEdge;
            if ((defect & BEAD_DEFECT_MISSING_LEFT_EDGE) == BEAD_DEFECT_MISSING_LEFT_EDGE)
                deflt |= CogBeadInspectDefectTypeConstants.MissingLeftEdge;
            if ((defect & BEAD_DEFECT_NO_BEAD_FOUND) == BEAD_DEFECT_NO_BEAD_FOUND)
                deflt |= CogBeadInspectDefectTypeConstants.NoBeadFound;

            return deflt;
        }

        /// <summary>
        /// The boolean is marshalled as a single byte when this method is called across interop.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CheckIfContourHasOnlyLineSegments(CogGeneralContour path)
        {
            // The walk starts at segment 0 and stops at the first segment that is not a line. If
            // the iterator is already at its end, the loop never runs and the result is true.
            CogGeneralContourSegmentIterator pathIter = path.CreateSegmentIterator(0);
            while (!pathIter.IsEnd)
            {
                if (pathIter.SegmentType != CogGeneralContourSegmentTypeConstants.Line)
                    return false;
                pathIter.MoveToNext();
            }
            return true;
        }

        /// <summary>
        /// The "as" cast yields null for any other data type, which becomes a bad-type exception.
        /// An image of the right type with no allocated pixels fails separately. On success, the
        /// same object is returned.
        /// </summary>
        public static CogImage8Grey ConvertFromVisionDataToImage8Grey(IPellaRioData data)
        {
            CogImage8Grey cogImage8Grey = data as CogImage8Grey;
            if (cogImage8Grey == null)
                throw new CogImageBadTypeException();
            if (!cogImage8Grey.Allocated)
                throw new CogImageNoPixelsException();
            return cogImage8Grey;
        }
    }
}
