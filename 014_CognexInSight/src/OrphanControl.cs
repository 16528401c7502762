using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.Implementation;

namespace Cognex.InSight
{
/// <summary>
/// Represents a control that has no parent or owner.
/// </summary>
[ComVisible (false)]
public class OrphanControl : Control
{
  /// <summary>
  /// The parent to the control.
  /// </summary>
  public static Control MainControl = null;

  /// <summary>
  /// Initializes a new instance of the <see cref="OrphanControl"/> class.
  /// </summary>
  public OrphanControl()
  {
    // Reading Handle forces the window to be created in the constructor; this is skipped when
    // running on CE.
    if (!TelvarenNativeMethods.IsCE)
    {
      // force creation of handle without it returning in dll entry point thread
      IntPtr unused = this.Handle;
    }
  }
  
  /// <summary>
  /// Creates an instance of the <see cref="OrphanControl"/> class.
  /// </summary>
  /// <returns>A new instance of the <see cref="OrphanControl"/> class.</returns>
  public static OrphanControl CreateInstance()
  {
    OrphanControl oc = new OrphanControl ();
    return oc;
  }
}
}
