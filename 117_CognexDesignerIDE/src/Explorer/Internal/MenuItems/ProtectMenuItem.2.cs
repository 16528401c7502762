/*
 * Context-menu entry that protects the subjects of the selected nodes with a single password. It
 * is visible when at least one selected subject implements IProtectable and none of them is
 * already protected. It is enabled only in Program mode. Execute asks for a password in a centered
 * dialog and, once confirmed, passes that same password to Protect on every protectable subject.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), "_Protect", null, CategorySet = "3Standard", OrderSet = 1, IconSet = "pack://application:,,,/Cognex.Designer.IDE;component/Images/protect_16.png")]
	internal class ProtectMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public ProtectMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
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

			// A mixed selection with even one protected subject hides this entry;
			// UnProtectMenuItem shows in that case instead.
			return !subject.Any(p => p.IsProtected);
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			if(ModeProvider.Mode != DevEnvMode.Program)
			{
				return false;
			}

			// Requires at least one node that is not a SubjectNodeWrapper, so a selection made
			// only of wrappers is disabled.
			if(!selectedNodes.Any(n => !(n is SubjectNodeWrapper)))
			{
				return false;
			}

			// Wrapper nodes pass unchecked; every other node must have an IProtectable subject
			// with CanBeProtected true and IsProtected false.
			return selectedNodes.All(n => n is SubjectNodeWrapper || (n.Subject is IProtectable && ((IProtectable)n.Subject).CanBeProtected && !((IProtectable)n.Subject).IsProtected));
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			var protectable = selectedNodes.Select(n => n.Subject).OfType<IProtectable>().ToList();

			string label;
			// With one protectable subject its Name appears in the prompt; two or more show the
			// shared multiple-items text.
			if(protectable.Count > 1)
			{
				label = Resources.MultipleItems;
			}
			else
			{
				label = protectable.First().Name;
			}

			var enableProtectionWindow = new EnableProtectionWindow(Resources.ProtectComponent + ": " + label + Resources.Colon);
			var result = WindowManager.ShowCenteredDialog(enableProtectionWindow);
			// A null or false dialog result means the user cancelled, so no subject is changed.
			if (!result.HasValue || !result.Value)
			{
				return;
			}

			foreach(var protector in protectable)
			{
				protector.Protect(enableProtectionWindow.Password);
			}
		}
	}
}
