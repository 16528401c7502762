/*
 * Renames a component through the host register and can reverse the rename. The constructor looks
 * the component up by its old name and captures its full name, its short name and the
 * parent-qualified name it will have after the rename. Execute renames from the full name to the
 * new name, and undo renames from the parent-qualified name back to the short name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.IDE.Internal.Commands
{
	public class SetNameCommand : CommandBase
	{
		private string _userVisibleName;
		private string _newName;
		private string _originalName;
		private string _componentShortName;

		public SetNameCommand(string oldName, string newName)
		{
			IApplicationComponent component = Host.Register.GetComponent(oldName);
			string oldParentName;
			if (component.Handle.Parent != null)
			{
				oldParentName = ((Handle)component.Handle.Parent).Name;
			}
			else
			{
				oldParentName = string.Empty;
			}

			_originalName = (string)component.Handle.Name;
			_componentShortName = component.Handle.ShortName;
			// This must match the name the register gives the component after the rename, because
			// undo looks the component up by it.
			_userVisibleName = oldParentName + @"/" + newName;
			_newName = newName;
		}

		protected override string GetCommandType()
		{
			return "SetName";
		}

		protected override bool InternalExecute()
		{
			// call register
			Host.Register.ChangeComponentName(_originalName, _newName);

			return false;
		}

		protected override void InternalUndo()
		{
			// call register
			Host.Register.ChangeComponentName(_userVisibleName, _componentShortName);
		}
	}
}
