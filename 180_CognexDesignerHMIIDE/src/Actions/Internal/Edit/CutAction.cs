/*
 * Exported Edit menu action that calls the shared Actions.Edit.Cut routine when run. Its
 * visibility and enablement come from HmiAction.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit;

[Export(typeof(IMenuAction))]
internal class CutAction : HmiAction
{
	protected override void OnExecute(object obj)
	{
		Actions.Edit.Cut();
	}
}
