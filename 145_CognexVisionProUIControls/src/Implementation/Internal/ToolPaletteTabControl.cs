using System.Runtime.InteropServices;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Tab control for the tool palette that enlarges its page area.
	/// </summary>
	public class ToolPaletteTabControl : CustomTabControl
  {
    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
      // The page rectangle is widened by 6 and heightened by 5 before the default handling. The
      // change is made in place in LParam.
      if (m.Msg == (int) Msgs.TCM_ADJUSTRECT)
      {
        RECT rc = (RECT)m.GetLParam(typeof(RECT));
        rc.Left -= 3;
        rc.Right += 3;
        rc.Top -= 2;
        rc.Bottom += 3;
        Marshal.StructureToPtr(rc, m.LParam, true);
      }
      base.WndProc(ref m);
    }
  }
}
