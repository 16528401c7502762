/*
 * Exports a menu action that the IDE discovers through System.Composition under the IMenuAction
 * contract, with its run-time behaviour supplied by overriding OnExecute from HMIAction.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Align;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using Cognex.Designer.WebHMI.Controls;
using MessageBox = System.Windows.MessageBox;

using MenuItem = Cognex.Designer.IDE.MainMenu.MenuItem;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Align
{
	/// <summary>
	/// Registering under IMenuAction lets the menu find this class through composition without any
	/// direct reference to it.
	/// </summary>
	[Export(typeof(IMenuAction))]
    internal class GroupPlaceHolder : HMIAction
    {
		protected override void OnExecute(object obj)
		{
        }
	}
}
