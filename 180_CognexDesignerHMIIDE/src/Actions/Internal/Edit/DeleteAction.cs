/*
 * Adds an Edit menu item, wired in through its MEF export, that calls Actions.Edit.Delete when
 * run. It follows HmiAction's rules: it is visible only with a UIEditor open and enabled in
 * Program mode.
 */
using System;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit;

[Export(typeof(IMenuAction))]
internal class DeleteAction : HmiAction
{
	[ImportingConstructor]
	public DeleteAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
		: base(modeProvider, documentManager)
	{
		base.DisplayName = Resources._Delete;
		base.ToolTip = Resources.Delete;
		// No key gesture is assigned, and ActionType stays MenuItem as set by the HmiAction
		// constructor.
		base.Position = 1.0;
		base.Path = "Edit";
		base.Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.HMI;component/Resources/Images/delete_16.png", UriKind.Relative));
	}

	protected override void OnExecute(object obj)
	{
		Actions.Edit.Delete();
	}
}
