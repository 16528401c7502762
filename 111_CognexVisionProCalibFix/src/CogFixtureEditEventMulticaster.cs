namespace Cognex.VisionPro.CalibFix
{
  /// <summary>
  /// Summary description for CogFixtureEditEventMulticaster.
  /// </summary>
  public class CogFixtureEditEventMulticaster : Cognex.VisionPro.Interop.__CogFixtureEdit
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="parent"></param>
    public CogFixtureEditEventMulticaster(CogFixtureEdit parent)
    {
      this.parent = parent;
    }

    #region __CogFixtureEdit Members

    /// <summary>
    /// Multicaster for resize event
    /// </summary>
    public virtual void Resize()
    {
      System.EventArgs args = new System.EventArgs();
      // The hosting control, not this adapter, is passed as sender, so handlers see the control
      // itself as the source.
      parent.RaiseOnResizeEvent(parent, args);
    }

    #endregion

    private CogFixtureEdit parent;
  }
}
