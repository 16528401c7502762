/*
 * Toggles the lock flag of a web element, found by name, as an undoable command. The base class
 * calls RecordState to save the current IsLocked value and SetState to apply the new one, and
 * RestoreState writes the saved value back.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class SetLockCommand : UndoableCommand<bool, bool>
    {
        /// <summary>
        /// This string identifies the command type to the undoable command base class.
        /// </summary>
        protected override string GetCommandType()
        {
            return "WebHMI.SetLock";
        }
        /// <summary>
        /// The cast throws if the named component is not an IWebElement.
        /// </summary>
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
