using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Graphic;


namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// DisplayStateStack keeps track of all of the SolmetorDisplayStates that are currently active.
    /// This must always have at least one state on it.
    /// </summary>
    internal sealed class DisplayStateStack : DynamicValue
    {
        /// <summary>
        /// Hook this to receive notification whenever the state changes.
        /// </summary>
        public event SolmetorDisplayStateChangedEventHandler Pushed;
        /// <summary>
        /// Hook this to receive notification whenever the state changes.
        /// </summary>
        public event SolmetorDisplayStateChangedEventHandler Popped;

        private readonly Stack<DisplayStateInfo> mStack = new Stack<DisplayStateInfo>();

        /// <summary>
        /// Constructs an empty DisplayStateStack.
        /// </summary>
        public DisplayStateStack()
        {
            // note that we inititalize to the "normal" state
            mStack.Push(new DisplayStateInfo(SolmetorDisplayState.Normal, null, null, ""));
        }
        /// <summary>
        /// The current state's info.
        /// </summary>
        public DisplayStateInfo StateInfo { get { return mStack.Peek(); } }
        /// <summary>
        /// The current state.
        /// </summary>
        public SolmetorDisplayState State { get { return StateInfo.State; } }

        /// <summary>
        /// Determine whether any sequence of states matches the passed collection of states.
        /// </summary>
        /// <returns>True if any sequence of our states matches the specified states.</returns>
        public bool Contains(params SolmetorDisplayState[] states)
        {
            // Stack enumeration runs from the top down, so states is matched as a subsequence from
            // the newest entry toward the oldest, with gaps allowed. An empty states array throws
            // IndexOutOfRangeException.
            int i = 0;
            foreach (DisplayStateInfo info in mStack)
            {
                if (info.State == states[i])
                {
                    if (i == states.Length - 1)
                        return true;
                    i++;
                }
            }
            return false;
        }

        /// <summary>
        /// Determine whether the current or any previous state is showing a dialog
        /// of the specified type.
        /// </summary>
        /// <param name="dialogType">The type of dialog to look for.</param>
        /// <returns>True if any state on the stack holds a dialog of the specified type.</returns>
        public bool ContainsDialog(Type dialogType)
        {
            return this.FindDialog(dialogType) != null;
        }

        /// <summary>
        /// Finds the most recent dialog on the stack of the exact type, or that is derived from the type.
        /// </summary>
        /// <param name="dialogType">The type of dialog to look for.</param>
        /// <returns>The Form corresponding to a dialog, or null if none was found.</returns>
        public Form FindDialog(Type dialogType)
        {
            // The search runs from the top of the stack down, so the most recently pushed matching
            // dialog wins.
            foreach (DisplayStateInfo info in mStack)
            {
                if (info.Dialog != null)
                {
                    Type type = info.Dialog.GetType();
                    if (type == dialogType || type.IsSubclassOf(dialogType))
                        return info.Dialog;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the dialog of the specified type in the state stack.
        /// </summary>
        /// <typeparam name="TDialog">The dialog type to check for.</typeparam>
        /// <returns>The dialog of the specified type, or null if none was found.</returns>
        public TDialog FindDialog<TDialog>() where TDialog : Form
        {
            return this.FindDialog(typeof(TDialog)) as TDialog;
        }

        /// <summary>
        /// True if in the Normal state, false otherwise.
        /// </summary>
        public bool Normal { get { return State == SolmetorDisplayState.Normal; } }
        /// <summary>
        /// True if in the EditingGraphics state, false otherwise.
        /// </summary>
        public bool EditingGraphics { get { return State == SolmetorDisplayState.EditingGraphics; } }
        /// <summary>
        /// True if in the EditingReferenceRanges state, false otherwise.
        /// </summary>
        public bool EditingReferenceRanges { get { return State == SolmetorDisplayState.EditingReferenceRanges; } }
        /// <summary>
        /// True if in the EditingCellExpression state, false otherwise.
        /// </summary>
        public bool EditingCellExpression { get { return State == SolmetorDisplayState.EditingCellExpression; } }
        /// <summary>
        /// True if in the EditingCellValue state, false otherwise.
        /// </summary>
        public bool EditingCellValue { get { return State == SolmetorDisplayState.EditingCellValue; } }
        /// <summary>
        /// True if in the Connecting state, false otherwise.
        /// </summary>
        public bool Connecting { get { return State == SolmetorDisplayState.Connecting; } }
        /// <summary>
        /// True if in the Dialog state, false otherwise.
        /// </summary>
        public bool Dialog { get { return State == SolmetorDisplayState.Dialog; } }
        /// <summary>
        /// True if in the DialogEditingReferenceRanges state, false otherwise.
        /// </summary>
        public bool DialogEditingReferenceRanges { get { return State == SolmetorDisplayState.DialogEditingReferenceRanges; } }
        /// <summary>
        /// True if in the DialogOpenedByPeer state, false otherwise.
        /// </summary>
        public bool DialogOpenedByPeer { get { return State == SolmetorDisplayState.DialogOpenedByPeer; } }
        /// <summary>
        /// The number of states in the stack.
        /// </summary>
        public int Count { get { return mStack.Count; } }
        /// <summary>
        /// Enumerable for iterating the states.
        /// </summary>
        public IEnumerable<DisplayStateInfo> States { get { return mStack; } }

        public bool SequentialWizardActive
        {
            get
            {
                foreach (DisplayStateInfo stateInfo in mStack)
                {
                    if (stateInfo.State == SolmetorDisplayState.Wizard)
                        return true;
                }

                return false;
            }
        }

        public bool MenuWizardActive { get { return ContainsDialog(typeof(SolmetorWizardMenuDialog)); } }

        /// <summary>
        /// Pushes a new state onto the top of the stack.
        /// </summary>
        /// <param name="info">The info about the new state.</param>
        public void Push(DisplayStateInfo info)
        {
            // prev is read before the push so the event arguments carry both the old and the new
            // top state.
            SolmetorDisplayState prev = State;
            mStack.Push(info);
            SolmetorDisplayStateChangedEventArgs args = new SolmetorDisplayStateChangedEventArgs(State, prev, SolmetorDisplayStateChange.Pushed);
            // The generic Changed event fires before Pushed, so Changed listeners see the new
            // state first.
            OnChanged(args);
            if (Pushed != null)
                Pushed(this, args);
        }

        /// <summary>
        /// Pops the state off of the top of the stack, returning to the lower state.
        /// </summary>
        public void Pop()
        {
            // When only the base entry is left, Pop does nothing and raises no events.
            if (mStack.Count > 1)
            {
                SolmetorDisplayState prev = State;
                mStack.Pop();
                SolmetorDisplayStateChangedEventArgs args = new SolmetorDisplayStateChangedEventArgs(State, prev, SolmetorDisplayStateChange.Popped);
                OnChanged(args);
                if (Popped != null)
                    Popped(this, args);
            }
        }

        /// <summary>
        /// Exposes the previous state's info, if there is one.
        /// </summary>
        public DisplayStateInfo PreviousStateInfo
        {
            get
            {
                if (mStack.Count > 1)
                    return mStack.ToArray()[1];
                return null;
            }
        }
    }
}
