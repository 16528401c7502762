/*
 * Binds editor keyboard shortcuts by registering callbacks on the shared key handler from
 * UIHelper. Arrow keys move the current multiple selection through DevCommands.Move. Control with
 * a letter, or Delete alone, runs the cut, paste, copy, undo, redo, tag-replacement and grouping
 * actions. Intialize must run before any of these shortcuts respond.
 */
#region Using Directives

using System.Windows;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.Internal;

#endregion

namespace Cognex.Designer.HMI.IDE
{
	public abstract class UIEditorKeyPress
	{
		#region Methods
		/// <summary>
		/// Each arrow key is registered twice: with Control it moves the selection 10 units along
		/// one axis, and with no modifier it moves 1 unit, the sign coming from the Point passed
		/// in. Control+A only acts when a current page exists, and it selects controls inside a
		/// rectangle whose corner is (-100000, -100000) and whose size is 200000 by 200000, so it
		/// covers -100000 to 100000 on both axes.
		/// </summary>
		public static void Intialize()
		{
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Left, ModifierKeys.Control, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(10, 0)));
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Right, ModifierKeys.None, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(-1, 0)));

			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Up, ModifierKeys.Control, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(0, 10)));
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Down, ModifierKeys.None, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(0, -1)));

			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Right, ModifierKeys.Control, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(-10, 0)));
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Left, ModifierKeys.None, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(1, 0)));

			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Down, ModifierKeys.Control, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(0, -10)));
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Up, ModifierKeys.None, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(0, 1)));
			//Key X
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.X, ModifierKeys.Control, () => Actions.Edit.Cut());
			//Key V
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.V, ModifierKeys.Control, () => Actions.Edit.Paste());
			//Key Del
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Delete, ModifierKeys.None, () => Actions.Edit.Delete());
			//Key A
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.A, ModifierKeys.Control, () => { if (UIHelper.Selection.CurrentPage != null) { ElementTreeHelper.SelectControlsWithRegion(UIHelper.Selection.CurrentPage, new Rect(-100000, -100000, 200000, 200000)); } });
			// Undo
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Z, ModifierKeys.Control, () => Actions.Edit.Undo());
			//Replace Tags
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.R, ModifierKeys.Control, () => Actions.Edit.ReplaceTags());
			//Redo
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Y, ModifierKeys.Control, () => Actions.Edit.Redo());
			//Copy
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.C, ModifierKeys.Control, () => Actions.Edit.Copy());
			//Group
			UIHelper.KeyHandler.RegisterKeyPressCallback(Key.G, ModifierKeys.Control, () => Actions.Grouping.Group());
		}
		#endregion
	}
}
