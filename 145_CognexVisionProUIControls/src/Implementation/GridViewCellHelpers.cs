/*
 * Provides shared static routines for GridView cells. They copy cell settings when a cell is
 * cloned, point the grid's editing control provider at the cell being edited, and bind a cell's
 * value to a subject path. Both binding routines ignore a null subject or a null or empty path.
 * While the grid's subject is in use, they bind only when the caller passes guaranteedThreadSafe;
 * otherwise they throw.
 */
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation.Internal;
using MivaNix;

namespace Cognex.VisionProUI.Controls.Implementation
{
    internal static class GridViewCellHelpers
    {
        /// <summary>
        /// Copies configuration only; the bound subject and value are not transferred, and
        /// InsertRow rebinds cells after cloning.
        /// </summary>
        public static void CloneHelper(IGridViewCell fromCell, IGridViewCell toCell)
        {
            toCell.Path = fromCell.Path;
            toCell.SubjectInUseMode = fromCell.SubjectInUseMode;
            toCell.Electric = fromCell.Electric;
            toCell.ElectricIconAlignment = fromCell.ElectricIconAlignment;
            toCell.ElectricIconHidden = fromCell.ElectricIconHidden;
            toCell.ElectricIconPadding = fromCell.ElectricIconPadding;
            toCell.ErrorIconAlignment = fromCell.ErrorIconAlignment;
            toCell.ErrorIconPadding = fromCell.ErrorIconPadding;

        }

        public static void InitializeEditingControl(IGridViewEditingControl control, IGridViewCell cell)
        {
            ((DataGridViewCell)cell).ErrorText = "";
            control.EditingControlColumnIndex = cell.ColumnIndex;
            cell.GridView.EditingControlProvider.Cell = cell;
        }

        public static void RefreshEditingControl(IGridViewCell cell)
        {
            // The provider is retargeted only if this cell owns the grid's active editing control
            // at its row and column.
            if (cell.OwnGridViewEditingControl(cell.RowIndex, cell.ColumnIndex))
            {
                cell.GridView.EditingControlProvider.Cell = cell;
            }
        }

        // This method is assumed to always be called from the correct thread
        public static void SetPathInternal(IGridViewCell cell, IChangedEvent subject, string path,
            CellDataBinding valueBinding, bool guaranteedThreadSafe)
        {
            // Missing input is a silent no-op rather than an error.
            if ((subject == null) || (path == null) || (path == string.Empty))
            {
                return;
            }

            // GridView.InsertRow and AddAllRows pass true, so they can bind even while the subject
            // is in use.
            if (!cell.GridView.SubjectInUse || guaranteedThreadSafe)
            {
                valueBinding.BindTo(subject, path);
                if (cell.OwnGridViewEditingControl(cell.RowIndex, cell.ColumnIndex))
                {
                    cell.GridView.EditingControlProvider.Cell = cell;
                }
            }
            else
            {
				throw new System.Exception("Currently we do not support changing the path of a cell directly when subject is in use");
            }
        }

        // This method is assumed to always be called from the correct thread
        public static void SetSubjectInternal(IGridViewCell cell, IChangedEvent subject, string path,
            CellDataBinding valueBinding, bool guaranteedThreadSafe)
        {
            // Missing input is a silent no-op rather than an error.
            if ((subject == null) || (path == null) || (path == string.Empty))
            {
                return;
            }

            // The logic matches SetPathInternal; only the exception message differs.
            if (!cell.GridView.SubjectInUse || guaranteedThreadSafe)
            {
                valueBinding.BindTo(subject, path);
                if (cell.OwnGridViewEditingControl(cell.RowIndex, cell.ColumnIndex))
                {
                    cell.GridView.EditingControlProvider.Cell = cell;
                }
            }
            else
            {
				throw new System.Exception("Currently we do not support changing the subject of a cell directly when subject is in use");
            }
        }
    }
}
