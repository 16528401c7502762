/*
 * Resolves vertical overlaps between groups of link lines drawn in columns. Each instance covers
 * one group of lines sharing a property: its span runs from the smallest to the largest Y of any
 * line end, and it sits on the group's highest column. Conflict reports two groups on the same
 * column whose spans touch or overlap. PushBackTheBiggerOne moves one of them a column further,
 * and Commit writes the chosen column back to every line in the group.
 */
using System;
using System.Drawing;
using System.Linq;

namespace Cognex.InSight.EZBuilderView.LinksTreeView.Tree
{
    public class OverlapDetector
    {
        public Point Start { get; set; }
        public Point End { get; set; }
        public int LineColumn { get; set; }
        public int Height { get; private set; }
        readonly IGrouping<Property, LinkLine> mGroup;

        public OverlapDetector(IGrouping<Property, LinkLine> linkLines)
        {
            Start = new Point(0, linkLines.Min(l => Math.Min(l.DrawData.Start.Y, l.DrawData.End.Y)));
            End = new Point(0, linkLines.Max(l => Math.Max(l.DrawData.Start.Y, l.DrawData.End.Y)));
            LineColumn = linkLines.Max(l => l.DrawData.LineColumn);

            mGroup = linkLines;
            Height = Math.Abs(Start.Y - End.Y);
        }

        public bool Conflict(OverlapDetector rhs)
        {
            if (LineColumn != rhs.LineColumn)
            {
                return false;
            }

            // Bounds are inclusive, so spans of 10–40 and 40–70 on one column conflict.
            return IsBetween(Start.Y, End.Y, rhs.Start.Y)
                || IsBetween(Start.Y, End.Y, rhs.End.Y)
                || IsBetween(rhs.Start.Y, rhs.End.Y, Start.Y)
                || IsBetween(rhs.Start.Y, rhs.End.Y, End.Y);
        }

        public void Commit()
        {
            foreach (var l in mGroup)
            {
                l.DrawData.LineColumn = LineColumn;
            }
        }

        private static bool IsBetween(int min, int max, int value)
        {
            if (min > max)
            {
                Util.Swap(ref min, ref max);
            }

            return value <= max && value >= min;
        }

        public static void PushBackTheBiggerOne(OverlapDetector a, OverlapDetector b)
        {
            if (a.Height > b.Height)
            {
                // On equal heights b is moved and a stays put.
                a.LineColumn += 1;
            }
            else
            {
                b.LineColumn += 1;
            }
        }
    }
}
