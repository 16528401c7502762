namespace Cognex.VisionPro.CalibFix
{
  /// <summary>
  /// Summary description for CogFixtureNPointEditEventMulticaster.
  /// </summary>
  public class CogFixtureNPointEditEventMulticaster : Cognex.VisionPro.Interop.__CogFixtureNPointEdit
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="parent"></param>
    public CogFixtureNPointEditEventMulticaster(CogFixtureNPointToNPointEdit parent)
    {
      // The parent must be non-null: nothing checks it here, and every later Resize call
      // dereferences it to raise the event.
      this.parent = parent;
    }

    #region __CogFixtureNPointEdit Members

    /// <summary>
    /// Multicaster for resize event
    /// </summary>
    public virtual void Resize() 
    { 
      System.EventArgs args = new System.EventArgs();
      parent.RaiseOnResizeEvent(parent,args); 
    }

    #endregion

    private CogFixtureNPointToNPointEdit parent;
  }
}
