namespace Cognex.VisionPro.CalibFix
{
  /// <summary>
  /// Summary description for CogCalibNPointEditEventMulticaster.
  /// </summary>
  public class CogCalibNPointEditEventMulticaster : Cognex.VisionPro.Interop.__CogCalibNPointEdit
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="parent"></param>
    public CogCalibNPointEditEventMulticaster(CogCalibNPointToNPointEdit parent)
    {
      this.parent = parent;
    }

    #region __CogCalibNPointEdit Members

    /// <summary>
    /// Multicaster for resize event
    /// </summary>
    public virtual void Resize() 
    { 
      System.EventArgs args = new System.EventArgs();
      // The sender is the hosting control rather than this adapter, and empty event arguments are
      // sent because the native notification carries no data.
      parent.RaiseOnResizeEvent(parent,args); 
    }

    #endregion

    private CogCalibNPointToNPointEdit parent;
  }
}
