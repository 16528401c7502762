using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Controls
{
    // ICellEditControl is an interface for a control that works with InSight cell values
    internal interface ICellEditControl : IEasyBuilderControl
    {
        // Event raised when the InSight value changes
        event EventHandler InSightValueChanged;
        // The InSight system that this control is associated with
        SolmetorInSight InSight { get; set; }
        // The cell location that this control work with
        SolmetorCellLocation CellLocation { get; set; }

        /// <summary>
        /// Keeps the control disabled regardless of other state.
        /// </summary>
        bool ForceDisabled { get; set; }
    }
}
