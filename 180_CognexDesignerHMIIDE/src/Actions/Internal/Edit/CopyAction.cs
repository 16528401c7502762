/*
 * Adds an Edit menu item with Ctrl+C, wired in through its MEF export. The constructor fills in
 * the menu metadata, and running the item calls the shared Actions.Edit.Copy routine. Whether it
 * is visible and enabled comes from HmiAction.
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
internal class CopyAction : HmiAction
{
	[ImportingConstructor]
	public CopyAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
		: base(modeProvider, documentManager)
	{
		base.DisplayName = Resources._Copy;
		base.ToolTip = Resources.Copy;
		base.KeyGesture = new KeyGesture(Key.C, ModifierKeys.Control);
		// 2.2 places Copy between Delete (1.0) and Paste (2.3) among the Edit positions set here.
		base.Position = 2.2;
		base.Path = "Edit";
		base.ActionType = ActionType.MenuItem;
		base.Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.HMI;component/Resources/Images/copy_16.png", UriKind.Relative));
	}

	protected override void OnExecute(object obj)
	{
		Actions.Edit.Copy();
	}
}
