using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// ListView that answers NM_CUSTOMDRAW itself so selected items get their icon painted. It also
  /// cancels a label edit that follows a completed edit or focus entry.
  /// </summary>
  internal class ColorListView : System.Windows.Forms.ListView
  {
    #region extern

    [Flags()]
    private enum CUSTOMDRAW_RETURN_FLAGS
    {
      CDRF_DODEFAULT = 0x00,
      CDRF_SKIPDEFAULT = 0x04,
      CDRF_NOTIFYPOSTPAINT = 0x10,
      CDRF_NOTIFYITEMDRAW = 0x20,
      /// <summary>
      /// This has the same value as CDRF_NOTIFYITEMDRAW, so both names set the same bit.
      /// </summary>
      CDRF_NOTIFYSUBITEMDRAW = 0x20,
      CDRF_NOTIFYPOSTERASE = 0x40
    }

    [Flags()]
    private enum CUSTOMDRAW_ITEM_STATE_FLAGS
    {
      CDIS_SELECTED = 0x0001,
      CDIS_GRAYED = 0x0002,
      CDIS_DISABLED = 0x0004,
      CDIS_CHECKED = 0x0008,
      CDIS_FOCUS = 0x0010,
      CDIS_DEFAULT = 0x0020,
      CDIS_HOT = 0x0040,
      CDIS_MARKED = 0x0080,
      CDIS_INDETERMINATE = 0x0100,
      CDIS_SHOWKEYBOARDFOCUS = 0x0200,
    }

    [Flags()]
    private enum CUSTOMDRAW_STAGE_FLAGS
    {
      CDDS_PREPAINT = 0x00000001,
      CDDS_POSTPAINT = 0x00000002,
      /// <summary>
      /// Stage values 1 to 4 are plain numbers, not bits. Only CDDS_ITEM and CDDS_SUBITEM are OR'd
      /// onto them, e.g. item prepaint is 0x00010001.
      /// </summary>
      CDDS_PREERASE = 0x00000003,
      CDDS_POSTERASE = 0x00000004,
      CDDS_ITEM = 0x00010000,
      CDDS_SUBITEM = 0x00020000
    }
    
    private struct NMHDR
    {
      public IntPtr hwndFrom;
      public IntPtr idFrom;
      public uint code;
    }

    private struct NMCUSTOMDRAW
    {
      public NMHDR hdr;
      public int drawStage;
      public IntPtr hdc;
      public RECT rc;
      public int itemSpec;
      public int itemState;
      public int itemlParam;
    }

    /// <summary>
    /// GetLParam marshals by field order, so the fields up to subItem must line up with the native
    /// structure for cd.subItem to be read correctly.
    /// </summary>
    private struct NMLVCUSTOMDRAW
    {
      public NMCUSTOMDRAW customdraw;
      public COLORREF clrText;
      public COLORREF clrTextBg;
      public int subItem;
      public int itemType;
      public COLORREF clrFace;
      public int iconEffect;
      public int iconPhase;
      public int partId;
      public int StateId;
      public RECT rcText;
      public int align;
    }

    private struct COLORREF
    {
      public byte r;
      public byte g;
      public byte b;
    }

    private struct RECT
    {
      public int x;
      public int y;
      public int right;
      public int bottom;
    }

    private const int WM_USER = 0x0400;
    private const int WM_NOTIFY = 0x004e;
    private const int OCM_BASE = 0x2000;
    /// <summary>
    /// This is WM_NOTIFY reflected back to the control: 0x2000 + 0x4E = 0x204E.
    /// </summary>
    private const int OCM_NOTIFY = (OCM_BASE + WM_NOTIFY);

    private const uint NM_FIRST = (0U - 0U);
    private const uint NM_LAST = unchecked(0U - 99U);

    /// <summary>
    /// NM_FIRST is 0, so this wraps to 0xFFFFFFF4, the form hdr.code is compared against.
    /// </summary>
    private const uint NM_CUSTOMDRAW = unchecked(NM_FIRST - 12);
    #endregion extern

    private bool _cancelNextLabelEdit;

    /// <summary>
    /// A system colour returns a brush from SystemBrushes; any other colour allocates a new
    /// SolidBrush on every call.
    /// </summary>
    private Brush BackgroundBrush
    {
      get
      {
        if (BackColor.IsSystemColor)
          return SystemBrushes.FromSystemColor(BackColor);
        return new SolidBrush(BackColor);
      }
    }

    private void RedrawIcon(ref NMLVCUSTOMDRAW cd)
    {
      // itemSpec is the item index from the notification. A non-empty ImageKey takes precedence
      // over ImageIndex. A missing ImageList or bad index throws here, and that is handled by the
      // caller.
      ListViewItem item = Items[cd.customdraw.itemSpec];
      Rectangle r = item.GetBounds(ItemBoundsPortion.Icon);
      using (Graphics g = Graphics.FromHdc(cd.customdraw.hdc))
      {
        Image img;
        if (string.IsNullOrEmpty(item.ImageKey))
          img = item.ImageList.Images[item.ImageIndex];
        else
          img = item.ImageList.Images[item.ImageKey];
        g.DrawImage(img, r.Location);

        Brush b = BackgroundBrush;
        // Fills a one-pixel-wide strip just right of the icon bounds with the background. Example:
        // an icon spanning x 0 to 16 gets x 16 to 17 repainted.
        Rectangle rBar = Rectangle.FromLTRB(r.Right, r.Top, r.Right + 1, r.Bottom);
        g.FillRectangle(b, rBar);
        if (!BackColor.IsSystemColor)
          b.Dispose();
      }
    }

    private void RedrawIconIfSelected(ref Message m, ref NMLVCUSTOMDRAW cd, ref bool callWndProc)
    {
      // if item is selected, we need to redraw the bitmap
      // because the bitmap is not drawn by ListView in this state
      // there is another reason, you can not customdraw the imagelist
      // because while you are in the notification, the image list locks

      CUSTOMDRAW_ITEM_STATE_FLAGS itemStates = (CUSTOMDRAW_ITEM_STATE_FLAGS)cd.customdraw.itemState;
      // Unselected items are left entirely to the native default drawing.
      if ((itemStates & CUSTOMDRAW_ITEM_STATE_FLAGS.CDIS_SELECTED) != 0)
      {
        try
        {
          RedrawIcon(ref cd);

          // don't let .NET process the message
          m.Result = (IntPtr)CUSTOMDRAW_RETURN_FLAGS.CDRF_SKIPDEFAULT;
          // The base WndProc must not run, or it would replace CDRF_SKIPDEFAULT in m.Result.
          callWndProc = false;
        }
        catch (Exception)
        {
          // just in case the selected image size changes 
          // and the duplicated code doesn't get updated This one is a cheap fall-back
          // Also need this fall-back if the image size changes.
          m.Result = (IntPtr)CUSTOMDRAW_RETURN_FLAGS.CDRF_DODEFAULT;
          // Any failure while drawing falls back to native default painting instead of leaving the
          // icon blank.
          callWndProc = true;
        }
      }
    }

    /// <summary>
    /// Handle custom drawing events.
    /// </summary>
    /// <param name="m">Window Message</param>
    /// <param name="cd">NMLVCUSTOMDRAW structure</param>
    private void HandleCustomDraw(ref Message m, ref NMLVCUSTOMDRAW cd, ref bool callWndProc)
    {
      // ListView Custom Draw sequence
      // 1.  CDDS_PREPAINT | CDDS_ITEM
      //     Ddraw entire item(entire row).
      // 2A. CDDS_PREPAINT | CDDS_ITEM | CDDS_SUBITEM
      //     Ddraw 1st column.
      // 3A.   CDDS_POSTPAINT | CDDS_ITEM
      //       Redraw the entire item(entire row).
      // 2B. CDDS_PREPAINT | CDDS_ITEM | CDDS_SUBITEM
      //     Draw 2nd column.
      // 3B.   CDDS_POSTPAINT | CDDS_ITEM | CDDS_SUBITEM
      //       Redraw 2nd column.
      // ... repeated for all columns
      //  

      // Things you could get rid of by handling this silly message ourselves
      // 
      // 1) When changing the background color of the list item, the column separator line is also 
      //    drawn on item item, independent of full row select, so the background color is different on the item
      // 2) The focus round rectangle is never drawn
      //

      CUSTOMDRAW_STAGE_FLAGS drawStage = (CUSTOMDRAW_STAGE_FLAGS)cd.customdraw.drawStage;

      // Stages not matched below, and views other than Details and List, fall through to the base
      // WndProc.
      callWndProc = true; // call window's WndProc if we don't do all our drawing here

      switch (drawStage)
      {
        // Details asks only for per-subitem notifications. List also asks for item post-paint,
        // which is where it redraws the icon.
        case CUSTOMDRAW_STAGE_FLAGS.CDDS_PREPAINT | CUSTOMDRAW_STAGE_FLAGS.CDDS_ITEM:
          if (View == View.Details)
          {
            m.Result = (IntPtr)CUSTOMDRAW_RETURN_FLAGS.CDRF_NOTIFYSUBITEMDRAW;
            callWndProc = false;
          }
          else if (View == View.List)
          {
            m.Result = (IntPtr)(CUSTOMDRAW_RETURN_FLAGS.CDRF_NOTIFYSUBITEMDRAW | CUSTOMDRAW_RETURN_FLAGS.CDRF_NOTIFYPOSTPAINT);
            callWndProc = false;
          }
          break;

        case CUSTOMDRAW_STAGE_FLAGS.CDDS_PREPAINT | CUSTOMDRAW_STAGE_FLAGS.CDDS_ITEM | CUSTOMDRAW_STAGE_FLAGS.CDDS_SUBITEM:
          m.Result = (IntPtr)(CUSTOMDRAW_RETURN_FLAGS.CDRF_NOTIFYSUBITEMDRAW | CUSTOMDRAW_RETURN_FLAGS.CDRF_NOTIFYPOSTPAINT);
          callWndProc = false;
          break;

        case CUSTOMDRAW_STAGE_FLAGS.CDDS_POSTPAINT | CUSTOMDRAW_STAGE_FLAGS.CDDS_ITEM:
          if (View == View.List)
          {
            // if the entire row is selected

            RedrawIconIfSelected(ref m, ref cd, ref callWndProc);
          }
          break;

        case CUSTOMDRAW_STAGE_FLAGS.CDDS_POSTPAINT | CUSTOMDRAW_STAGE_FLAGS.CDDS_ITEM | CUSTOMDRAW_STAGE_FLAGS.CDDS_SUBITEM:
          // Subitem 0 is the first column, the one holding the icon.
          if (cd.subItem == 0) // if the entire row is selected
          {
            RedrawIconIfSelected(ref m, ref cd, ref callWndProc);
          }
          break;
      }
    }

    protected override void WndProc(ref Message m)
    {
      IntPtr hwnd = this.Handle;  // call to force a handle so that InvokeRequest works

      IntPtr hwndMessage = m.HWnd;
      bool callWndProc = true;
      switch (m.Msg)
      {
        case OCM_NOTIFY:
        case WM_NOTIFY:
          // Only the header is read first, so the larger structure is marshalled just for
          // NM_CUSTOMDRAW.
          NMHDR hdr = (NMHDR)m.GetLParam(typeof(NMHDR));
          switch (hdr.code)
          {
            case NM_CUSTOMDRAW:

              NMLVCUSTOMDRAW cd = (NMLVCUSTOMDRAW)m.GetLParam(typeof(NMLVCUSTOMDRAW));
              HandleCustomDraw(ref m, ref cd, ref callWndProc);
              break;
          }
          break;
      }

      // When a handler clears callWndProc, the m.Result it set is the whole reply.
      if (callWndProc)
        base.WndProc(ref m);
    }

    /// <summary>
    /// This guy makes it so that label edits from the item selection event don't occur. For some reason, the
    /// item selection event happens first, and so a label edit state comes up when the click happens. This also works
    /// for any sort of click. There is no such thing in the regular ListView class. 
    /// </summary>
    /// <param name="e"></param>
    protected override void OnAfterLabelEdit(LabelEditEventArgs e)
    {
      base.OnAfterLabelEdit(e);
      _cancelNextLabelEdit = true;
    }

    /// <summary>
    /// This guy makes it so that label edits from the item selection event don't occur. For some reason, the
    /// item selection event happens first, and so a label edit state comes up when the click happens. This also works
    /// for any sort of click. There is no such thing in the regular ListView class. 
    /// </summary>
    /// <param name="e"></param>
    protected override void OnBeforeLabelEdit(LabelEditEventArgs e)
    {
      // A set flag cancels exactly one edit and skips the BeforeLabelEdit handlers. The flag is
      // always cleared here, so the following edit proceeds.
      e.CancelEdit = _cancelNextLabelEdit;
      if (!_cancelNextLabelEdit)
      {
        base.OnBeforeLabelEdit(e);
      }
      _cancelNextLabelEdit = false;
    }

    /// <summary>
    /// This guy makes it so that label edits from focus changes don't occur. Note that you don't need
    /// to override OnSelectedItemChanged for some reason, or the item seleciton stuff, to get this one to work. There's
    /// just no such thing as this class in a regular ListView.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnEnter(EventArgs e)
    {
      base.OnEnter(e);
      // Entering the control arms the flag, so the first edit request after gaining focus is
      // cancelled.
      _cancelNextLabelEdit = true;
    }

    protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
    {
      base.OnItemSelectionChanged(e);
      // A selection change disarms the flag, so an edit following it is allowed.
      _cancelNextLabelEdit = false;
    }
  }
}
