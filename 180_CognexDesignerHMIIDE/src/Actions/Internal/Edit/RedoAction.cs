/*
 * Adds an Edit menu item with Ctrl+Y, wired in through its MEF export. Running it calls
 * Actions.Edit.Redo. It is visible only while a UIEditor is current, and enabled only in Program
 * mode.
 */
using System;
using System.Composition;
using System.Windows.Input;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit;

[Export(typeof(IMenuAction))]
internal class RedoAction : HmiAction
{
	[ImportingConstructor]
	public RedoAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
		: base(modeProvider, documentManager)
	{
		base.DisplayName = Resources._Redo;
		base.ToolTip = Resources.Redo;
		base.Path = "Edit";
		// 0.2 is the lowest Edit position set in these files, below Delete at 1.0 and Copy at 2.2.
		base.Position = 0.2;
		base.Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.HMI;component/Resources/Images/redo_16.png", UriKind.Relative));
		base.KeyGesture = new KeyGesture(Key.Y, ModifierKeys.Control);
		base.ActionType = ActionType.MenuItem;
	}

	protected override void OnExecute(object obj)
	{
		Actions.Edit.Redo();
	}
}
