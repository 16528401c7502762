using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro
{
  /// <summary>
  /// Obsolete wrapper that hosts the data-analysis ActiveX editor; it relays the editor's Resize event
  /// through CogDataAnalysisEditEventMulticaster, as CogFitEllipseEdit does.
  /// </summary>
  [AxHost.ClsidAttribute("{008562b1-8674-49e1-841c-67f97933f405}"), DesignTimeVisible(true), DefaultEvent("Resize"), ToolboxItem(true), Obsolete("This class is obsolete.  Please use CogDataAnalysisEditV2 instead.")]
  public class CogDataAnalysisEdit : AxHost
  {
    public CogDataAnalysisEdit() : base("008562b1-8674-49e1-841c-67f97933f405")
    {
    }

    public event EventHandler Resize;

    protected override void CreateSink()
    {
      try
      {
        eventMulticaster = new CogDataAnalysisEditEventMulticaster(this);
        cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Interop.__CogDataAnalysisEdit));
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
        ocx = (Interop.CogDataAnalysisEdit)GetOcx();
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

    private Cognex.VisionPro.Interop.CogDataAnalysisEdit ocx = null;
    CogDataAnalysisEditEventMulticaster eventMulticaster = null;
    AxHost.ConnectionPointCookie cookie = null;
  }
}
