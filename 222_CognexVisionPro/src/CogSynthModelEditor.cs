using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro
{
  /// <summary>
  /// Wrapper that hosts the synthetic-model ActiveX editor; it relays the editor's file events through
  /// CogSynthModelEditorEventMulticaster, whose handlers may take over the editor's own action.
  /// </summary>
  [AxHost.ClsidAttribute("{921f246f-ffa8-4b93-b670-54cf4cd90715}"), DesignTimeVisible(true), ToolboxItem(true)]
  public class CogSynthModelEditor : AxHost
  {
    public CogSynthModelEditor() : base("921f246f-ffa8-4b93-b670-54cf4cd90715")
    {
    }

    public event CogSynthModelEditor_FileOpenEventHandler FileOpen;
    public event CogSynthModelEditor_FileSaveEventHandler FileSave;
    public event CogSynthModelEditor_FileSaveAsEventHandler FileSaveAs;

    protected override void CreateSink()
    {
      try
      {
        eventMulticaster = new CogSynthModelEditorEventMulticaster(this);
        cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Interop.__CogSynthModelEditor));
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
        ocx = (Interop.CogSynthModelEditor)GetOcx();
      }
      catch (Exception)
      {
      }
    }

    internal void RaiseOnFileOpen(object sender, CogSynthModelEditor_FileOpenEvent e)
    {
      if (FileOpen != null)
        FileOpen(sender, e);
    }

    internal void RaiseOnFileSave(object sender, CogSynthModelEditor_FileSaveEvent e)
    {
      if (FileSave != null)
        FileSave(sender, e);
    }

    internal void RaiseOnFileSaveAs(object sender, CogSynthModelEditor_FileSaveAsEvent e)
    {
      if (FileSaveAs != null)
        FileSaveAs(sender, e);
    }

    private Cognex.VisionPro.Interop.CogSynthModelEditor ocx = null;
    CogSynthModelEditorEventMulticaster eventMulticaster = null;
    AxHost.ConnectionPointCookie cookie = null;
  }
}
