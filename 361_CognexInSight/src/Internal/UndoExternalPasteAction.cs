using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Cognex.InSight.Graphic;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Undo handler for externally pasted to SOLMETOR cells (i.e. clipboard via Ctrl-V or drag and drop)
  /// </summary>
  internal class UndoExternalPasteAction : UndoAction, IUndoAction
  {
    private readonly SolmetorIspClient mIspClient;
    private readonly Dictionary<SolmetorCellLocation, UndoExternalPasteData> mPasteData;
    private readonly CellRangeBackup mBackup;

    /// <summary>
    /// Initializes a new instance of the <see cref="UndoExternalPasteAction"/> class.
    /// </summary>
    /// <param name="isp">The ISP.</param>
    /// <param name="pasteData">The paste data.</param>
    internal UndoExternalPasteAction(SolmetorIspClient isp,
      IEnumerable<KeyValuePair<SolmetorCellLocation, UndoExternalPasteData> > pasteData)
    {
      this.mIspClient = isp;
      // The pairs are copied into a dictionary, so a repeated location throws an exception here.
      mPasteData = pasteData.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
      mBackup = new CellRangeBackup(isp);
    }

    private SolmetorCellRange GetPasteRange()
    {
      var cellLocations = CellLocations.ToList();
      // With no paste data the range is empty, and both the label and the backup use that empty
      // range.
      if (cellLocations.Count == 0)
        return SolmetorCellRange.Empty;
      var pasteRange = new SolmetorCellRange(cellLocations.First());
      // The range is the bounding box of all pasted cells, so cells that were not pasted but lie
      // between them are backed up as well.
      foreach (var location in CellLocations.Skip(1))
        pasteRange = SolmetorCellRange.Union(pasteRange, location);
      return pasteRange;
    }

    private IEnumerable<SolmetorCellLocation> CellLocations
    {
      get { return mPasteData.Select(kvp => kvp.Key); }
    }

    private IEnumerable<UndoExternalPasteData> SourceData
    {
      get { return mPasteData.Select(kvp => kvp.Value); }
    }

    /// <summary>
    /// Size (in bytes) of the undo action
    /// </summary>
    public Int32 Cost
    {
      // Each pasted string is counted, plus the backup cost.
      get { return BaseCost + mBackup.Cost + SourceData.Sum(data => CostOf(data.Value)); }
    }

    /// <summary>
    /// Gets the text.
    /// </summary>
    /// <value>The text.</value>
    public string Text
    {
      get
      {
        var pasteRange = GetPasteRange();
        return String.Format(Resources.InSight.UndoActionPaste, pasteRange.ToString());
      }
    }

    /// <summary>
    /// Saves the undo state.
    /// </summary>
    public void SaveState()
    {
        var pasteRange = GetPasteRange();
        mBackup.Backup(pasteRange);
    }

    /// <summary>
    /// Writes the pasted values into their cells.
    /// </summary>
    public void Do()
    {
      var updateData = mPasteData.Select(kvp => new
        {
          CellLocation = kvp.Key,
          Expression = kvp.Value.ToInSightExpression(this.mIspClient)
        })
        .ToList();
      for (var index = 0; index < updateData.Count; index++)
      {
        try
        {
          // Results are refreshed only after the last write, so a paste of many cells costs one
          // refresh.
          var refreshResults = (index == (updateData.Count - 1));
          this.mIspClient.SetExpression(updateData[index].CellLocation, updateData[index].Expression, refreshResults);
        }
        catch (Exception)
        {
          // A failure stops the rest of the paste, and cells already written stay changed until
          // Undo is run.
          throw;
        }
      }
    }
    /// <summary>
    /// Restores the executed action.
    /// </summary>
    public void Redo()
    {
      Do();
    }
    /// <summary>
    /// Restores the original values.
    /// </summary>
    public void Undo()
    {
      mBackup.Restore();
    }
  }
}
