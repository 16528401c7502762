/*
 * Diffs two sheets by cell location. Cells present at a location in both sheets are paired and
 * passed to a caller-supplied comparator, cells only in the first sheet are reported as removed,
 * and cells only in the second are reported as inserted. Each call to the static Compare builds a
 * fresh instance, so the map and sets are never shared between comparisons. BuildCellMap must run
 * before CompareCells, because the lazy CompareCells walks the map only when SheetDifference
 * copies it into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Comparison.Common
{
    public class SheetComparator<TCell, TCellDifference>
        where TCell : IReadOnlyCell
        where TCellDifference : CellDifference 
    {
        private readonly IReadOnlySheet<TCell> _sheetA;

        private readonly IReadOnlySheet<TCell> _sheetB;

        private readonly Func<TCell, TCell, TCellDifference> _cellComparator;

        /// <summary>
        /// Keys are locations in sheet A and values are the matching locations in sheet B;
        /// BuildCellMap only adds entries that map a location to itself.
        /// </summary>
        private readonly Dictionary<CellLocation, CellLocation> _cellMap;

        /// <summary>
        /// These hash sets use TCell's equality, so cells that compare equal are stored once.
        /// </summary>
        private readonly HashSet<TCell> _insertedCells;

        private readonly HashSet<TCell> _removedCells;
        
        private SheetComparator(
            IReadOnlySheet<TCell> sheetA,
            IReadOnlySheet<TCell> sheetB,
            Func<TCell, TCell, TCellDifference> cellComparator)
        {
            _sheetA = sheetA ?? throw new ArgumentNullException(nameof(sheetA));
            _sheetB = sheetB ?? throw new ArgumentNullException(nameof(sheetB));
            _cellComparator = cellComparator ?? throw new ArgumentNullException(nameof(cellComparator));
            _cellMap = new Dictionary<CellLocation, CellLocation>();
            _insertedCells = new HashSet<TCell>();
            _removedCells = new HashSet<TCell>();
        }

        public static SheetDifference<TCellDifference, TCell> Compare(
            IReadOnlySheet<TCell> sheetA,
            IReadOnlySheet<TCell> sheetB,
            Func<TCell, TCell, TCellDifference> cellComparator
        )
        {
            var compareInstance = new SheetComparator<TCell, TCellDifference>(sheetA, sheetB, cellComparator);
            return compareInstance.Compare();
        }

        private SheetDifference<TCellDifference, TCell> Compare()
        {
            BuildCellMap();

            return new SheetDifference<TCellDifference, TCell>(
                CompareCells(),
                _insertedCells,
                _removedCells
            );
        }

        private void BuildCellMap()
        {
            foreach (var pair in _sheetA.Cells)
            {
                var cellLocation = pair.Key;
                
                if (_sheetB.Cells.ContainsKey(cellLocation))
                {
                    _cellMap[cellLocation] = cellLocation;
                }
                else
                {
                    _removedCells.Add(pair.Value);
                }
            }

            foreach (var pair in _sheetB.Cells)
            {
                var cellLocation = pair.Key;
                
                // The locations in _cellMap are exactly those sheet A shares with sheet B, so this
                // skips shared cells and keeps only those new in B.
                if (_cellMap.ContainsKey(cellLocation)) continue;

                _insertedCells.Add(pair.Value);
            }
        }
        
        private IEnumerable<TCellDifference> CompareCells()
        {
            foreach (var cellMapEntry in _cellMap)
            {
                var locationA = cellMapEntry.Key;
                var locationB = cellMapEntry.Value;

                // Both lookups succeed because the map only holds locations present in both
                // sheets.
                var cellA = _sheetA.Cells[locationA];
                var cellB = _sheetB.Cells[locationB];

                var cellDiff = _cellComparator(cellA, cellB);

                // A null from the comparator means the pair matched, so that pair is left out of
                // the changed cells.
                if (cellDiff != null) yield return cellDiff;
            }
        }

        private CellLocation? MapALocationToBLocation(CellLocation locationA)
        {
            return _cellMap.TryGetValue(locationA, out var cellLocation) ? cellLocation : (CellLocation?)null;
        }
        
        private CellLocation? MapBLocationToALocation(CellLocation locationB)
        {
            return _cellMap
                .Where(kvp => kvp.Value == locationB)
                .Select(kvp => (CellLocation?) kvp.Key)
                .FirstOrDefault();
        }
    }
}
