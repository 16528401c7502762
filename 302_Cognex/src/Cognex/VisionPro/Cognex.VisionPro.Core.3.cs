/*
 * Defines public long constants that each occupy exactly one distinct bit, so several can be
 * combined with bitwise OR into one value and tested individually with bitwise AND.
 */
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    [CogDocSummary("Class that defines the state flags for the ICogGraphic interface.  Each static field in this class defines a single bit flag.  These flags may appear in the EventArgs of a Changed event fired by any class implementing ICogGraphic.")]
    public class CogGraphicStateFlags
    {
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
        public const long SfSelectedSpaceName = 1L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
        public const long SfVisible = 2L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
        public const long SfColor = 4L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
        public const long SfLineStyle = 8L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
        public const long SfLineWidthInScreenPixels = 16L;
        /// <summary>
        /// This private value is 2^32, bit 32, far above the public bits.
        /// </summary>
        private const long Sf0 = 4294967296L;

        /// <summary>
        /// The empty constructor leaves the instance with no state, because every member here is a
        /// constant.
        /// </summary>
        public CogGraphicStateFlags()
        {
        }
    }
}
