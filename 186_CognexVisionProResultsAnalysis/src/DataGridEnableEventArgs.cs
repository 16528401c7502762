/*
 * Lets CheckCellEnabled handlers decide whether a row's cell is editable. Columns create it with
 * Enabled true, so a cell stays enabled unless some handler sets Enabled to false.
 */
using System;

namespace Cognex.VisionPro.ResultsAnalysis
{
    /// <summary>
    /// Summary description for DataGridEnableEventArgs.
    /// </summary>
    class DataGridEnableEventArgs : EventArgs
    {
        int _row;
        bool _enablevalue;
        
        public DataGridEnableEventArgs(int row, bool val)
        {
            _row = row; _enablevalue = val;
        }
        public int Row
        {
            get { return _row; }
            set { _row = value; }
        }

        public bool Enabled
        {
            get { return _enablevalue; }
            set { _enablevalue = value; }
        }
    }
}
