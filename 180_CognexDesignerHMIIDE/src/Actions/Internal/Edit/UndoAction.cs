using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit;

[Export(typeof(IMenuAction))]
internal class UndoAction : HmiAction
{
	/// <summary>
	/// Enabled only through HmiAction: Dev mode with a UIEditor open.
	/// </summary>
	protected override void OnExecute(object obj)
	{
		Actions.Edit.Undo();
	}
}
