/*
 * Renames a registered component and, on undo, renames a component back to the original short
 * name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
namespace Cognex.Designer.IDE.Internal.Commands
{
    public class SetNameCommand : CommandBase
    {
        private string fullName;
        private string newName;
        private string oldName;
        private string GroupFullName;

        /// <summary>
        /// Looks up oldName once, so it must be registered when the command is built. The full and
        /// short names are captured before any rename happens.
        /// </summary>
        public SetNameCommand(string oldName, string newName)
        {
            var Component = Host.Register.GetComponent(oldName);
            var parent = string.Empty;
            if (Component.Handle.Parent != null)
            {
                parent = Component.Handle.Parent.Name;
            }
            this.fullName = Component.Handle.Name;            
            this.newName = newName;
            // Undo targets the parent's name plus ".Group" plus newName, so parent "Tools" and
            // newName "A" give "Tools.GroupA". With no parent it starts with ".Group".
            this.GroupFullName = parent + ".Group" + newName;
            this.oldName = Component.Handle.ShortName;
        }
        protected override string GetCommandType()
        {
            return "Measure.SetNameCommand";
        }
        protected override bool InternalExecute()
        {
            // Renames by the full name captured at construction.
            Host.Register.ChangeComponentName(this.fullName, this.newName);
            return false;
        }

        protected override void InternalUndo()
        {
            Host.Register.ChangeComponentName(this.GroupFullName, this.oldName);
        }
    }
}
