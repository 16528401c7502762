using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Sensor
{
    [Guid("F2D8AB33-C081-4D50-A1D4-5F69EA4C5CF0")]
    public enum SolmetorOutputListType
    {
        /// <summary>
        /// Unknown and Unsupported take negative values, apart from the list codes, which start at
        /// 0.
        /// </summary>
        Unknown = -2,
        Unsupported = -1,
        GroupA = 0,
        GroupBIncludingLightControl = 1,

        /// <summary>
        /// List1A and List1B are hidden aliases with the same values as GroupA and
        /// GroupBIncludingLightControl, so comparisons and switches cannot tell them apart.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        List1A = 0,

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        List1B = 1,

        /// <summary>
        /// List1 shares 3 with GroupBExceptStrobe, and for a shared value ToString may return
        /// either name.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        List1 = 3,

        GroupBExceptStrobe = 3,

        /// <summary>
        /// Hidden alias of GroupB at 4. No member takes the value 2.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        List1BNoLightControl = 4,

        GroupB = 4,
        GroupBIncludingLifeline = 5,
        EncoderSupport = 6,
        SerialSupport = 7,
        SynchronizerSupport = 8,
    }
}
