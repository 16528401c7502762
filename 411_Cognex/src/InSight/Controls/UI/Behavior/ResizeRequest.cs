/*
 * Describes how much a control wants its size changed, as a delta plus flags for which dimensions
 * should change. The factories take an explicit delta, or a control's PreferredSize minus its
 * Size. Unless includeNegative is set, a flag is raised only for a positive delta, so shrinking
 * has to be asked for. Max merges requests into one holding the largest flagged width and height.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Behavior
{
    public struct ResizeRequest
    {
        /// <summary>
        /// Only a private setter exists and it is not assigned here, so Default has no flags set
        /// and IsValid is false.
        /// </summary>
        public static ResizeRequest Default { get; private set; }
        public Size DeltaSize { get; set; }
        public bool ShouldChangeWidth { get; set; }
        public bool ShouldChangeHeight { get; set; }
        public bool IsValid { get { return ShouldChangeHeight || ShouldChangeWidth; } }

        public static ResizeRequest RequestWidthChange(Size deltaSize, bool includeNegative = false)
        {
            return new ResizeRequest
                       {
                           DeltaSize = deltaSize,
                           ShouldChangeWidth = includeNegative || deltaSize.Width > 0
                       };
        }

        public static ResizeRequest RequestWidthChange(Control control, bool includeNegative = false)
        {
            // For example, a preferred size of 120x30 and a current size of 100x30 give a delta of
            // (20,0), which raises ShouldChangeWidth.
            return RequestWidthChange(control.PreferredSize - control.Size, includeNegative);
        }

        public static ResizeRequest RequestHeightChange(Size deltaSize, bool includeNegative = false)
        {
            return new ResizeRequest
                       {
                           DeltaSize = deltaSize,
                           ShouldChangeHeight = includeNegative || deltaSize.Height > 0
                       };
        }

        public static ResizeRequest RequestHeightChange(Control control, bool includeNegative = false)
        {
            return RequestHeightChange(control.PreferredSize - control.Size, includeNegative);
        }

        public static ResizeRequest Max(params ResizeRequest[] requests)
        {
            return Max(requests.AsEnumerable());
        }

        public static ResizeRequest Max(IEnumerable<ResizeRequest> requests)
        {
            // int.MinValue tells "no flagged request" apart from a flagged negative delta, and
            // unflagged requests are skipped. For example, a flagged width of 20 and an unflagged
            // width of 35 yield 20.
            int maxWidth = int.MinValue;
            int maxHeight = int.MinValue;
            foreach (ResizeRequest request in requests)
            {
                if (request.ShouldChangeWidth) maxWidth = System.Math.Max(maxWidth, request.DeltaSize.Width);
                if (request.ShouldChangeHeight) maxHeight = System.Math.Max(maxHeight, request.DeltaSize.Height);
            }
            if (maxWidth == int.MinValue) maxWidth = 0;
            if (maxHeight == int.MinValue) maxHeight = 0;
            var size = new Size(maxWidth, maxHeight);
            // Flags are raised again only for positive results, so flagged widths of -10 and -5
            // merge to -5 with ShouldChangeWidth false.
            return new ResizeRequest
            {
                DeltaSize = size,
                ShouldChangeHeight = size.Height > 0,
                ShouldChangeWidth = size.Width > 0
            };
        }
    }
}
