using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using QWhale.Editor;
using QWhale.Syntax;
using QWhale.Syntax.Parsers;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal{
    /// <summary>
    /// Grid column that edits a cell with one shared formula text box, moved over whichever cell is
    /// being edited.
    /// </summary>
    public class FormulaTextBoxColumn : DataGridTextBoxColumn
    {
        private readonly SolmetorFormulaTextBox txtFormula;
        private readonly object mSource = null;
        private readonly string mMember = null;
        private readonly string mValue = null;

        private bool mIsTextBoxBound = false;
        private int mRow;
        private CurrencyManager mCurrencyMgr = null;
        private bool mShowCellReferences = false;

        public FormulaTextBoxColumn(object source, string member, string val, SolmetorInSight inSight, SolmetorInSightDisplay display)
        {
            mSource = source;
            mMember = member;
            mValue = val;

            txtFormula = new SolmetorFormulaTextBox();

            txtFormula.UseInternalParser = true;
            txtFormula.InSight = inSight;
            txtFormula.Display = display;
            // The box is initialised as if editing argument 1 of a property-sheet function so its
            // parser accepts what that argument allows.
            txtFormula.Init("WriteEip(A2,A3)", SolmetorCellLocation.PropertySheet, false);
            if (inSight != null)
            {
                // Calling Init will cause the parser to run, which sets txtSource readonly
                // depending on what it is set to
                SolmetorFunction function = inSight.GetInternalIsp().FunctionTable.FindFunction("WriteEip(A2,A3)");
                txtFormula.SetArgument(function, 1);
            }
            
            txtFormula.DataBindings.Add(mValue, mSource, mMember);
            // Item is installed but not in focus
            this.ReadOnly = true;

            // The value is written back only when focus leaves the box, not on each keystroke.
            txtFormula.Leave += new System.EventHandler(this.txtFormula_Leave);
            txtFormula.Visible = false; // hide until drawn
        }

        protected override void Edit(CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            // The shared box is added to the grid's controls on the first edit only; later edits
            // just move and rebind it.
            if (mIsTextBoxBound == false)
            {
                mIsTextBoxBound = true;
                this.DataGridTableStyle.DataGrid.Controls.Add(txtFormula);
            }

            // here set the textbox control
            mRow = rowNum;
            mCurrencyMgr = source;

            // Setup val control

            txtFormula.Font = TextBox.Font;

            // Get the value of the item to be edited
            object val = GetColumnValueAtRow(source, rowNum);
            // Set the bounds
            txtFormula.Bounds = bounds;
            // Moves the binding to the edited row so the box's data binding points at the same
            // record.
            txtFormula.BindingContext[mSource].Position = rowNum;
            txtFormula.ColorEnabled = true;

            txtFormula.Visible = true;

            // Turned on before Text is set, so the ResultsChanged handler is attached when the new
            // text is parsed.
            ShowCellReferences = true;
            
            if (val is string)
            {
                txtFormula.Text = (string)val;
            }
            else
            {
                // If value is not of type string then set val to zero.
                txtFormula.Text = "0";
            }

            txtFormula.Focus();
        }

        public void txtFormula_Leave(object sender, System.EventArgs e)
        {
            // Only a formula the parser accepts is stored; an invalid one is dropped and the cell
            // keeps its old value.
            if ((txtFormula.Results != null) && txtFormula.Results.AllowOK)
            {
                Object val = txtFormula.Results.FinishedExpression;
                if (val == null)
                {
                    val = System.DBNull.Value;
                }
                SetColumnValueAtRow(mCurrencyMgr, mRow, val);
            }

            ShowCellReferences = false;
            txtFormula.Visible = false;
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            string text = string.Empty;
            DataRow[] rows;
            Object val = GetColumnValueAtRow(source, rowNum);
            // Paint reads the text from the row view the grid shows at this index; mSource must
            // still be a DataTable.
            rows = ((System.Data.DataTable)mSource).Select();
            if (rows.Length != 0)
            {
                text = ((DataRowView)source.List[rowNum])[mMember].ToString();
            }

            // draws an entry in a row. It receives a Rectangle that locates its bounds.
            // It receives the graphics.
            // We must add the entry at the appropriate bounds:

            Rectangle r = bounds;

            // Call DrawString to draw the string.
            g.FillRectangle(backBrush, r);

            r.Y += 2;
            g.DrawString(text, TextBox.Font, foreBrush, r);
        }

        bool ShowCellReferences
        {
            get 
            { 
                return mShowCellReferences; 
            }
            set
            {
                mShowCellReferences = value;
                // The handler is attached once on a true assignment and removed on a false one;
                // repeated true assignments do not add further subscriptions.
                if (mShowCellReferences)
                {
                    txtFormula.ResultsChanged -= new System.EventHandler(this.txtFormula_ResultsChanged);
                    txtFormula.ResultsChanged += new System.EventHandler(this.txtFormula_ResultsChanged);
                    UpdateCellReferences();
                }
                else
                {
                    txtFormula.ResultsChanged -= new System.EventHandler(this.txtFormula_ResultsChanged);
                    // Clear references
                    if (txtFormula.Display != null)
                    {
                        txtFormula.Display.ReferenceRanges = null;
                    }
                }
            }
        }

        void UpdateCellReferences()
        {
            if (txtFormula.Display != null)
            {
                foreach (SolmetorReferenceRange range in txtFormula.CellReferences)
                {
                    // References are shown on the display but cannot be resized from there while
                    // the formula is edited.
                    range.AllowResize = false;
                }
                txtFormula.Display.ReferenceRanges = txtFormula.CellReferences;
            }
        }

        void txtFormula_ResultsChanged(object sender, System.EventArgs e)
        {
            if (ShowCellReferences)
            {
                UpdateCellReferences();
            }
        }
    }
}
