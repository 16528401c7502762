/*
 * Adds an Edit menu item with Ctrl+V, wired in through its MEF export. Running it calls the shared
 * Actions.Edit.Paste routine without a location. Its visibility and enablement come from
 * HmiAction.
 */
using System;
using System.Composition;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit;

[Export(typeof(IMenuAction))]
internal class PasteAction : HmiAction
{
	[ImportingConstructor]
	public PasteAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
		: base(modeProvider, documentManager)
	{
		base.DisplayName = Resources._Paste;
		base.ToolTip = Resources.Paste;
		base.Position = 2.3;
		base.Path = "Edit";
		base.Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.HMI;component/Resources/Images/paste_16.png", UriKind.Relative));
		base.KeyGesture = new KeyGesture(Key.V, ModifierKeys.Control);
		base.ActionType = ActionType.MenuItem;
	}

	protected override void OnExecute(object obj)
	{
		// A menu command has no target point, so the nullable Point is passed as null.
		Point? position = null;
		Actions.Edit.Paste(position);
	}
}
