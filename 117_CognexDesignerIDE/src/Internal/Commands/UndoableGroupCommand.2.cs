/*
 * Base for commands that act on all referenced components at once and undo them one by one. The
 * constructor snapshots each reference's state into the StateRecorder. Execute resolves the
 * references to components by name and passes them, in reference order, to ExecuteGroupCommand.
 * Undo restores each reference from its snapshot.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.IDE.Internal.Commands
{
	public abstract class UndoableGroupCommand<TArg, TRecordedState> : CommandBase<TArg>
	{
		protected abstract void ExecuteGroupCommand(IApplicationComponent[] components, TArg args);

		protected abstract TRecordedState RecordState(string name);

		protected abstract void RestoreState(string name, TRecordedState recordedState);

		protected UndoableGroupCommand(IApplicationComponent[] components, TArg args) : base(components, args)
		{
			// This runs during base construction, so a subclass's RecordState executes before the
			// subclass constructor body and cannot rely on fields that body sets. The snapshot
			// reflects state at creation, not at execution.
			RecordAllState();
		}

		protected override bool InternalExecute()
		{
			var list = new List<IApplicationComponent>();

			foreach (var reference in this.References)
			{
				list.Add(Host.Register.GetComponent(reference));
			}

			ExecuteGroupCommand(list.ToArray(), this.Args);
			return true;
		}

		protected override void InternalUndo()
		{
			foreach (var reference in this.References)
			{
				// The stored object is cast back to TRecordedState, the type RecordState produced
				// for this reference.
				RestoreState(reference, (TRecordedState)StateRecorder.GetState(reference));
			}
		}

		private void RecordAllState()
		{
			foreach (var reference in this.References)
			{
				StateRecorder.StoreState(reference, RecordState(reference));
			}
		}
	}
}
