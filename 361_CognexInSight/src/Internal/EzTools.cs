/*
 * Holds fixed, ordered tables of SolmetorEzToolSettings, one static array per nested class, and
 * each entry pairs a boolean with a tool identifier taken from EzToolGuids. Each array is built
 * once, when its nested class is first used. Some are built from array literals. Others chain LINQ
 * Concat over literal blocks and per-element Select projections of EzToolGuids groups, then
 * materialize the result with ToArray. Nothing here reads or changes state after initialization,
 * so the position of each entry is set only by the order of the blocks.
 */
using Cognex.InSight.Cell;
using System.Linq;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Only static nested classes live here, and each exposes a single Tools field. The classes
    /// share no state, so changing one table leaves the others untouched.
    /// </summary>
    internal static class EzTools
    {
        /// <summary>
        /// Smallest table: three entries, Logic first, then Presence.Pattern, then
        /// Location.Pattern.
        /// </summary>
        internal static class Is2000_110
        {
            /// <summary>
            /// Plain array initializer with no LINQ, so the length is exactly 3 and every first
            /// constructor argument is false.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools =
            {
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern),
            };
        }
        /// <summary>
        /// Grows the three-entry layout to six by putting PixelCount between Logic and
        /// Presence.Pattern and adding Brightness and Contrast after Presence.Pattern.
        /// </summary>
        internal static class Is2000_120
        {
            /// <summary>
            /// Length is fixed at 6 and every entry passes false. Logic stays first and
            /// Location.Pattern stays last, as in Is2000_110.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools =
            {
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.PixelCount),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast),
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern),
            };
        }
        /// <summary>
        /// Same six-entry layout as Is2000_120, except index 1 uses
        /// EzToolGuids.Presence.Color.PixelCount in place of Presence.PixelCount.
        /// </summary>
        internal static class Is2000_120C
        {
            /// <summary>
            /// Every entry passes false, as in Is2000_120.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools =
            {
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Color.PixelCount),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast),
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern),
            };
        }
        /// <summary>
        /// Larger table assembled from four literal blocks, with the Location.Edge,
        /// Measurement.Angle and Measurement.Distance groups spliced between them. Blob tools are
        /// left out, as the inline comments mark.
        /// </summary>
        internal static class Is2000_130
        {
            /// <summary>
            /// Length is 13 plus the element counts of the three groups: 3 leading entries, the
            /// Edge group, 7 entries, the Angle group, 2 entries, the Distance group, then 1. With
            /// groups of 2, 3 and 2 elements, for example, the array holds 20 entries. Select wraps
            /// each group element in its own settings object passing false. ToArray runs the query
            /// once here, so later changes to the groups do not reach the array. A null group makes
            /// Select throw during type initialization, which surfaces as
            /// TypeInitializationException.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new SolmetorEzToolSettings[]
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Circle),
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),
                new SolmetorEzToolSettings(false, EzToolGuids.Counting.Patterns),
                // No blob tools
            }
                .Concat(EzToolGuids.Location.Edge.Select(e => new SolmetorEzToolSettings(false, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Circle),
                new SolmetorEzToolSettings(false, EzToolGuids.Location.EdgeIntersection),
                // No location.blob
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.PixelCount),
                // No  presence.blob
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Edge),
                new SolmetorEzToolSettings(false, EzToolGuids.Measurement.CircleDiameter),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),
                // No measurement.BloblArea
                new SolmetorEzToolSettings(false, EzToolGuids.Counting.Edges),
                // No counting.blob
                })
                .Concat(EzToolGuids.Measurement.Angle.Select(e => new SolmetorEzToolSettings(false, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast),
                })
                .Concat(EzToolGuids.Measurement.Distance.Select(e => new SolmetorEzToolSettings(false, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern),
                })
                .ToArray();
        }
        /// <summary>
        /// Structure and order match Is2000_130 exactly, except that the middle block uses
        /// Presence.Color.PixelCount instead of Presence.PixelCount.
        /// </summary>
        internal static class Is2000_130C
        {
            /// <summary>
            /// Same length formula as Is2000_130, 13 plus the three group counts, with false in
            /// every entry.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new SolmetorEzToolSettings[]
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Circle),
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),
                new SolmetorEzToolSettings(false, EzToolGuids.Counting.Patterns),
                // No blob tools
            }
                .Concat(EzToolGuids.Location.Edge.Select(e => new SolmetorEzToolSettings(false, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Circle),
                new SolmetorEzToolSettings(false, EzToolGuids.Location.EdgeIntersection),
                // No location.blob
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Color.PixelCount),
                // No  presence.blob
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Edge),
                new SolmetorEzToolSettings(false, EzToolGuids.Measurement.CircleDiameter),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),
                // No measurement.BloblArea
                new SolmetorEzToolSettings(false, EzToolGuids.Counting.Edges),
                // No counting.blob
                })
                .Concat(EzToolGuids.Measurement.Angle.Select(e => new SolmetorEzToolSettings(false, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast),
                })
                .Concat(EzToolGuids.Measurement.Distance.Select(e => new SolmetorEzToolSettings(false, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern),
                })
                .ToArray();
        }
        /// <summary>
        /// Same entries and order as Is2000_130; only the booleans change.
        /// </summary>
        internal static class Is2000_130v530
        {
            /// <summary>
            /// The first argument is true for Counting.Patterns, Measurement.CircleDiameter,
            /// Counting.Edges and every element of the Angle and Distance groups, and false for the
            /// rest, including the Edge group. With groups of 2, 3 and 2 elements, 3 + 3 + 2 = 8 of
            /// the 20 entries are true.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new SolmetorEzToolSettings[]
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Circle),
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),
                new SolmetorEzToolSettings(true, EzToolGuids.Counting.Patterns),
                // No blob tools
            }
                .Concat(EzToolGuids.Location.Edge.Select(e => new SolmetorEzToolSettings(false, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Circle),
                new SolmetorEzToolSettings(false, EzToolGuids.Location.EdgeIntersection),
                // No location.blob
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.PixelCount),
                // No  presence.blob
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Edge),
                new SolmetorEzToolSettings(true, EzToolGuids.Measurement.CircleDiameter),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),
                // No measurement.BloblArea
                new SolmetorEzToolSettings(true, EzToolGuids.Counting.Edges),
                // No counting.blob
                })
                .Concat(EzToolGuids.Measurement.Angle.Select(e => new SolmetorEzToolSettings(true, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast),
                })
                .Concat(EzToolGuids.Measurement.Distance.Select(e => new SolmetorEzToolSettings(true, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern),
                })
                .ToArray();
        }
        /// <summary>
        /// Mirrors Is2000_130v530, with Presence.Color.PixelCount in place of Presence.PixelCount.
        /// </summary>
        internal static class Is2000_130Cv530
        {
            /// <summary>
            /// The booleans sit on the same entries as in Is2000_130v530, so a flag changed in one
            /// table has to be changed in the other to keep them differing only in the pixel-count
            /// tool.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new SolmetorEzToolSettings[]
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Circle),
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),
                new SolmetorEzToolSettings(true, EzToolGuids.Counting.Patterns),
                // No blob tools
            }
                .Concat(EzToolGuids.Location.Edge.Select(e => new SolmetorEzToolSettings(false, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Circle),
                new SolmetorEzToolSettings(false, EzToolGuids.Location.EdgeIntersection),
                // No location.blob
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Color.PixelCount),
                // No  presence.blob
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Edge),
                new SolmetorEzToolSettings(true, EzToolGuids.Measurement.CircleDiameter),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),
                // No measurement.BloblArea
                new SolmetorEzToolSettings(true, EzToolGuids.Counting.Edges),
                // No counting.blob
                })
                .Concat(EzToolGuids.Measurement.Angle.Select(e => new SolmetorEzToolSettings(true, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast),
                })
                .Concat(EzToolGuids.Measurement.Distance.Select(e => new SolmetorEzToolSettings(true, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern),
                })
                .ToArray();
        }

        /// <summary>
        /// The only table here with blob tools: Location.Blob and Presence.Blob lead the array, and
        /// Measurement.BlobArea and Counting.Blobs sit in the middle block.
        /// </summary>
        internal static class Is2000_139
        {
            /// <summary>
            /// Every entry passes true, including each element of the Edge, Angle and Distance
            /// groups. Length is 17 plus the three group counts: 5, then Edge, 9, then Angle, 2,
            /// then Distance, 1. With groups of 2, 3 and 2 elements that is 24, four more than
            /// Is2000_130, one for each added blob tool. Because the blob entries come first, every
            /// position differs from the other tables starting at index 0.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new SolmetorEzToolSettings[]
            {
                new SolmetorEzToolSettings(true, EzToolGuids.Location.Blob),
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Blob),

                new SolmetorEzToolSettings(true, EzToolGuids.Location.Circle),
                new SolmetorEzToolSettings(true, EzToolGuids.MathLogic.Logic),

                new SolmetorEzToolSettings(true, EzToolGuids.Counting.Patterns),
            }
                .Concat(EzToolGuids.Location.Edge.Select(e => new SolmetorEzToolSettings(true, e)))
                .Concat(new SolmetorEzToolSettings[]
                {

                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Circle),
                new SolmetorEzToolSettings(true, EzToolGuids.Location.EdgeIntersection),

                new SolmetorEzToolSettings(true, EzToolGuids.Measurement.BlobArea),

                new SolmetorEzToolSettings(true, EzToolGuids.Presence.PixelCount),
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Edge),
                new SolmetorEzToolSettings(true, EzToolGuids.Measurement.CircleDiameter),
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Pattern),

                new SolmetorEzToolSettings(true, EzToolGuids.Counting.Blobs),

                new SolmetorEzToolSettings(true, EzToolGuids.Counting.Edges),

                })
                .Concat(EzToolGuids.Measurement.Angle.Select(e => new SolmetorEzToolSettings(true, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Brightness),
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Contrast),
                })
                .Concat(EzToolGuids.Measurement.Distance.Select(e => new SolmetorEzToolSettings(true, e)))
                .Concat(new SolmetorEzToolSettings[]
                {
                new SolmetorEzToolSettings(true, EzToolGuids.Location.Pattern),
                })
                .ToArray();
        }
    }
}
