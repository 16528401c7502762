/*
 * Offers a context menu entry that removes password protection from a selected explorer node whose
 * subject is protectable. The entry is shown when any selected protectable subject is protected.
 * It is enabled only in design mode with exactly one protected node selected. Execute reads the
 * first node and keeps prompting until a valid password unprotects it or the user cancels.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
	/// <summary>
	/// One instance is shared within the composition container.
	/// </summary>
	[SharedAttribute]
	[ExportContextMenuEntry(typeof(Resources), "_Unprotect", null, OrderSet = 1, CategorySet = "3Standard", IconSet = "pack://application:,,,/Cognex.Designer.IDE;component/Images/protect_16.png")]
	internal class UnProtectMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public UnProtectMenuItem(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
		}

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
		{
			return null;
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
		{
			return null;
		}

		public bool IsVisible(IBaseNode[] selectedNodes)
		{
			// An empty selection hides the entry before any subject is checked.
			if (!selectedNodes.Any())
			{
				return false;
			}
			IProtectable[] array = selectedNodes.Select((IBaseNode n) => n.Subject).OfType<IProtectable>().ToArray();
			if (!array.Any())
			{
				return false;
			}
			// For example, three selected nodes with one protected subject show the entry.
			return array.Any((IProtectable p) => p.IsProtected);
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			if (ModeProvider.Mode != DevEnvMode.Design || selectedNodes.Length != 1)
			{
				return false;
			}
			IProtectable protectable = selectedNodes[0].Subject as IProtectable;
			if (protectable == null)
			{
				return false;
			}
			return protectable.IsProtected;
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			IProtectable protectable = selectedNodes[0].Subject as IProtectable;
			if (protectable == null)
			{
				return;
			}
			bool result = false;
			// A wrong password reopens a fresh dialog rather than ending the command.
			while (!result)
			{
				PasswordEntryWindow passwordEntryWindow = new PasswordEntryWindow("Unprotect " + protectable.Name + "Password", Resources.EnterComponentPassword);
				// A cancelled dialog, whether its result is false or null, exits without
				// unprotecting.
				if (!WindowManager.ShowCenteredDialog(passwordEntryWindow).GetValueOrDefault())
				{
					return;
				}
				if (protectable.IsPasswordValid(passwordEntryWindow.Password))
				{
					protectable.Unprotect(passwordEntryWindow.Password);
					result = true;
				}
			}
		}
	}
}
