/*
 * Editor and context-menu command for script blocks, offered only in Develop mode. Open edits the
 * block's default-view script when that definition exists and otherwise falls through to
 * Configure. Configure checks protection passwords, reconfigures the script IO and then reopens
 * the block, which lands in the editor on success. The menu entry's visibility reuses CanOpen, and
 * executing the entry always runs Configure.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Core.Project;
using Cognex.ServiceLocator;


namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
	using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
	[ExportContextMenuEntry(typeof(Resources), "_ReconfigureScriptIO", OrderSet= 1, CategorySet = "0New")]
	[Shared]
	[Export(typeof (IObjectEditor))]
	[Export(typeof(IScriptConfigurator))]
	internal class ScriptBlockObjectEditor : SingleSubjectMenuItem, IObjectEditor, IScriptConfigurator
	{
		public bool CanOpen (IApplicationComponent subject, string path = "")
		{
			// An empty path and the default view name both mean the default view; any other path
			// is refused.
			return subject is ScriptBlock && (string.IsNullOrEmpty (path) || path == Resources._DefaultView) && this.ModeProvider.Mode == DevEnvMode.Develop;
		}

		public void Open (IApplicationComponent subject, string path = "")
		{
			ScriptBlock block = (ScriptBlock)subject;

			if (block.GetDefinition (Resources._DefaultView) != null)
				Actions.Scripts.Edit (block, Resources._DefaultView, -1, -1, -1);
			else
				Configure (block);
		}

		protected override void InternalExecuteDefault (object subject)
		{
			// The direct cast relies on visibility having required a ScriptBlock through CanOpen.
			Configure((ScriptBlock)subject);
		}

		protected override bool InternalGetIsVisible (object subject)
		{
			return this.CanOpen(subject as IApplicationComponent);
		}

		protected override bool InternalGetIsEnabled (object subject)
		{
			return true;
		}

		public bool IsReconfigurable (IScriptableObject script)
		{
			return script is ScriptBlock;
		}

		public void Configure (IScriptableObject scriptableObject)
		{
			ScriptBlock scriptBlock = scriptableObject as ScriptBlock;
			if (scriptBlock == null)
				return;

			var manager = Locator.Current.GetInstance<IDocumentManager> ();

			string password = null;
			// The block's password is asked for only when the block is protected and not already
			// open in a document; otherwise null is passed on. Cancelling or failing the prompt
			// aborts.
			if (manager.CurrentDocuments.All (doc => doc.Subject != scriptBlock) && scriptBlock.IsProtected)
			{
				if (!ProtectionHelper.TryGetComponentPassword (scriptBlock, out password))
					return;
			}
			var protectableParent = ProtectionHelper.GetProtectableParent (scriptableObject);
			if (protectableParent != null && protectableParent.IsProtected)
			{
				// A protected parent must likewise be unlocked unless it is already open, or
				// configuration stops.
				if (manager.CurrentDocuments.All (doc => doc.Subject != protectableParent))
				{
					string parentPassword;
					if (!ProtectionHelper.TryGetComponentPassword (protectableParent, out parentPassword))
						return;
				}
			}

			if (Actions.Scripts.ReconfigureScript (scriptBlock, Resources._DefaultView, password))
				Open (scriptBlock);
		}
	}
}
