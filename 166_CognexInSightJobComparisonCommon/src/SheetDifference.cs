/*
 * A read-only result of a sheet comparison, listing changed, inserted and removed cells. The
 * constructor copies each sequence into a list, which forces any lazy input to run once, and a
 * null argument becomes an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Comparison.Common
{
    /// <summary>
    /// The out variance lets an instance be used as one with more general type arguments, such as
    /// CellDifference and IReadOnlyCell.
    /// </summary>
    public interface ISheetDifference<out TCellDifference, out TCell>
        where TCellDifference : CellDifference
        where TCell : IReadOnlyCell
    {
        IReadOnlyCollection<TCellDifference> ChangedCells { get; }
        
        IReadOnlyCollection<TCell> InsertedCells { get; }
        
        IReadOnlyCollection<TCell> RemovedCells { get; }
    }

    public class SheetDifference<TCellDifference, TCell> : ISheetDifference<TCellDifference, TCell>
        where TCellDifference : CellDifference
        where TCell : IReadOnlyCell
    {
        public IReadOnlyCollection<TCellDifference> ChangedCells { get; }

        public IReadOnlyCollection<TCell> InsertedCells { get; }

        public IReadOnlyCollection<TCell> RemovedCells { get; }

        public SheetDifference(
            IEnumerable<TCellDifference> changedCells,
            IEnumerable<TCell> insertedCells,
            IEnumerable<TCell> removedCells)
        {
            ChangedCells = changedCells?.ToList() ?? new List<TCellDifference>(0);
            InsertedCells = insertedCells?.ToList() ?? new List<TCell>(0);
            RemovedCells = removedCells?.ToList() ?? new List<TCell>(0);
        }
    }
}
