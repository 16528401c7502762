/*
 * Holds the result of comparing two cells: the location of each cell, plus one BasicDifference per
 * compared property that is null where that property matched.
 */
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Comparison.Common
{
    public class CellDifference
    {
        /// <summary>
        /// Internal setters let only code in this assembly fill these properties.
        /// </summary>
        public BasicDifference<string> Expression { get; internal set; }

        public BasicDifference<string> Name { get; internal set; }

        public BasicDifference<string> CellState { get; internal set; }

        public BasicDifference<string> Comment { get; internal set; }

        public CellLocation LocationA { get; }

        public CellLocation LocationB { get; }

        public CellDifference(CellLocation locationA, CellLocation locationB)
        {
            LocationA = locationA;
            LocationB = locationB;
        }
    }
}
