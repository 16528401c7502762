using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Undo state associated with any cell tag modification [Undo].
  /// </summary>
  /// <remarks>Instantiated during tag changes and added to the SolmetorCellView's
  /// Undo buffer via the UndoHandler.
  /// </remarks>
  [System.Runtime.InteropServices.GuidAttribute("FC9CDDED-7863-4803-B169-5B560FE6D1D1")]
  public class UndoCellTagsAction : UndoAction, IUndoAction
  {
    #region Member Declarations
    /// <summary>
    /// The range starts empty so that the first Union in the first constructor takes on the first
    /// tag's range.
    /// </summary>
    private readonly SolmetorCellRange m_CellRange = SolmetorCellRange.Empty;
    private SolmetorIspClient m_Isp; 
    private SolmetorCellTagCollection m_NewCellTags;
    private String m_Password;
    private byte[] m_OldState;
    private byte[] m_NewState;
    private string m_Text;
    #endregion
    #region Public Methods
    /// <summary>
    /// Initializes a new instance of the UndoCellTagsAction class.
    /// </summary>
    /// <param name="isp">An instance of the SolmetorIspClient class.</param>
    /// <param name="tags">The new tag states to be associated with this
    /// undo state.</param>
    /// <param name="text">Label associated with the undo command to be
    /// visible in the associated 'Undo' combo box.</param>
    public UndoCellTagsAction(SolmetorIspClient isp, SolmetorCellTagCollection tags,
      String text)
    {
      m_Isp = isp;
      m_NewCellTags = tags;
      // The affected range is the union of all tag ranges; with no tags it stays empty.
      for (int i = 0; i < tags.Count; i++)
      {
        m_CellRange = SolmetorCellRange.Union(m_CellRange, tags[i].CellRange);
      }
      m_Text = text;
    }

    /// <summary>
    /// This overload takes an explicit range and a password that Do uses to set or clear
    /// protection.
    /// </summary>
    public UndoCellTagsAction(SolmetorIspClient isp, SolmetorCellRange cellRange,
      SolmetorCellTagCollection tags, String password,
      String text)
    {
      m_Isp = isp;
      m_NewCellTags = tags;
      m_Password = password;
      m_CellRange = cellRange;
      m_Text = text;
    }
    #endregion
    #region IUndoAction Members
    /// <summary>
    /// The two snapshots are null until SaveState and Do have run, so the cost rises as the action
    /// is used.
    /// </summary>
    public Int32 Cost { get { return 128 + UndoAction.CostOf(m_NewCellTags)
      + UndoAction.CostOf(m_OldState) + UndoAction.CostOf(m_NewState); } }

    /// <summary>
    /// Gets the display string that represents the base action without arguments.
    /// </summary>
    public String Text
    {
      get
      {
        return m_Text;
      }
    }

    /// <summary>
    /// Save the original values being changed.
    /// </summary>
    public void SaveState()
    {
      // This must come before Do, because Do changes the cells that this snapshot captures.
      m_OldState = m_Isp.UndoHandler.SendBackupCopy(m_CellRange);
    }

    /// <summary>
    /// Performs the action being undone.
    /// </summary>
    public void Do()
    {
      m_Isp.TagHandler.SendTagsAndGetNewResults(m_NewCellTags);

      // A null password leaves protection unchanged, an empty one clears it, and any other value
      // sets it.
      if (m_Password != null)
      {
        if (m_Password.Length > 0)
        {
          m_Isp.SetIPProtect(m_CellRange, m_Password);
        }
        else
        {
          m_Isp.ClearIPProtect(m_CellRange);
        }
      }

      // The state after the edit is captured here, so Redo replays this snapshot instead of
      // sending the tags and password again.
      m_NewState = m_Isp.UndoHandler.SendBackupCopy(m_CellRange);
    }

    /// <summary>
    /// Restores the executed action.
    /// </summary>
    public void Redo()
    {
      m_Isp.SendRestorePaste(m_CellRange, m_NewState);
    }

    /// <summary>
    /// Restores the original values.
    /// </summary>
    public void Undo()
    {
      m_Isp.SendRestorePaste(m_CellRange, m_OldState);
    }
    #endregion
  }
}
