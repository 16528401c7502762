/*
 * Context-menu entry that removes protection from one selected subject after its password is
 * checked. It is visible when any selected IProtectable subject is protected. It is enabled only
 * in Program mode with exactly one node whose subject is protected. Execute keeps prompting for
 * the password until a valid one is entered or the dialog is cancelled.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), "_Unprotect", null, CategorySet = "3Standard", OrderSet = 1, IconSet = "pack://application:,,,/Cognex.Designer.IDE;component/Images/protect_16.png")]
	internal class UnProtectMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public UnProtectMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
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
			if(!selectedNodes.Any())
			{
				return false;
			}

			var subject = selectedNodes.Select(n => n.Subject).OfType<IProtectable>().ToArray();

			if(!subject.Any())
			{
				return false;
			}
			
			// Unlike the Protect entry, one protected subject in a mixed selection is enough to
			// show this entry.
			return subject.Any(p => p.IsProtected);
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			if(ModeProvider.Mode != DevEnvMode.Program)
			{
				return false;
			}

			// Any selection of two or more nodes is disabled, even if all of their subjects are
			// protected.
			if(selectedNodes.Length == 1)
			{
				var protectable = selectedNodes[0].Subject as IProtectable;
				return protectable != null ? protectable.IsProtected : false;
			}

			return false;
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			// Only the first node is used, which matches IsEnabled allowing a single selection.
			var protectable = selectedNodes[0].Subject as IProtectable;
			if (protectable == null)
			{
				return;
			}

			// Each wrong password opens a new dialog; only cancelling or a valid password ends the
			// loop.
			while (true)
			{
				var passwordEntryWindow = new PasswordEntryWindow(Resources.EnterPassword + protectable.Name + Resources.Colon, Resources.EnterComponentPassword);
				var result = WindowManager.ShowCenteredDialog(passwordEntryWindow);
				if (!result.HasValue || !result.Value)
				{
					return;
				}

				// The password is checked first, so Unprotect is called only with a password that
				// IsPasswordValid accepts.
				if (protectable.IsPasswordValid(passwordEntryWindow.Password))
				{
					protectable.Unprotect(passwordEntryWindow.Password);
					return;
				}
			}
		}
	}
}
