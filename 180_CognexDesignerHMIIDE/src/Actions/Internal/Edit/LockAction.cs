/*
 * Exported Edit menu action that calls Actions.Edit.Lock when run. Its visibility and enablement
 * come from HmiAction.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit;

[Export(typeof(IMenuAction))]
internal class LockAction : HmiAction
{
	protected override void OnExecute(object obj)
	{
		Actions.Edit.Lock();
	}
}
