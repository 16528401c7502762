/*
 * Passes a row and its default background brush to ColorCell handlers. A handler may replace
 * BackgroundBrush, and the column then paints with whatever brush it holds afterwards.
 */
using System;
using System.Drawing;

namespace Cognex.VisionPro.ResultsAnalysis
{
    /// <summary>
    /// Summary description for DataGridColorCellEventArgs.
    /// </summary>
    class DataGridColorCellEventArgs : EventArgs
    {
        Brush br_;
        int row_;

        public DataGridColorCellEventArgs(Brush br, int row)
        {
            br_ = br; row_ = row;
        }

        public Brush BackgroundBrush
        {
            get { return br_; }
            set { br_ = value; }
        }

        public int Row
        {
            get { return row_; }
        }
    }
}
