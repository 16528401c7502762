/*
 * Measures the vertical span of a group of link lines tied to one property so that groups sharing
 * a drawing column can be told apart. Two detectors conflict when they share a column and their Y
 * ranges touch or overlap; PushBackTheBiggerOne then moves the taller group one column over.
 * Commit writes the detector's column back to every line in the group.
 */
namespace Cognex.InSight.EZBuilderView.LinksTreeView {
    using System;
    using System.Drawing;
    using System.Linq;
    using Cognex.Common;

    public class OverlapDetector {
        private readonly IGrouping<Property, LinkLine> mGroup;

        public OverlapDetector(IGrouping<Property, LinkLine> linkLines) {
            Start = new Point(0, linkLines.Min((l) => Math.Min(l.DrawData.Start.Y, l.DrawData.End.Y)));
            End = new Point(0, linkLines.Max((l) => Math.Max(l.DrawData.Start.Y, l.DrawData.End.Y)));

            LineColumn = linkLines.Max((l) => l.DrawData.LineColumn);
            mGroup = linkLines;

            Height = Math.Abs(Start.Y - End.Y);
        }

        public Point Start  {
            get;
            set;
        }

        public Point End {
            get;
            set;
        }

        public int LineColumn {
            get;
            set;
        }

        public int Height {
            get;
            private set;
        }

        public bool Conflict(OverlapDetector rhs) {
            // Lines in different columns never overlap
            if (LineColumn != rhs.LineColumn)
                return false;

            // Bounds are inclusive, so groups that only touch at one Y still conflict.
            return (IsBetween(Start.Y, End.Y, rhs.Start.Y)) ||
                   (IsBetween(Start.Y, End.Y, rhs.End.Y)) ||
                   (IsBetween(rhs.Start.Y, rhs.End.Y, Start.Y)) ||
                   (IsBetween(rhs.Start.Y, rhs.End.Y, End.Y));
        }

        public void Commit() {
            foreach (LinkLine line in mGroup) {
                line.DrawData.LineColumn = LineColumn;
            }
        }

        private static bool IsBetween(int min, int max, int value) {
            // Preconditions
            if (min > max) {
                Util.Swap(ref min, ref max);
            }

            return (value <= max) && (value >= min);
        }

        /// <summary>
        /// On equal heights b is the one moved.
        /// </summary>
        public static void PushBackTheBiggerOne(OverlapDetector a, OverlapDetector b) {
            if (a.Height > b.Height) {
                ++a.LineColumn;
            } else {
                ++b.LineColumn;
            }
        }
    }
}
