using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Undo state for cell expression [Undo].
  /// </summary>
  /// <remarks>
  /// Instantiated during an expression change and added to the
  /// SolmetorCellView's Undo buffer via the UndoHandler.
  /// </remarks>
  [GuidAttribute("FFF233A4-F437-428F-9EBE-05C0760335C8")]
  public class UndoExpressionAction : UndoAction, IUndoAction
  {
    #region Member Declarations
    private readonly SolmetorIspClient m_Isp; 
    private readonly SolmetorCellLocation m_Cell;
    private string m_OldExpression;
    private readonly string m_NewExpression;
    private readonly string m_Text;
    #endregion
    #region Public Methods
    public UndoExpressionAction(SolmetorIspClient isp, SolmetorCellLocation cellLocation,
      String newExpression, string text)
    {
      this.m_Isp = isp;
      this.m_Cell = cellLocation;
      this.m_NewExpression = newExpression;
      this.m_Text = text;
    }
    public UndoExpressionAction(SolmetorIspClient isp, SolmetorCellLocation cellLocation, String newExpression)
      : this(isp, cellLocation, newExpression,
        String.Format(Resources.InSight.UndoActionExpression, cellLocation.ToString()))
    {}
    #endregion
    #region IUndoAction Members
    /// <summary>
    /// The cost includes the old expression only after SaveState has run.
    /// </summary>
    public Int32 Cost { get { return 128 + UndoAction.CostOf(m_OldExpression) + UndoAction.CostOf(m_NewExpression); } }

    /// <summary>
    /// Gets the display string that represents the base action without arguments.
    /// </summary>
    public virtual string Text
    {
      get
      {
        return this.m_Text;
      }
    }

    /// <summary>
    /// Save the original values being changed.
    /// </summary>
    public void SaveState()
    {
      // A missing cell is recorded as an empty expression, which Undo treats as an empty cell.
      this.m_OldExpression = "";
      SolmetorCell cell = m_Isp.Results.Cells[this.m_Cell];
      if (cell != null)
        this.m_OldExpression = cell.GetExpression();
    }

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
      m_Isp.SetExpression(this.m_Cell, this.m_NewExpression, false);
    }
    
    /// <summary>
    /// Restores the original values.
    /// </summary>
    public void Undo()
    {
      // When there was no earlier expression the cell is cleared, rather than having an empty
      // expression set on it.
      if (this.m_OldExpression.Length == 0)
      {
        m_Isp.UndoHandler.SendClear(new SolmetorCellRange(m_Cell));
      }
      else
      {
        m_Isp.SetExpression(this.m_Cell, this.m_OldExpression, false);
      }
    }
    #endregion
  }
}
