using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using RichTextBox = System.Windows.Forms.RichTextBox;

namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
  /// <summary>
  /// Selection and vertical scroll helpers of a rich text box, written from their caller (the
  /// scripting console). Scroll positions are in pixels from the top of the text.
  /// </summary>
  internal static class RichTextBoxExtensions
  {
    private const int WM_USER = 0x0400;
    private const int EM_SETSCROLLPOS = WM_USER + 222;
    private const int SB_VERT = 1;

    public static Selection GetSelection(this RichTextBox box)
    {
      return new Selection(box.SelectionStart, box.SelectionLength);
    }

    public static void SetSelection(this RichTextBox box, Selection selection)
    {
      int start = Math.Max(0, Math.Min(selection.Start, box.TextLength));
      box.Select(start, Math.Max(0, Math.Min(selection.Length, box.TextLength - start)));
    }

    /// <summary>How far the text is scrolled down: the distance of its first line above the box's top.</summary>
    public static int GetScrollPosition(this RichTextBox box)
    {
      return box.TextLength == 0 ? 0 : Math.Max(0, -box.GetPositionFromCharIndex(0).Y);
    }

    /// <summary>The largest scroll position: the text's height less the box's height.</summary>
    public static int GetMaxAchievableScroll(this RichTextBox box)
    {
      if (box.TextLength == 0)
        return 0;
      int textHeight = box.GetPositionFromCharIndex(box.TextLength - 1).Y - box.GetPositionFromCharIndex(0).Y + box.Font.Height;
      return Math.Max(0, textHeight - box.ClientSize.Height);
    }

    public static void SetScrollPosition(this RichTextBox box, int position)
    {
      IntPtr point = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Point)));
      try
      {
        Marshal.StructureToPtr(new Point(0, position), point, false);
        var m = Message.Create(box.Handle, EM_SETSCROLLPOS, IntPtr.Zero, point);
        box.WindowTarget.OnMessage(ref m);
      }
      finally
      {
        Marshal.FreeHGlobal(point);
      }
    }

    /// <summary>Sets the range of the vertical scroll bar (after the text was cleared: 0).</summary>
    public static void SetMaxScroll(this RichTextBox box, int maximum)
    {
      SetScrollRange(box.Handle, SB_VERT, 0, maximum, true);
    }

    /// <summary>Puts the caret after the last character and brings it into view.</summary>
    public static void ScrollToBottom(this RichTextBox box)
    {
      box.Select(box.TextLength, 0);
      box.ScrollToCaret();
    }

    [DllImport("user32.dll")]
    private static extern bool SetScrollRange(IntPtr hWnd, int nBar, int nMinPos, int nMaxPos, bool bRedraw);
  }
}
