/*
 * Carries the row, column and new check state of a boolean grid cell. DataGridBoolEventColumn
 * builds one after toggling a cell, and it reads the value back from the grid, so BoolValue is the
 * state after the toggle.
 */
using System;

namespace Cognex.VisionPro.ResultsAnalysis
{
    /// <summary>
    /// Summary description for BoolValueChangedEventArgs.
    /// </summary>
    class BoolValueChangedEventArgs : EventArgs
    {
        int _column;
        int _row;
        bool _value;

        public BoolValueChangedEventArgs(int row, int col, bool val)
        {
            _row = row;
            _column = col;
            _value = val;
        }
		//---------------------------------------------------
		public int Column 
		{
			get { return _column; }
			set { _column = value; }
		}

		//---------------------------------------------------
		public int Row 
		{
			get { return _row; }
			set { _row = value; }
		}

		//---------------------------------------------------
		public bool BoolValue
		{
            get { return _value; }
            set { _value = value; }
		}

    }
}
