/*
 * Builds a cell collection holding one cell of each of six kinds, all made from one float and
 * stored at locations B0 through G0.
 */
using System.Windows.Forms;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal {
	/// <summary>
	/// Helper class for creating a cell collection filled with sample cells of each kind.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class SolmetorCellCollectionHelper
	{
        public static SolmetorCellCollection CreateSolmetorCellCollection(float value)
        {
            SolmetorCellCollection cells = new SolmetorCellCollection();
            // The integer-based cells get (int)value, which truncates toward zero: 2.9f gives 2
            // and -2.9f gives -2, while the float cells keep 2.9f.
            cells.StoreItem(new SolmetorCellInt(new SolmetorCellLocation("B0"), (int)value));
            cells.StoreItem(new SolmetorCellFloat(new SolmetorCellLocation("C0"), value));
            cells.StoreItem(new SolmetorCellStatus(new SolmetorCellLocation("D0"), (int)value));
            cells.StoreItem(new SolmetorCellMultiStatus(new SolmetorCellLocation("E0"), (int)value));
            cells.StoreItem(new SolmetorCellEditInt(new SolmetorCellLocation("F0"), (int)value));
            cells.StoreItem(new SolmetorCellEditFloat(new SolmetorCellLocation("G0"), value));
            return cells;
        }
    }
}
