/*
 * Holds the data for one display state: the state value, the edit callbacks, an optional dialog
 * and several flags, all as public fields that callers read and write directly. Both constructors
 * begin from the state alone, so either one sets Arguments, and ToString names the state plus the
 * dialog's type when one is set.
 */
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// DisplayStateInfo holds information about SolmetorDisplayStates that are shared amongst internal classes.
    /// </summary>
    internal class DisplayStateInfo
    {
        public SolmetorDisplayState State;
        public SolmetorEditEventHandler OnChanged;
        public SolmetorEditEventHandler OnCompleted;
        public SolmetorEditEventHandler OnMouseDown;
        public bool RaiseEditGraphicsCompleted;
        public SolmetorEditEventArgs Arguments;
        public string CellExpression;
        public Form Dialog;
        public bool DialogIsExclusive;
        public byte[] UserDialogBackupData;    // for pushing/popping dialogs when peer-opened
        public bool RunSingleInitActive;
        public bool IgnoreImageMagnify;
        public bool EditingCellGraphics;

        public DisplayStateInfo(SolmetorDisplayState state)
        {
            State = state;
            // Arguments starts at SolmetorCellLocation.Invalid rather than null, so readers of a
            // new state can use it without a null check.
            Arguments = new SolmetorEditEventArgs(SolmetorCellLocation.Invalid, null, false);
        }

        public DisplayStateInfo(SolmetorDisplayState state, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted, string cellExpression)
            : this(state)
        {
            // Chaining to the one-argument constructor first keeps Arguments set before these
            // handlers and the expression are filled in.
            OnChanged = onChanged;
            OnCompleted = onCompleted;
            CellExpression = cellExpression;
        }

        public override string ToString()
        {
            if (Dialog == null)
                return State.ToString();
            return State.ToString() + " (" + Dialog.GetType().Name + ")";
        }
    }
}
