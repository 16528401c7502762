/*
 * Sets one named property to a value on components and restores the old value on undo. The tuple
 * argument holds the property name and the new value. The recorded state pairs the same name with
 * the value read through ObjectExplorer before the change, so restore and set share one write
 * path.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.IDE.Internal.Commands
{
	public class SetPropertyCommand : UndoableCommand<Tuple<string, object>, Tuple<string, object>>
	{
		public SetPropertyCommand(IApplicationComponent[] components, Tuple<string, object> data)
			: base(components, data)
		{
		}

		protected override string GetCommandType()
		{
			return "SetProperty";
		}

		protected override Tuple<string, object> RecordState(string name)
		{
			IApplicationComponent parent = Host.Register.GetComponent(name);
			// The property name comes from Args rather than a parameter, so Args must already be
			// assigned whenever state is recorded.
			return new Tuple<string, object>(Args.Item1,
				ObjectExplorer.GetPropertyValue(parent, Args.Item1));
		}

		protected override void RestoreState(string name, Tuple<string, object> recordedState)
		{
			object parent =
				Host.Register.GetComponent(name);
			ObjectExplorer.SetPropertyValue(
				parent, recordedState.Item1, recordedState.Item2);
		}

		protected override void SetState(string name, Tuple<string, object> arg)
		{
			ObjectExplorer.SetPropertyValue(
				Host.Register.GetComponent(name), arg.Item1, arg.Item2);
		}
	}
}
