/*
 * Event arguments that carry one cell location, set by the constructor and read by event handlers.
 */
using System;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display
{
    public class SolmetorExpressionTreeItemEventArgs : EventArgs
    {
        /// <summary>
        /// Being readonly, the field cannot be reassigned once the constructor returns.
        /// </summary>
        public readonly SolmetorCellLocation CellLocation;

        public SolmetorExpressionTreeItemEventArgs(SolmetorCellLocation cellLocation)
        {
            CellLocation = cellLocation;
        }
    }
}
