using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using ScriptNodeViews;
using System;
using System.Runtime.CompilerServices;

namespace NewScriptMenus
{
	/// <summary>
	/// The user script category node.
	/// </summary>
	internal class NewScriptCategoryNode : ScriptCategoryNode, IDefaultExport
	{
		/// <summary>
		/// Gets the help topic.
		/// </summary>
		/// 
		/// <value>
		/// The help topic.
		/// </value>
		public override string HelpTopic
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "ScriptDefinitionsHelpTopic";
			}
		}

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddNewItemToParent(string location = null)
		{
			//  run the script definition wizard
			var window = new ScriptDefinitionEditorWindow();
			// A null or false dialog result converts to false, so a cancelled or closed dialog
			// adds nothing.
			if (!Convert.ToBoolean(WindowManager.ShowCenteredDialog(window)))
			{
				return;
			}

			var newScriptItem = new UserScriptItem();

			//  establish the basic script properties
			newScriptItem.Name = window.ScriptName;
            // A null location is stored as is when the caller gives no folder.
            newScriptItem.DisplayFolder = location;
			newScriptItem.Arguments = window.Arguments;
			// All properties are set before the item is added, so the container only ever receives
			// a fully described script.
			newScriptItem.ReturnType = window.ReturnType;

			//  add the script to the project
			Container.AddChild(newScriptItem);

			//  edit the script
			Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(newScriptItem);
		}

		/// <summary>
		/// Creates the corresponding explorer node.
		/// </summary>
		/// <returns>
		/// The created node.
		/// </returns>
		/// <remarks>
		/// Derived classes should override this method to create the corresponding node, it CANNOT return null.
		/// </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override IBaseNode CreateNode(object model)
		{
			if (model is UserScriptItem)
			{
				return new DerivedScriptNode(
					model as UserScriptItem,
					this.ModeProvider,
					this.Register);
			}
			else
			{
				// Any model that is not a UserScriptItem, null included, throws here, because this
				// method must never return null.
				throw new ArgumentNullException("model", "The model is not a user script item.");
			}
		}
	}
}
