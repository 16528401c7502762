/*
 * Adds a context menu command that reconfigures a user script. It is visible only when the subject
 * is a UserScriptItem and enabled only in design mode. On execution it asks for the component
 * password only for a protected script that no open document has as its subject, and it stops if
 * that prompt fails. Otherwise it passes the script, a resource string and the password (null when
 * none was asked) to Scripts.ReconfigureScript.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.UI.Utils;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Scripting.IDE.Explorer.Internal.MenuItems
{
	/// <summary>
	/// User scripts reconfigure context menu entry.
	/// </summary>
	[ExportContextMenuEntry(typeof(Resources), nameof(Resources.ReconfigureScript), null, CategorySet = "2Reconfigure", OrderSet = 1)]
	[Shared]
	public class ReconfigureUserScriptMenuItem : SingleSubjectMenuItem
	{
		private readonly IDocumentManager _documentManager;

		[ImportingConstructor]
		public ReconfigureUserScriptMenuItem(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider)
		{
			_documentManager = documentManager;
		}

		/// <inheritdoc/>
		protected override void InternalExecuteDefault(object subject)
		{
			var userScript = (UserScriptItem)subject;
			string password = null;
			if (userScript.IsProtected && _documentManager.CurrentDocuments.All(doc => doc.Subject != userScript))
			{
				if (!ProtectionHelper.TryGetComponentPassword(userScript, out password))
				{
					// A failed or declined password prompt ends the command without reconfiguring
					// anything.
					return;
				}
			}

			Scripts.ReconfigureScript(userScript, Resources.ReconfigureUserPoint, password);
		}

		/// <inheritdoc/>
		protected override bool InternalGetIsVisible(object subject)
		{
			return subject is UserScriptItem;
		}

		/// <inheritdoc/>
		protected override bool InternalGetIsEnabled(object subject)
		{
			return this.ModeProvider.Mode == DevEnvMode.Design;
		}
	}
}
