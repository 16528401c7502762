/*
 * Works like the per-reference undoable command but executes in a single call. InternalExecute
 * resolves each reference to its component through the register, in reference order, and passes
 * the whole array with Args to ExecuteGroupCommand. Snapshots are still recorded per reference in
 * the constructor and restored one by one on undo, so RecordState must capture whatever the group
 * operation changes on each component.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Collections.Generic;

namespace Cognex.Designer.IDE.Internal.Commands
{
    public abstract class UndoableGroupCommand<TArg, TRecordedState> : CommandBase<TArg>
    {

        protected UndoableGroupCommand(IApplicationComponent[] components, TArg args) : base(components, args)
        {
            // The snapshot is taken at construction, before ExecuteGroupCommand ever runs.
            this.RecordStates();
        }

        protected override bool InternalExecute()
        {
            var list = new List<IApplicationComponent>();
            var add = this.References;
            for (int i = 0; i < add.Length; i++)
            {
                var component = add[i];
                list.Add(Host.Register.GetComponent(component));
            }
            this.ExecuteGroupCommand(list.ToArray(), this.Args);
            return true;
        }

        protected abstract void ExecuteGroupCommand(IApplicationComponent[] components, TArg args);

        protected override void InternalUndo()
        {
            var add = this.References;
            for (int index = 0; index < add.Length; index++)
            {
                var reference = add[index];
                // Restores in reference order, and the group operation is not called again during
                // undo.
                this.RestoreState(reference, (TRecordedState)this.StateRecorder.GetState(reference));
            }
        }

        protected abstract TRecordedState RecordState(string name);
        protected abstract void RestoreState(string name, TRecordedState recordedState);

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
