using System;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Undo state associated with a "Clear OPC Tags" command.
  /// </summary>
  /// <remarks>Instantiated during Clear-OPC tags command and added 
  /// to the SolmetorCellView's Undo buffer via the UndoHandler.
  /// </remarks>
  internal class UndoClearOpcTagsAction : UndoAction, IUndoAction
  {
    private readonly UndoClearOpcTagsHelper m_TagHelper;
    private SolmetorCellRange m_CellRange;

    /// <summary>
    /// 128 is added on top of the helper's own cost, which already includes a base of 128.
    /// </summary>
    public Int32 Cost { get { return 128 + m_TagHelper.Cost; } }

    /// <summary>
    /// Initializes a new instance of the UndoClearOpcTagsAction class.
    /// </summary>
    /// <param name="isp">InSight client connection.</param>
    /// <param name="cellRange">Selected range to clear</param>
    internal UndoClearOpcTagsAction(SolmetorIspClient isp, SolmetorCellRange cellRange)
    {
      // The helper records the tagged cells now, at construction, which is why SaveState has
      // nothing left to do.
      m_CellRange = cellRange;
      m_TagHelper = new UndoClearOpcTagsHelper(isp, cellRange);
    }

    /// <summary>
    /// Gets the display string that represents the base action without arguments.
    /// </summary>
    public String Text
    {
      get 
      {
        return (String.Format(Resources.InSight.UndoActionClearOPCTags, m_CellRange.ToString()));
      }
    }

    /// <summary>
    /// Save the original values being changed.
    /// </summary>
    public void SaveState()
    {}

    /// <summary>
    /// Performs the action being undone.
    /// </summary>
    public void Do()
    {
      Redo();
    }

    /// <summary>
    /// Restores the executed action.
    /// </summary>
    public void Redo()
    {
      m_TagHelper.Redo();
    }
    
    /// <summary>
    /// Restores the original values.
    /// </summary>
    public void Undo()
    {
      m_TagHelper.Undo();
    }
  }
}
