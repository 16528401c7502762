/*
 * A check-box grid column whose value is changed only by ToggleRowValue, which MyDataGrid calls on
 * a mouse click, and never by the grid's normal edit path. After each toggle it raises
 * BoolValueChanged with the new value. While painting, it asks CheckCellEnabled handlers whether
 * to draw the box and ColorCell handlers which background brush to use.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.ResultsAnalysis
{
    class DataGridBoolEventColumn : DataGridBoolColumn
    {
        // 
        // Local data...
        //
        int _column;

        //---------------------------
        public DataGridBoolEventColumn(int column)
        {
            // Grid column index this style sits at; ToggleRowValue uses it to address the cell, so
            // it must match the style's position in the table style.
            _column = column;
        }

        /// <summary>
        /// The cell must already hold a bool, since the cast of its current value throws otherwise.
        /// The event carries the value read back after the write, e.g. false becomes true and
        /// BoolValueChanged reports true.
        /// </summary>
        public void ToggleRowValue(int rowNum)
        {
            DataGrid dg = DataGridTableStyle.DataGrid;

            // toggle value and fire value changed event
            dg[rowNum,_column] = !(bool)dg[rowNum,_column];
            if (BoolValueChanged != null)
                BoolValueChanged(this,new BoolValueChangedEventArgs(rowNum,_column,(bool)dg[rowNum,_column]));
        }

        //-------------------------------------------------
        [DllImport ( "user32.dll", CharSet=CharSet.Auto )]
        private static extern short GetKeyState(int nVirtKey);

        public const int VK_SPACE = 0x20;

        //---------------------------------------------------
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
            // Don't allow direct editing for booleans (not with the mouse event handler).
        }

		//----------------------
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			return base.Commit(dataSource, rowNum);
		}

		//----------------------
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			// Does nothing but possibly setting the background brush.
			Brush br = FireColorCell(rowNum, backBrush);

			// Check if we're allowed to paint or should just grey out...
			if (IsCellEnabled(rowNum))
			{
				base.Paint(g, bounds, source, rowNum, br, foreBrush, alignToRight);
				return;
			}
			// Disabled cells get only the background fill, so no check box is drawn for them.
			g.FillRectangle(br, bounds); 
        }

		//----------------------
		protected bool IsCellEnabled(int rowNum)
		{
			// if there is any doubt...
			if (CheckCellEnabled != null)
			{
				// Cells default to enabled; a handler can clear Enabled, and with several
				// subscribers the last one to set it decides.
				bool b = true;
				DataGridEnableEventArgs ev = new DataGridEnableEventArgs(rowNum,b);

				CheckCellEnabled(this,ev);
				return ev.Enabled;
			}
			return true;
		}

		//-------------------------
		protected Brush FireColorCell(int row, Brush br)
		{
			// Without subscribers the grid's own background brush is used unchanged.
			if (ColorCell != null)
			{
				DataGridColorCellEventArgs ev = new DataGridColorCellEventArgs(br,row);
				ColorCell(this,ev);
				return ev.BackgroundBrush;
			}
			return br;
		}
        //---------------------------------------------------
        public event BoolValueChangedEventHandler BoolValueChanged;
        //---------------------------------------------------
        public event EnableCellEventHandler CheckCellEnabled;
            //---------------------------------------------------
        public event ColorCellHandler ColorCell;
    }
}
