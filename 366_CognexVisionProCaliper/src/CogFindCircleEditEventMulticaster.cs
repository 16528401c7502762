using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Caliper
{
  /// <summary>
  /// <para>
  ///   A multicaster of events of type <see cref="Cognex.VisionPro.Interop.__CogFindCircleEdit"/> 
  ///   to events of type <see cref="CogFindCircleEdit"/>.
  /// </para>
  /// </summary>
  public class CogFindCircleEditEventMulticaster : Cognex.VisionPro.Interop.__CogFindCircleEdit
  {
    /// <summary>
    ///  Construct an instance of class CogFindCircleEditEventMulticaster
    ///  given an object of type <see cref="CogFindCircleEdit"/>
    /// </summary>
    /// <param name="parent">An object of type <see cref="CogFindCircleEdit"/> to which the events are to be multicast.</param>
    public CogFindCircleEditEventMulticaster(CogFindCircleEdit parent)
    {
      // The parent is kept for the life of this object and must be non-null by the time Resize is
      // called, because Resize dereferences it without a check.
      this.parent = parent;
    }

    /// <summary>
    ///  Private pointer to the object of type CogFindCircleEdit from which the event initiated.
    /// </summary>
    private CogFindCircleEdit parent;

    /// <summary>
    ///  Multicast the Resize event to all hooked event listeners.
    /// </summary>
    public virtual void Resize()
    {
      System.EventArgs args = new System.EventArgs();
      // The parent, not this multicaster, is passed as sender, so listeners see the control itself
      // as the source.
      this.parent.RaiseOnResizeEvent(this.parent, args);
    }
  }
}
