/*
 * A text-box grid column that lets outside handlers veto editing per row through CheckCellEnabled
 * and pick each row's background brush through ColorCell. It can also route committed text to a
 * CommitDataHandler instead of writing it into the bound data. Edit records the row in editRow_,
 * and Commit acts only for that row, so a commit that arrives without a prior successful Edit is
 * accepted and ignored. Subclasses that run their own enable check call EditEnabled to start the
 * base edit directly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.VisionPro.ResultsAnalysis
{
	/// <summary>
	/// This is the base class for the two subclasses.  The reason 
    /// it's needed is to override 3 methods
	/// </summary>
	class DataGridEnableTextBoxColumn : DataGridTextBoxColumn
	{
        //---------------------------------------------------
		public DataGridEnableTextBoxColumn(CommitDataHandler commit)
		{
			// -1 marks that no row is being edited, so Commit ignores every row until an Edit
			// succeeds.
			editRow_ = -1;
			commit_ = commit;
            // Leaving the edit box hides it.
            TextBox.Leave += new EventHandler(TextBox_Leave);
		}
        //---------------------------------------------------
        public delegate void CommitDataHandler(int row, object newValue);

        /// <summary>
        /// May be null, as DataGridVectorViewColumn passes; Commit then falls back to the base
        /// behaviour of storing the text in the data source.
        /// </summary>
        protected CommitDataHandler commit_;
        protected int editRow_;

		//---------------------------------------------------
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			// Does nothing but possibly setting the background brush.
			Brush br = FireColorCell(rowNum, backBrush);

			// Reuse the inherited class....
			base.Paint(g, bounds, source, rowNum, br, foreBrush, alignToRight);
		}

        //---------------------------------------------------
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// Check to see if the cell is enabled...
            if (IsCellEnabled(rowNum) && !readOnly)
            {
                // Disabled or read-only requests are dropped, so no edit box appears and editRow_
                // keeps its old value.
                base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
                editRow_ = rowNum;
            }
		}

        //---------------------------------------------------
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if (rowNum == editRow_)
			{
				// With a handler, the raw TextBox text goes to it as a string and editRow_ is
				// cleared. Without one, base.Commit stores the text and editRow_ stays set.
				if (!CommitData(rowNum, TextBox.Text))
                {
					return base.Commit(dataSource, rowNum);
                }
				editRow_ = -1;
				return true;
			}

			// Rows other than the edited one report success without writing anything.
			return true;
		}

        //---------------------------------------------------
        protected void EditEnabled(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            // Skips the enable check; callers such as DataGridComboBoxColumn.Edit must already
            // have tested IsCellEnabled and readOnly.
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            editRow_ = rowNum;
        }

        //---------------------------------------------------
        protected bool IsCellEnabled(int rowNum)
		{
			if (CheckCellEnabled != null)
			{
				bool b = true;
				DataGridEnableEventArgs ev = new DataGridEnableEventArgs(rowNum,b);

				CheckCellEnabled(this,ev);
                return ev.Enabled;
			}
			return true;
		}

        //---------------------------------------------------
		public event EnableCellEventHandler CheckCellEnabled;

        protected Brush FireColorCell(int row, Brush br)
		{
			if (ColorCell != null)
			{
				DataGridColorCellEventArgs ev = new DataGridColorCellEventArgs(br,row);
				ColorCell(this,ev);
				return ev.BackgroundBrush;
			}
			return br;
		}

        //---------------------------------------------------
		public event ColorCellHandler ColorCell;

        //---------------------------------------------------
        protected bool CommitData(int row, object newValue)
        {
            // The result only says whether a handler existed, because the handler returns nothing;
            // a value the handler rejects still counts as committed.
            if (commit_ != null)
            {
                commit_(row, newValue);
                return true;
            }
            return false;
        }

		// LEAVE CELL (for text boxes)
        //---------------------------------------------------
		void TextBox_Leave(object sender, EventArgs e)
		{
			HideEditBox();
		}
	}
}
