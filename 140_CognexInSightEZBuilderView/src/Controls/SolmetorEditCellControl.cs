// Written for this project: the EZ-Builder's cell editor that shows, for any cell, the editor of its
// kind (integer, float, string, else the cell's text), as 199's SolmetorEditCellControl does on the
// other editor base; the variables table places it among its EZ-Builder controls.
using System.Windows.Forms;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Controls
{
    public class SolmetorEditCellControl : SolmetorEditControlBase
    {
        private readonly SolmetorEditIntControl editIntControl = new SolmetorEditIntControl { Dock = DockStyle.Fill };
        private readonly SolmetorEditFloatControl editFloatControl = new SolmetorEditFloatControl { Dock = DockStyle.Fill };
        private readonly SolmetorEditStringControl editStringControl = new SolmetorEditStringControl { Dock = DockStyle.Fill };
        private readonly SolmetorStringDisplayControl displayStringControl = new SolmetorStringDisplayControl { Dock = DockStyle.Fill };

        public SolmetorEditCellControl()
        {
            Controls.Add(displayStringControl);
            Controls.Add(editFloatControl);
            Controls.Add(editStringControl);
            Controls.Add(editIntControl);
            Size = new System.Drawing.Size(150, 24);
        }

        public override SolmetorInSight InSight
        {
            get { return base.InSight; }
            set
            {
                editIntControl.InSight = value;
                editFloatControl.InSight = value;
                editStringControl.InSight = value;
                displayStringControl.InSight = value;
                base.InSight = value;
            }
        }

        public override SolmetorCellLocation CellLocation
        {
            get { return base.CellLocation; }
            set
            {
                editIntControl.CellLocation = value;
                editFloatControl.CellLocation = value;
                editStringControl.CellLocation = value;
                displayStringControl.CellLocation = value;
                base.CellLocation = value;
            }
        }

        /// <summary>Shows the editor of the cell's kind; without a cell each child keeps its visibility.</summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            if (InSight == null || InSight.Results == null || !CellLocation.IsValid)
            {
                return;
            }
            SolmetorCell cell = InSight.Results.Cells[CellLocation];
            editIntControl.Visible = cell is SolmetorCellEditInt;
            editFloatControl.Visible = cell is SolmetorCellEditFloat;
            editStringControl.Visible = cell is SolmetorCellEditString;
            displayStringControl.Visible = !(cell is SolmetorCellEditInt || cell is SolmetorCellEditFloat || cell is SolmetorCellEditString);
        }
    }
}
