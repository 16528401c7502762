/*
 * Relays each Change callback to its CogRectangleAffineEdit, which raises the change event itself.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro { 
public class CogRectangleAffineEditEventMulticaster : __CogRectangleAffineEdit { 
  private CogRectangleAffineEdit parent;
  public CogRectangleAffineEditEventMulticaster( CogRectangleAffineEdit parent ) {
    this.parent = parent;
  }

  public virtual void Change() { 
    // Listeners get empty EventArgs, so the parent passed as sender is the only detail they
    // receive.
    EventArgs e = new EventArgs();
    parent.RaiseOnChange( parent, e ); 
  }
}
}
