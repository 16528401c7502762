/*
 * Base for commands that apply one argument to every referenced component and undo by restoring
 * per-component snapshots. The constructor takes the snapshots via RecordState and keeps them in
 * the StateRecorder, keyed by reference name. InternalExecute then calls SetState for each
 * reference, and InternalUndo passes each saved snapshot to RestoreState.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.IDE.Internal.Commands
{
    public abstract class UndoableCommand<TArg, TRecordedState> : CommandBase<TArg>
    {
        protected UndoableCommand(IApplicationComponent[] components, TArg args) : base(components, args)
        {
            // Recording happens before any execute, so undo returns to the state at creation time.
            // Overrides run before a derived constructor body, so they can rely only on what base
            // constructors set.
            this.RecordStates();
        }

        protected UndoableCommand(Handle[] components, TArg args) : base(components, args)
        {
            this.RecordStates();
        }

        protected override bool InternalExecute()
        {
            var add = this.References;
            for (int i = 0; i < add.Length; i++)
            {
                var reference = add[i];
                this.SetState(reference, this.Args);
            }
            return true;
        }


        protected override void InternalUndo()
        {
            var add = this.References;
            for (int index = 0; index < add.Length; index++)
            {
                var reference = add[index];
                // The recorder returns null for a name with no snapshot, and that null is cast to
                // TRecordedState.
                this.RestoreState(reference, (TRecordedState)this.StateRecorder.GetState(reference));
            }
        }

        protected abstract TRecordedState RecordState(string name);
        protected abstract void RestoreState(string name, TRecordedState recordedState);
        protected abstract void SetState(string name, TArg arg);

        private void RecordStates()
        {
            var add = this.References;
            for (int index = 0; index < add.Length; index++)
            {
                var reference = add[index];
                this.StateRecorder.StoreState(reference, this.RecordState(reference));
            }
        }
    }
}
