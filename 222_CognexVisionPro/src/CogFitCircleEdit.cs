using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro
{
  /// <summary>
  /// Obsolete wrapper that hosts the circle-fit ActiveX editor; it relays the editor's Resize event
  /// through CogFitCircleEditEventMulticaster, as CogFitEllipseEdit does.
  /// </summary>
  [AxHost.ClsidAttribute("{0b7c58a2-d5a4-4bd1-b5c9-76f764aa04a0}"), DesignTimeVisible(true), DefaultEvent("Resize"), ToolboxItem(true), Obsolete("This class is obsolete.  Please use CogFitCircleEditV2 instead.")]
  public class CogFitCircleEdit : AxHost
  {
    public CogFitCircleEdit() : base("0b7c58a2-d5a4-4bd1-b5c9-76f764aa04a0")
    {
    }

    public event EventHandler Resize;

    protected override void CreateSink()
    {
      try
      {
        eventMulticaster = new CogFitCircleEditEventMulticaster(this);
        cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Interop.__CogFitCircleEdit));
      }
      catch (Exception)
      {
      }
    }

    protected override void DetachSink()
    {
      try
      {
        cookie.Disconnect();
      }
      catch (Exception)
      {
      }
    }

    protected override void AttachInterfaces()
    {
      try
      {
        ocx = (Interop.CogFitCircleEdit)GetOcx();
      }
      catch (Exception)
      {
      }
    }

    internal void RaiseOnResizeEvent(object sender, EventArgs e)
    {
      if (Resize != null)
        Resize(sender, e);
    }

    private Cognex.VisionPro.Interop.CogFitCircleEdit ocx = null;
    CogFitCircleEditEventMulticaster eventMulticaster = null;
    AxHost.ConnectionPointCookie cookie = null;
  }
}
