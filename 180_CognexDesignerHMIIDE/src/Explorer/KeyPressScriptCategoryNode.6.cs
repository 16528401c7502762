/*
 * Adds key-press scripts to the explorer and builds their child nodes. Adding an item asks the
 * user for a key combination, then reuses or creates the script named after that combination in
 * Container, and opens its code for editing. Child nodes are built only from KeyPressScriptItem
 * subjects.
 */
using System;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using EditCommand = Cognex.Designer.IDE.Internal.Actions.Scripts;

namespace Cognex.Designer.HMI.IDE.Explorer
{
	internal class KeyPressScriptCategoryNode : ScriptCategoryNode
	{
		#region Public properties

		public override string Description
		{
			get
			{
				return "Contains scripts that run when a key is pressed";
			}
		}

		public override string HelpTopic { get; } = "Design/Keypressscripts"; 

		#endregion

		#region Public methods

		public override void AddNewItemToParent(string pathToFolder = null)
		{
			var dialog = new KeyCombinationSelectorWindow();

			// ShowDialog returns a nullable bool, and Convert.ToBoolean turns null into false, so
			// a cancelled dialog adds nothing.
			if(Convert.ToBoolean(dialog.ShowDialog()))
			{
				var name = dialog.KeyCombination;

				// Key.None means no key was chosen, so nothing is created or opened.
				if(name.Key == Key.None)
				{
					return;
				}

				// The combination's text is the script name, so choosing a combination that
				// already exists reopens its script instead of adding a duplicate.
				var newScript = Container.GetChild(name.ToString()) as ScriptItem;
				if(newScript == null)
				{
					newScript = new KeyPressScriptItem
								{
									Name = name.ToString()
								};
					Container.AddChild(newScript);
				}

				EditCommand.Edit(newScript, SubjectPropertyName.GlobalScriptCode); 
			}
		}

		#endregion

		#region Protected methods

		protected override IBaseNode CreateNode(object script)
		{
			var globalScript = script as KeyPressScriptItem;
			if(globalScript == null)
			{
				throw new ArgumentNullException("script", "Could not get global script subject.");
			}

			return new KeyPressScriptNode(globalScript);
		}

		#endregion
	}
}
