/*
 * Builds a sample collection of six cells in row 0, columns B through G, all derived from one
 * float value.
 */
using System.Runtime.InteropServices;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// This class creates the default cell collection.
	/// </summary>
    /// <exclude/>
    [ComVisible(false)]
	public abstract class SolmetorCellCollectionHelper
	{
        public static SolmetorCellCollection CreateSolmetorCellCollection(float value)
        {
            SolmetorCellCollection cells = new SolmetorCellCollection();
            // The (int) cast truncates toward zero. An input of 2.7 puts 2 in B0, D0, E0 and F0,
            // while C0 and G0 keep 2.7, and -2.7 becomes -2.
            cells.StoreItem(new SolmetorCellInt(new SolmetorCellLocation("B0"), (int)value));
            cells.StoreItem(new SolmetorCellFloat(new SolmetorCellLocation("C0"), value));
            cells.StoreItem(new SolmetorCellStatus(new SolmetorCellLocation("D0"), (int)value));
            cells.StoreItem(new SolmetorCellMultiStatus(new SolmetorCellLocation("E0"), (int)value));
            cells.StoreItem(new SolmetorCellEditInt(new SolmetorCellLocation("F0"), (int)value));
            cells.StoreItem(new SolmetorCellEditFloat(new SolmetorCellLocation("G0"), (float)value));
            return cells;
        }
	}
}
