/*
 * Binds the editor's keyboard shortcuts to editing actions when Intialize is called. Each
 * registration passes a key, a modifier set and a callback to the KeyHandler held by UIHelper,
 * which creates it on first use, so nothing else has to be set up first. The callbacks forward to
 * Edit, Grouping, DevCommands and ElementTreeHelper, and the arrow and select-all callbacks read
 * UIHelper.Selection when the key is pressed, not when they are registered.
 */
#region Using Directives

using System.Windows;
using System.Windows.Input;

using Cognex.Designer.UI.Utils;
using Cognex.Designer.HMI.IDE.Actions;
using Cognex.Designer.HMI.IDE.Commands;

#endregion

namespace Cognex.Designer.HMI.IDE
{
      public abstract class UIEditorKeyPress 
      {

            /// <summary>
            /// Registers all shortcuts in one pass; a key is bound more than once only with
            /// different modifiers, as with the plain and Control arrow keys.
            /// </summary>
            public static void Intialize()
            {
                #region undoAndRedo

                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Z, ModifierKeys.Control, () =>
                {
                    Edit.Undo();
                });
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Y, ModifierKeys.Control, () =>
                {
                    Edit.Redo();
                });
                #endregion

                #region Copy-Cut-Paste-Delete
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.C, ModifierKeys.Control, () =>
                {
                    Edit.Copy();
                });

                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.V, ModifierKeys.Control, () =>
                {
                    // Paste is called with a null argument, so this shortcut passes no explicit
                    // value to it.
                    Edit.Paste(null);
                });

                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.X, ModifierKeys.Control, () =>
                {
                    Edit.Cut();
                });

                // Unlike the other editing shortcuts above, Delete needs no modifier and fires on
                // a bare key press.
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Delete, ModifierKeys.None, () =>
                {
                    Edit.Delete();
                });
                #endregion

                #region Group-Ungroup

                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.G, ModifierKeys.Control, () =>
                {
                    Grouping.Group();
                });
                #endregion

                #region Arrow keys
                // Plain arrow keys move the whole multiple selection by one unit per press: Left
                // passes (1, 0) and Up passes (0, 1), while Right and Down pass the negated
                // offsets.
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Left, ModifierKeys.None, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(1, 0)));
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Right, ModifierKeys.None, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(-1, 0)));
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Up, ModifierKeys.None, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(0, 1)));
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Down, ModifierKeys.None, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(0, -1)));

                // Holding Control keeps the same signs but uses ten times the step, so
                // Control+Left passes (10, 0).
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Left, ModifierKeys.Control, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(10, 0)));
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Right, ModifierKeys.Control, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(-10, 0)));
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Up, ModifierKeys.Control, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(0, 10)));
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.Down, ModifierKeys.Control, () => DevCommands.Move(UIHelper.Selection.Multiple, new Point(0, -10)));
                #endregion

                #region Select All
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.A, ModifierKeys.Control, () =>
                {
                    // With no current page there is nothing to search, so the shortcut does
                    // nothing.
                    if (UIHelper.Selection.CurrentPage == null)
                    {
                        return;
                    }

                    // The region runs from -100000 to 100000 on both axes, a 200000-unit square
                    // centred on the origin, so it covers controls placed anywhere within that
                    // range.
                    ElementTreeHelper.SelectControlsWithRegion(UIHelper.Selection.CurrentPage, new Rect(-100000, -100000, 200000, 200000));
                });
                #endregion

                #region Replace Signals with different tags
                UIHelper.KeyHandler.RegisterKeyPressCallback(Key.R, ModifierKeys.Control, () => Edit.ReplaceTags());
                #endregion
            }
      }
}
