using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.Common;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
  /// <summary>
  /// Edits the input region of a property-sheet OCRMax expression on the display. Each accepted
  /// change is sent to the sensor, and a cancel restores the arguments saved when the edit started.
  /// </summary>
  internal class OcrMaxRegionEditor
  {
    public delegate SolmetorDialogResult ShowConfirmation(string message, string title, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons buttons, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons icons);
    public delegate void ProcessArgumentUpdates();

    public OcrMaxRegionEditor(SolmetorInSight inSight, SolmetorInSightDisplay display, SolmetorCellLocation location)
    {
      this.InSight = inSight;
      this.Display = display;
      this.CellLocation = location;
      this.ShowCharacterSegments = true;
      // Reads the cell using CellLocation, so CellLocation must be set on the line above first.
      this.Expression = GetInitialExpression();
    }

    #region Properties

    public ShowConfirmation ShowConfirmDialog { get; set; }

    public bool ShowCharacterSegments { get; set; }

    public ProcessArgumentUpdates ProcessArgUpdates { get; set; }

    /// <summary>
    /// Gets/sets the current InSight to retrieve cells, graphics, and font data from.
    /// </summary>
    public SolmetorInSight InSight
    {
      get { return this.mInSight; }
      set
      {
        if (this.mInSight != null)
          this.mInSight.ResultsChanged -= this.InSight_ResultsChanged;

        this.mInSight = value;

        if (this.mInSight != null)
          this.mInSight.ResultsChanged += this.InSight_ResultsChanged;
      }
    }

    /// <summary>
    /// Gets/sets the display upon which graphics are drawn.
    /// </summary>
    public SolmetorInSightDisplay Display { get; set; }

    /// <summary>
    /// Gets the current location from which cell and graphic data is retrieved.  
    /// </summary>
    public SolmetorCellLocation CellLocation { get; private set; }

    /// <summary>
    /// Gets the expression by which this dialog should operate.
    /// </summary>
    public string Expression { get; private set; }

    #endregion Properties

    #region Private helper functions

    /// <summary>
    /// Determines the initial expression that allow this object to calculate its other values.
    /// </summary>
    /// <returns>An expression that is equal to the expression that will exist when the dialog is open and configured.</returns>
    private string GetInitialExpression()
    {
      SolmetorCell cell;
      // If the cell location is -1,-1 then assume the property sheet.
      if (this.CellLocation.Row == -1 && this.CellLocation.Column == -1)
        cell = this.InSight.GetInternalIsp().Results.PropertySheetCell;
      else
        cell = this.InSight.GetInternalIsp().Results.Cells[this.CellLocation];

      return cell == null ? string.Empty : cell.Expression;
    }

    #endregion Private helper functions

    #region Public Methods

    /// <summary>
    /// Edits the model region for the current expression.  The operation is only valid for
    /// property sheet cells.  Only input regions can be edited.  
    /// Results are sent to the sensor as edits are completed..
    /// </summary>
    /// <param name="editComplete">A callback to notify when the edit is complete.</param>
    /// <exception cref="InvalidOperationException">Method called for a non-property sheet cell.</exception>
    public void EditInspectionRegion(EventHandler editComplete)
    {
      // Throws unless the location is the property sheet (-1,-1), because the graphic and edit
      // bounds below are fetched for that location only.
      if (this.CellLocation.Row != -1 || this.CellLocation.Column != -1)
        throw new InvalidOperationException("This operation is only valid from the property sheet.");

      this.mEditCompleteCallback = editComplete;
      this.mEditRegionGraphic = null;
      this.mOriginalRegionArguments = null;

      SolmetorGraphic graphic = this.InSight.Results.Graphics.GetDefaultGraphic(new SolmetorCellLocation(-1, -1));
      if (graphic == null)
      {
        // Every early exit still calls the completion callback, so the caller can clear its editor
        // reference.
        OnEditCompleted();
        return;
      }

      // Check whether edit graphic will remove references
      if (!this.OkToWipeReferences(graphic))
      {
        OnEditCompleted();
        return;
      }

      this.mEditRegionGraphic = Display.GetEditableGraphic((ISolmetorEditableGraphic)graphic);
      this.mEditRegionGraphic.EditBounds = this.Display.GetGraphicsEditBounds(new SolmetorCellLocation(-1, -1));
      this.mEditRegionGraphic.EditFlags = SolmetorEditFlags.MoveResize | SolmetorEditFlags.Rotation | SolmetorEditFlags.MaskArea;
      this.mOriginalRegionArguments = SaveRegionArguments(graphic);
      this.mSegmentGraphics = CreateSegmentGraphics();

      // The editable region is placed at index 0, and the read-only segment graphics follow it
      // from index 1.
      SolmetorEditableDisplayGraphic[] graphicsToAdd = new SolmetorEditableDisplayGraphic[mSegmentGraphics.Count + 1];
      graphicsToAdd[0] = mEditRegionGraphic;
      mSegmentGraphics.CopyTo(graphicsToAdd, 1);

      Display.EditInternalGraphics(graphicsToAdd, null, EditInspectionRegion_Changed, EditInspectionRegion_Completed);
    }

    /// <summary>
    /// Creates a collection of graphics that display the result segments based on the current settings.
    /// </summary>
    private List<SolmetorEditableDisplayGraphic> CreateSegmentGraphics()
    {
      List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
      if (!ShowCharacterSegments)
        return graphics;

      if (this.InSight == null || this.InSight.Results == null)
        return graphics;

      SolmetorFont font = (this.Display == null) ? null : this.Display.Controller.GetGraphicCellFont(this.CellLocation);
      SolmetorCell cell = this.InSight.Results.Cells[this.CellLocation];
      SolmetorGraphicCollection graphicCollection = this.InSight.Results.Graphics.GetCellGraphics(this.CellLocation);

      foreach (SolmetorGraphic graphic in graphicCollection)
      {
        SolmetorGraphicPolygon polygon = graphic as SolmetorGraphicPolygon;
        if (polygon != null)
        {
          switch (graphic.Id)
          {
            // Only polygons with these ids are drawn as segment overlays; they are shown read-only
            // and cannot be selected.
            case -7:
            case -6:
            case -5:
            case -4:
              {
                SolmetorDisplayablePolygon displayPoly = new SolmetorDisplayablePolygon(polygon, cell);
                displayPoly.EditFlags = SolmetorEditFlags.None;
                displayPoly.Selectable = false;
                displayPoly.Font = font;
                graphics.Add(displayPoly);
                break;
              }
          }
        }
      }
      return graphics;
    }

    /// <summary>
    /// Determines if the existing input argument references should be saved.  If a new
    /// graphic must be created, user is prompted whether existing references should 
    /// be saved.
    /// </summary>
    /// <param name="graphic">A graphic related to the inspection.</param>
    /// <returns>True if existing references are maintained or if its ok to overwrite 
    /// references.  False if the user decides to keep existing references.</returns>
    private bool OkToWipeReferences(SolmetorGraphic graphic)
    {
      try
      {
        bool enabled = RegionArguments.IsInputRegionDefinedWithConstantNumbers(this.InSight.GetInternalIsp().FunctionTable, this.Expression, graphic);
        if (enabled)
          return true;

        // Defaults to No, so without a confirm delegate the references are never overwritten.
        SolmetorDialogResult result = SolmetorDialogResult.No;
        if (this.ShowConfirmDialog != null)
          result = this.ShowConfirmDialog(InSightDisplay.AdjustingGraphicMayClearExpressions, InSightDisplay.Warning, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Warning);
        return (result == SolmetorDialogResult.Yes);
      }
      catch (Exception ex)
      {
        ExceptionHelper.Log(ex);
        // Any failure counts as a refusal, so the edit is abandoned rather than risking the
        // expressions.
        return false;
      }
    }

    /// <summary>
    /// Helper function to save the current region parameters for an expression.
    /// </summary>
    /// <param name="graphic">A graphic which will will be adjusted by the inspection.</param>
    /// <returns>An array of argument values to be saved and used to restore the 
    /// inspection to its previous state.</returns>
    private string[] SaveRegionArguments(SolmetorGraphic graphic)
    {
      try
      {
        return RegionArguments.GetInputRegionArguments(this.InSight.GetInternalIsp().FunctionTable, this.Expression, graphic);
      }
      catch (Exception ex)
      {
        ExceptionHelper.Log(ex);
        return null;
      }
    }

    private void RestoreRegionArguments(SolmetorGraphic graphic)
    {
      if (graphic == null)
        return;
      // Null when nothing was saved or saving failed; in that case nothing is restored.
      if (this.mOriginalRegionArguments == null)
        return;
      try
      {
        string func = RegionArguments.SetInputRegionArguments(this.InSight.GetInternalIsp().FunctionTable, this.Expression, graphic, this.mOriginalRegionArguments);
        this.InSight.GetInternalIsp().SendRunSingleRun(func, false, true);
        if (this.ProcessArgUpdates != null)
          this.ProcessArgUpdates();
      }
      catch (SolmetorCommunicationException)
      { }
      catch (Exception ex)
      {
        ExceptionHelper.Log(ex);
      }
    }

    #endregion Public Methods

    #region Event Handlers

    private void EditInspectionRegion_Changed(object sender, SolmetorEditEventArgs args)
    {
      if (this.mEditRegionGraphic == null)
        return;

      // If we can't see char segments, don't send new edit region.
      if (!this.ShowCharacterSegments)
        return;

      // Send new args to sensor.
      this.SendNewEditRegion(mEditRegionGraphic);
    }

    private void OnEditCompleted()
    {
      try
      {
        if (this.mEditCompleteCallback != null)
          this.mEditCompleteCallback(this, EventArgs.Empty);
      }
      finally
      {
        // Cleared even if the callback throws, so it runs at most once per edit.
        this.mEditCompleteCallback = null;
      }
    }

    private void EditInspectionRegion_Completed(object sender, SolmetorEditEventArgs args)
    {
      try
      {
        // Only send results if user commits changes.
        if (args.Accept)
        {
          this.SendNewEditRegion(mEditRegionGraphic);
        }
        else
        {
          if (this.mEditRegionGraphic != null)
            this.RestoreRegionArguments(this.mEditRegionGraphic.InSightGraphic);
        }
      }
      finally
      {
        // Clearing the segment list also stops InSight_ResultsChanged from redrawing the overlays
        // after the edit ends.
        this.mSegmentGraphics = null;
        this.mEditRegionGraphic = null;
        this.mOriginalRegionArguments = null;
      }

      // Invoke callback
      OnEditCompleted();
    }

    private void SendNewEditRegion(ISolmetorEditableDisplayGraphic graphic)
    {
      if (graphic == null)
        return;

      SolmetorFunction regionFunc = this.InSight.GetInternalIsp().FunctionTable.FindFunction(this.Expression);
      // Graphic index 1 of the expression's function is taken as the region argument to change.
      SolmetorFunctionGraphic regionGraphic = regionFunc.GetGraphic(1);
      this.InSight.GetInternalIsp().SendRunSingleChange(this.Expression, graphic.InSightGraphic, regionGraphic, false);
      if (this.ProcessArgUpdates != null)
        this.ProcessArgUpdates();
    }

    private void InSight_ResultsChanged(object sender, EventArgs e)
    {
      if (this.InSight == null)
        return;

      if (!this.ShowCharacterSegments)
        return;

      // Overlays are rebuilt only during an edit; they are removed and re-added so they follow the
      // latest results.
      if (this.mSegmentGraphics != null)
      {
        foreach (SolmetorEditableDisplayGraphic graphic in this.mSegmentGraphics)
        {
          this.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
        }
        mSegmentGraphics = CreateSegmentGraphics();
        foreach (SolmetorEditableDisplayGraphic graph in mSegmentGraphics)
        {
          this.Display.InteractiveGraphics.EditGraphicAdd(graph, false);
        }
      }
    }

    #endregion Event Handlers

    #region Private Member Variables

    private SolmetorInSight mInSight;
    private string[] mOriginalRegionArguments;
    private List<SolmetorEditableDisplayGraphic> mSegmentGraphics;
    private SolmetorEditableDisplayGraphic mEditRegionGraphic;
    private EventHandler mEditCompleteCallback;

    #endregion Private Member Variables
  }
}
