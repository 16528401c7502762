/*
 * Renames a registered component so that the rename can be undone. The constructor looks up the
 * component by its current name and records its long and short names. It builds the new long name
 * by joining the parent's name and the new name with a dot. Execute renames by the old long name.
 * Undo renames by the new long name back to the old short name.
 */
using System;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.HMI.IDE.Commands
{
    internal class SetNameCommand : Cognex.Designer.IDE.Internal.Commands.CommandBase
    {
        private string oldLongName;
        private string newLongName;
        private string oldShortName;
        private string newShortName;


        public SetNameCommand(string oldName, string newName) 
        {
            IApplicationComponent target;
            string parentName=string.Empty;

            // The result is used without a check, so oldName must be registered.
            target = Host.Register.GetComponent(oldName);

            if (target.Handle.Parent != null)
            {
                parentName = target.Handle.Parent.Name as string;
            }

            oldLongName = target.Handle.Name as string;
            oldShortName = target.Handle.ShortName;
            // For example, "Panel1.Button1" renamed to "OK" gives "Panel1.OK". With no parent, the
            // name begins with a dot.
            newLongName = parentName + "." + newName;
            newShortName = newName;
        }

        protected override String GetCommandType()
        {
            return "set name";
        }


        protected override Boolean InternalExecute()
        {
            Host.Register.ChangeComponentName(oldLongName, newShortName);

            return false;
        }

        protected override void InternalUndo()
        {
            Host.Register.ChangeComponentName(newLongName, oldShortName);
        }
    }
}
