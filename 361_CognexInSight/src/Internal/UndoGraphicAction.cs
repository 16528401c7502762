using System;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Internal
{
  internal class UndoGraphicAction : UndoAction, IUndoAction
  {
    private readonly SolmetorIspClient m_Isp;
    private SolmetorCellLocation m_Cell;
    private readonly String m_Expression;
    private readonly SolmetorGraphic m_Graphic;
    private readonly SolmetorFunctionGraphic m_GraphicDescription;
    private Byte[] m_BackupCell;
    private Byte[] m_NewCell;
    
    /// <summary>
    /// Size (in bytes) of the undo action
    /// </summary>
    public Int32 Cost { get { return 128 + UndoAction.CostOf(m_BackupCell) + UndoAction.CostOf(m_NewCell); } }

    internal UndoGraphicAction(SolmetorIspClient isp, string expr, SolmetorGraphic graphic, SolmetorFunctionGraphic graphicDescription)
    {
      m_Isp = isp;
      m_Expression = expr;
      m_Graphic = graphic;
      m_GraphicDescription = graphicDescription;
        // The target cell is taken from the graphic, so graphic must not be null.
        m_Cell = graphic.CellLocation;
    }
    internal UndoGraphicAction(SolmetorIspClient isp, SolmetorGraphic graphic) : this(isp, null, graphic, null) { }

    /// <summary>
    /// Gets the display string that represents the base action without arguments.
    /// </summary>
    public string Text
    {
      get { return String.Format(Resources.InSight.UndoActionGraphicChange, m_Cell.ToString()); }
    }

    /// <summary>
    /// Saves the undo state.
    /// </summary>
    public void SaveState()
    {
      m_BackupCell = m_Isp.UndoHandler.SendBackupCopy(new SolmetorCellRange(m_Cell));
    }

    /// <summary>
    /// Applies the graphic change.
    /// </summary>
    public void Do()
    {
      // A run single change is used only when a description is given and its edit start is 0 or
      // more.
      if (( m_GraphicDescription != null ) && (m_GraphicDescription.EditStart >= 0))
        m_Isp.SendRunSingleChange(m_Expression, m_Graphic, m_GraphicDescription, true);
      else
        m_Isp.SetEditGraphic(m_Graphic);       

      // After-state is captured only if undo is available; otherwise m_NewCell stays null and Redo
      // pastes null.
      if (UndoHandler.CanUndo(m_Isp))
        m_NewCell = m_Isp.UndoHandler.SendBackupCopy(new SolmetorCellRange(m_Cell));
    }

    /// <summary>
    /// Redoes this instance.
    /// </summary>
    public void Redo()
    {
      m_Isp.SendPaste(new SolmetorCellRange(m_Cell), m_NewCell);
    }

    /// <summary>
    /// Undoes this instance.
    /// </summary>
    public void Undo()
    {
      // Undo pastes the snapshot taken in SaveState back into the same single cell.
      m_Isp.SendPaste(new SolmetorCellRange(m_Cell), m_BackupCell);
    }
  }
}
