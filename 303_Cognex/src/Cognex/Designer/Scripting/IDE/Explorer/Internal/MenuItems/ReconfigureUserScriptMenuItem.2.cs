using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Diagnostics;

namespace Cognex.Designer.Scripting.IDE.Explorer.Internal.MenuItems
{
    using Resources = Cognex.Designer.Scripting.IDE.Properties.Resources;
	/// <summary>
	/// A single item context menu item for a Script's "Reconfigure Script" entry.
	/// </summary>
	[ExportContextMenuEntry(typeof(Resources), nameof(Resources.ReconfigureScript), OrderSet = 1, CategorySet = "2Reconfigure")]
	[Shared]
	public class ReconfigureUserScriptMenuItem : SingleSubjectMenuItem
	{
		/// <summary>
		/// Executes the action when the menu item is activated.
		/// </summary>
		/// <param name="subject">The object that this context menu was activated for.</param>
		protected override void InternalExecuteDefault(object subject)
		{
			// The cast relies on InternalGetIsVisible showing the entry only for UserScriptItem
			// subjects.
			UserScriptItem script = (UserScriptItem)subject;

			string password = null;
			if (script.IsProtected)
			{
				// The password is asked for only when no open document already has this script as
				// its subject; if one does, the call goes on with a null password.
				if (DocumentRegistry.CurrentDocuments.All(doc => doc.Subject != (object)script))
				{
					// Cancelling or failing the password prompt ends the action without
					// reconfiguring.
					if (!ProtectionHelper.TryGetComponentPassword(script, out password))
					{
						return;
					}
				}
			}

			Scripts.ReconfigureScript(script, Resources.ReconfigureWarningMessage, password);
		}

		/// <summary>
		/// When overridden activates this item when MenuItem_Click is called.
		/// </summary>
		/// <param name="subject">Subject.</param>
		/// <returns>True when the item should be visible; otherwise false.</returns>
		protected override bool InternalGetIsVisible(object subject)
		{
			// Only user scripts can be reconfigured; other subjects never show the entry.
			return subject is UserScriptItem;
		}

		/// <summary>
		/// Determines whether this instance is enabled.
		/// </summary>
		/// <param name="subject">The subject.</param>
		/// <returns>True when the item should be enabled; otherwise false.</returns>
		protected override bool InternalGetIsEnabled(object subject)
		{
			// When the Setup is active, we allow This Menu Item to be enabled. During Runtime and Solution Mode we show it, but disable the ability to configure.
			return this.ModeProvider.Mode == DevEnvMode.Design;
		}
	}
}
