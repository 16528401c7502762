/*
 * Undoable command that sets the lock flag of the selected web elements, which are converted to
 * components for the base class. Each element is looked up by name in the host register.
 * RecordState captures the current IsLocked value, SetState applies the new value and RestoreState
 * writes the recorded value back.
 */
namespace Cognex.Designer.WebHMI.IDE.Commands
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.WebHMI.IDE.WebEditors;

    internal class SetLockCommand : UndoableCommand<bool, bool>
    {
        public SetLockCommand(IWebElement[] selection, bool state) :
            base(WebHMIActions.ToComponents(selection), state)
        {
        }

        protected override string GetCommandType()
        {
            // Label identifying this command type.
            return "Toggle Lock";
        }

        protected override bool RecordState(string name)
        {
            return ((IWebElement)Host.Register.GetComponent(name)).IsLocked;
        }

        protected override void RestoreState(string name, bool lockState)
        {
            ((IWebElement)Host.Register.GetComponent(name)).IsLocked = lockState;
        }

        protected override void SetState(string name, bool newLockState)
        {
            ((IWebElement)Host.Register.GetComponent(name)).IsLocked = newLockState;
        }
    }
}
