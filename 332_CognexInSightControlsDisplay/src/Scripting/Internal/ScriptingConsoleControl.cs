/*
 * Completes the console control's construction. The visible log box is paired with an off-screen
 * RichTextBox buffer, and key presses, mouse and scroll events are wired to the handlers in the
 * partial class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Common;

namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  [ToolboxItem(false)]
  [Browsable(false)]
  public partial class ScriptingConsoleControl
  {
    public ScriptingConsoleControl()
    {
      InitializeComponent();
      // Off-screen buffer that receives ANSI-formatted text and is trimmed before its Rtf is
      // copied into the visible box. Matching size and font keeps its scroll figures comparable to
      // the visible box.
      mBuffer = new RichTextBox { Size = rchTextLog.Size, ReadOnly = true, Font = rchTextLog.Font };
      mIgnoreEventsCounter = new ScopedCounter(stackTracing: true);
      mContextMenu = CreateContextMenu();
      // Swallowing every key press stops the user from typing into the log.
      rchTextLog.KeyPress += (sender, args) => args.Handled = true;
      mEntriesReceivedWhileMouseDown = new Queue<string>();
      // While active, WM_SETREDRAW 0 stops the box repainting. Ending the scope sends WM_SETREDRAW
      // 1 and invalidates it, so AppendItems can replace the Rtf and restore the scroll position
      // without intermediate repaints.
      mDisableDrawing = new ScopedAction(
        () =>
        {
          var m = Message.Create(rchTextLog.Handle, WindowMessages.WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
          rchTextLog.WindowTarget.OnMessage(ref m);
        },
        () =>
        {
          var m = Message.Create(rchTextLog.Handle, WindowMessages.WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
          rchTextLog.WindowTarget.OnMessage(ref m);
          rchTextLog.Invalidate();
        });

      rchTextLog.ShowContextMenu += ShowContextMenu;
      // Selection and scroll changes decide whether auto-scrolling stays on. The handler ignores
      // them while mIgnoreEventsCounter is non-zero.
      rchTextLog.SelectionChanged += HandleScrollOrSelectionChange;
      rchTextLog.VScroll += HandleScrollOrSelectionChange;

      rchTextLog.MouseDown += HandleLeftMouseDown;
      rchTextLog.MouseUp += HandleLeftMouseUp;
    }
  }
}
