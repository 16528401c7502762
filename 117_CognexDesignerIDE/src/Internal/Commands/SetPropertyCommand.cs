/*
 * Sets one named property to one value on several components. Args carries the property name and
 * the new value. Undo writes back each component's value as read when the command was built.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using System;

namespace Cognex.Designer.IDE.Internal.Commands
{
    public class SetPropertyCommand : UndoableCommand<Tuple<string, object>, Tuple<string, object>>
    {
        public SetPropertyCommand(IApplicationComponent[] components, Tuple<string, object> data) : base(components, data)
        {
        }
        protected override string GetCommandType()
        {
            return "Measure.SetPropertyCommand";
        }
        /// <summary>
        /// Called from the base constructor, so it reads the property as it stands when the command
        /// is created, not when it executes.
        /// </summary>
        protected override Tuple<string, object> RecordState(string name)
        {
            var component = Host.Register.GetComponent(name);
            return new Tuple<string, object>(this.Args.Item1, ObjectExplorer.GetPropertyValue(component, this.Args.Item1));
        }
        protected override void RestoreState(string name, Tuple<string, object> recordedState)
        {
            ObjectExplorer.SetPropertyValue(Host.Register.GetComponent(name), recordedState.Item1, recordedState.Item2);
        }
        /// <summary>
        /// Every component gets the same value, taken from Args.
        /// </summary>
        protected override void SetState(string name, Tuple<string, object> arg)
        {
            ObjectExplorer.SetPropertyValue(Host.Register.GetComponent(name), arg.Item1, arg.Item2);
        }
    }
}
