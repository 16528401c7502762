/*
 * Lays out wrapped controls in a grid indexed by column and row, and places each control at an
 * absolute position. Adding controls grows the backing array as needed. Each column is as wide as
 * its widest control and each row as tall as its tallest, with the margin counted on both sides. A
 * position is the origin plus the summed sizes of all earlier columns and rows. A later AddControl
 * can therefore shift controls to its right or below, so call UpdateLocations after the controls
 * are added.
 */
using System;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls
{
    public class Grid
    {
        /// <summary>
        /// Indexed as [column, row]; it starts empty, so Columns and Rows are zero until the first
        /// AddControl.
        /// </summary>
        private CjsControlProxyWrappers.ICjsControlProxyWrapper[,] _Controls = new CjsControlProxyWrappers.ICjsControlProxyWrapper[0, 0];

        /// <summary>
        /// initialize grid object
        /// </summary>
        public Grid()
        {

        }

        public int Columns { get { return _Controls.GetLength(0); } }
        public int Rows { get { return _Controls.GetLength(1); } }
        /// <summary>
        /// Passing the column count sums every column, giving the total width, which is zero for an
        /// empty grid.
        /// </summary>
        public double Width { get { return  GetColumnWidth(Columns); } }
        public double Height { get { return  GetRowHeight(Rows); } }

        /// <summary>
        /// Adds new control
        /// </summary>
        /// <param name="column"></param>
        /// <param name="row"></param>
        /// <param name="control"></param>
        public void AddControl(int column, int row, CjsControlProxyWrappers.ICjsControlProxyWrapper control)
        {
            // Example: adding at column 2, row 0 of an empty grid needs 3 columns and 1 row; the
            // unused cells stay null and add nothing to any width or height.
            int requiredColumns = column + 1;
            int requiredRows = row + 1;
            if (Columns < requiredColumns || Rows < requiredRows)
            {
                /*this creates a new grid that has room for the new control*/
                int newColumns = Math.Max(Columns, requiredColumns);
                int newRows = Math.Max(Rows, requiredRows);
                CjsControlProxyWrappers.ICjsControlProxyWrapper[,] newControls = new CjsControlProxyWrappers.ICjsControlProxyWrapper[newColumns, newRows];
                // Columns and Rows still read the old array here, because _Controls is replaced
                // only after the copy.
                for (int i = 0; i < Columns; i++)
                {
                    for (int j = 0; j < Rows; j++)
                    {
                        newControls[i, j] = (CjsControlProxyWrappers.ICjsControlProxyWrapper)_Controls[i,j];
                    }
                }
                _Controls = newControls;
            }
            // A control already in this cell is replaced.
            _Controls[column, row] = control;
        }

        /// <summary>
        /// sets locations of all HmiControlProxies within the object
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void UpdateLocations(double x, double y)
        {
            for (int i = 0; i < Columns; i++)
            {
                for (int j = 0; j < Rows; j++)
                {
                    var control = _Controls[i, j];
                    if (control != null)
                    {
                        // Example: if column 0's widest control is 10 wide with margin 2, it takes
                        // 14, so a control in column 1 is placed at x + 14.
                        control.AbsoluteLocation = new Point(x + GetColumnWidth(i), y + GetRowHeight(j));
                    }
                }
            }
        }

        /// <summary>
        /// gets columnwidth
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        private double GetColumnWidth(int column)
        {
            double output = 0;
            // Sums only the columns before the given index, so column 0 starts at offset 0.
            for (int i = 0; i < column; i++)
            {
                output += MaxColumnWidth(i);
            }
            return output;
        }

        /// <summary>
        /// gets rowheight
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>

        private double GetRowHeight(int row)
        {
            double output = 0;
            for (int i = 0; i < row; i++)
            {
                output += MaxRowHeight(i);
            }
            return output;
        }

        /// <summary>
        /// gets max column width
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        private double MaxColumnWidth(int column)
        {
            double output = 0;
            for (int j = 0; j < Rows; j++)
            {
                var control = _Controls[column, j];
                if (control != null)
                {
                    // The margin is added on both sides of the control.
                    var width = control.Margin + control.Width + control.Margin;
                    if (output < width)
                        output = width;
                }
            }
            return output;
        }

        /// <summary>
        /// get max row height
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private double MaxRowHeight(int row)
        {
            double output = 0;
            for (int i = 0; i < Columns; i++)
            {
                var control = _Controls[i, row];
                if (control != null)
                {
                    // As with widths, the margin is counted above and below.
                    var height = control.Margin + control.Height + control.Margin;
                    if (output < height)
                        output = height;
                }
            }
            return output;
        }
    }
}
