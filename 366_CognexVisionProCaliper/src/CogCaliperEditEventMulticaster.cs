using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Caliper
{
  /// <summary>
  /// <para>
  ///   A multicaster of events of type <see cref="Cognex.VisionPro.Interop.__CogCaliperEdit"/> 
  ///   to events of type <see cref="CogCaliperEdit"/>.
  /// </para>
  /// </summary>
  public class CogCaliperEditEventMulticaster : Cognex.VisionPro.Interop.__CogCaliperEdit
  {
    /// <summary>
    ///  Construct an instance of class CogCaliperEditEventMulticaster
    ///  given an object of type <see cref="CogCaliperEdit"/>
    /// </summary>
    /// <param name="parent">An object of type <see cref="CogCaliperEdit"/> to which the events are to be multicast.</param>
    public CogCaliperEditEventMulticaster(CogCaliperEdit parent)
    {
      // Must be non-null by the time Resize runs, because Resize dereferences it without a check.
      this.parent = parent;
    }

    /// <summary>
    ///  Private pointer to the object of type CogCaliperEdit from which the event initiated.
    /// </summary>
    private CogCaliperEdit parent;

    /// <summary>
    ///  Multicast the Resize event to all hooked event listeners.
    /// </summary>
    public virtual void Resize()
    {
      System.EventArgs args = new System.EventArgs();
      // The parent is passed as sender rather than this object, so handlers on the control see the
      // control as the source.
      this.parent.RaiseOnResizeEvent(this.parent, args);
    }
  }
}
