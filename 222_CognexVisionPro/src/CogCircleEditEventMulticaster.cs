/*
 * Relays each Change callback to its CogCircleEdit, which then raises its own change event.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro { 
public class CogCircleEditEventMulticaster : __CogCircleEdit { 
  private CogCircleEdit parent;
  public CogCircleEditEventMulticaster( CogCircleEdit parent ) {
    this.parent = parent;
  }

  public virtual void Change() { 
    EventArgs e = new EventArgs();
    // The parent, not this relay, is passed as the sender.
    parent.RaiseOnChange( parent, e ); 
  }
}
}
