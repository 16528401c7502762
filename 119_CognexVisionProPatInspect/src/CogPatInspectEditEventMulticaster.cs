/*
 * Relays resize notifications from the interop edit base type to the owning CogPatInspectEdit,
 * which raises its resize event.
 */
using System;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Interop.PatInspect;
using System.Security.Permissions;

namespace Cognex.VisionPro.PatInspect
{
public class CogPatInspectEditEventMulticaster : Cognex.VisionPro.Interop.__CogPatInspectEdit
  {
  private PatInspect.CogPatInspectEdit parent;
    public CogPatInspectEditEventMulticaster(CogPatInspectEdit parent):base()
      {
        this.parent=parent;
      }
      public virtual void Resize()
      {    
        System.EventArgs args = new System.EventArgs();
        // The parent is passed as the sender, so handlers see the edit control rather than this
        // relay.
        parent.RaiseOnResizeEvent(parent, args);
      }
  }
}
