using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools {
  using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

  /// <summary>
  /// Tool manager that fits a circle through picked shapes. The user toggles circles and points on
  /// the display, and accepting with at least three selected adds the circle tool as one undoable
  /// step.
  /// </summary>
  public class CircleFromNPoints : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert {
    #region Constants
    private static readonly string CircleFromNPointsSnippetFile = "EasyBuilder\\CircleFromNPoints.cxd";
    #endregion

    #region Public Methods
    #region Overrides of EasyBuilderMgrBase
    /// <summary>
    /// Offered for every family except GenericInspection and In4000.
    /// </summary>
    public override bool IsSupportedFamily(EasyBuilderFamily family) => (family != EasyBuilderFamily.GenericInspection) && (family != EasyBuilderFamily.In4000);

    public override int SortId => 11700;


    public override string Instructions => EZBuilderView.CircleFromNPointsInstructions;


    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <value>The description.</value>
    public override string Description => EZBuilderView.CircleFromNPointsDescription;


    /// <summary>
    /// Gets the name of the groups this belongs to
    /// </summary>
    /// <value>The group.</value>
    public override string[] Groups => new[] { EZBuilderView.GeometryTools };


    /// <summary>
    /// Gets the name of the task.
    /// </summary>
    /// <value>The name of the task.</value>
    public override string Name =>  EZBuilderView.CircleFromNPoints;


    /// <summary>
    /// Gets the Browse name of the task.
    /// </summary>
    /// <value>The Browse name of the task.</value>
    public override string BrowseName => "Geometry Tools|Circle From N Points";


    /// <summary>
    /// Gets the guids.
    /// </summary>
    /// <value>The guids.</value>
    protected override IEnumerable<Guid> Guids { get { yield return EzToolGuids.Geometry.CirleFromNPoints; } }


    /// <summary>
    /// Gets the index.
    /// </summary>
    /// <value>The index.</value>
    protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.CircleFromNPoints;


    /// <summary>
    /// Adds the tool.
    /// </summary>

    public override void AddTool() {
      // The candidate list must exist before the results handler is attached, since
      // UpdateEditGraphics does nothing while mEditGraphics is null.
      mEditGraphics = GetGraphics();
      mSelectedGraphics.Clear();
      EZSystem.ResultsChanged += EzSystemResultsChanged;
      // LineFromNPointsCompleted is the completion callback for this circle tool despite its name.
      EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged, LineFromNPointsCompleted);
    }


    /// <summary>
    /// Gets the graphics.
    /// </summary>
    /// <returns>List&lt;SolmetorEditableDisplayGraphic&gt;.</returns>
    private List<SolmetorEditableDisplayGraphic> GetGraphics() {
      var graphics = new List<SolmetorEditableDisplayGraphic>();
      // Circles found in the source image; any that match a circle output of an existing tool are
      // dropped below, so the same shape is not offered twice.
      var foundGraphics = EZSystem.FindCircles(SourceImage);
      foreach (var tool in EZSystem.Tools) {
        // Fixture outputs are added with no shape filter, unlike the outputs below, which are
        // limited to circles and points.
        foreach (var output in tool.FixtureOutputs) {
          var graphic = output.GetGraphic(EZSystem.InSight.Results.Cells);
          if (graphic == null) {
            continue;
          }
          graphic.Color = UnselectedColor;
          graphic.SelectedColor = SelectedColor;
          graphic.EditBounds = EditBounds;
          graphics.Add(graphic);
        }
        var outputs = tool.GetOutputs();
        foreach (var output in outputs) {
          if (output.Shape != EasyEditShapes.Circle && output.Shape != EasyEditShapes.Point) {
            continue;
          }
          var graphic = output.GetGraphic(EZSystem.InSight.Results.Cells);
          if (graphic == null) {
            continue;
          }
          graphic.Color = UnselectedColor;
          graphic.SelectedColor = SelectedColor;
          graphic.EditBounds = EditBounds;
          var circle = graphic as SolmetorDisplayableCircle;
          if (circle != null) {
            var newCircle = circle;
            // Walks backwards so RemoveAt does not skip the element that shifts into the freed
            // index. Every similar found circle is removed, not just the first.
            for (var i = foundGraphics.Count - 1; i >= 0; i--) {
              var foundCircle = foundGraphics[i] as SolmetorDisplayableCircle;
              if (!MeasureDistance.CirclesAreSimilar(newCircle, foundCircle)) {
                continue;
              }

              foundGraphics.RemoveAt(i);
            }
          }
          graphics.Add(graphic);
        }
      }
      // Found circles go after the tool outputs, so existing tool results come first in the list.
      graphics.AddRange(foundGraphics);
      return graphics;
    }


    /// <summary>
    /// Ezs the system results changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    void EzSystemResultsChanged(object sender, EventArgs e) {
      if (EZSystem != null) {
        // During live acquisition the candidates are only cleared and are not rebuilt until a
        // later results change.
        if (EZSystem.InSightLiveAcquisition) {
          ClearEditGraphics();
          return;
        }
        UpdateEditGraphics();
      }
    }


    /// <summary>
    /// Clears the edit graphics.
    /// </summary>
    void ClearEditGraphics() {
      if (mEditGraphics == null) {
        return;
      }
      // Clearing also drops the selection, because the selected objects belong to the list that is
      // being replaced.
      mSelectedGraphics.Clear();
      EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
      foreach (var graphic in mEditGraphics) {
        EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic);
      }
      mEditGraphics.Clear();
    }


    /// <summary>
    /// Updates the edit graphics.
    /// </summary>
    void UpdateEditGraphics() {
      // A null list means no edit is active, either before AddTool or after completion, so nothing
      // is rebuilt.
      if (mEditGraphics == null) {
        return;
      }
      ClearEditGraphics();
      mEditGraphics = GetGraphics();
      foreach (var graphic in mEditGraphics) {
        EZSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, false);
      }
    }


    public override bool SupportsImageInput => true;


    /// <summary>
    /// Handle the source image changed event.
    /// </summary>
    protected override void OnSourceImageChanged() {
      base.OnSourceImageChanged();
      UpdateEditGraphics();
    }


    /// <summary>
    /// Called when [graphic changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="SolmetorEditEventArgs"/> instance containing the event data.</param>
    private void OnGraphicChanged(object sender, SolmetorEditEventArgs e) {
      if (e.Value is SolmetorEditableDisplayGraphic) {
        var graphic = e.Value as SolmetorEditableDisplayGraphic;
        if (mSelectedGraphics.Contains(graphic)) {
          mSelectedGraphics.Remove(graphic);
          if (graphic != null) graphic.Color = UnselectedColor;
          // Setting the focus graphic to null forces a redraw so the colour change shows.
          EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null); // refresh the screen
        } else {
          if (graphic != null) graphic.Color = SelectedColor;
          EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null); // refresh the screen
          mSelectedGraphics.Add(graphic);
          // At most ten shapes stay selected. Picking an eleventh deselects the oldest pick, so
          // ten picks followed by one more still leaves ten.
          if (mSelectedGraphics.Count > 10) {
            var removeGraphic = mSelectedGraphics[0];
            mSelectedGraphics.Remove(removeGraphic);
            if (removeGraphic != null) removeGraphic.Color = UnselectedColor;
          }
        }
      }
    }


    /// <summary>
    /// Handles the <see cref="E:Completed" /> event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="SolmetorEditEventArgs"/> instance containing the event data.</param>
    private void LineFromNPointsCompleted(object sender, SolmetorEditEventArgs e) {
      // Unsubscribed first so a results change during the undo add cannot rebuild the candidates.
      EZSystem.ResultsChanged -= EzSystemResultsChanged;
      // Three is the fewest shapes that fix a circle. With fewer, or on cancel, nothing is added,
      // but the edit still ends.
      if (e.Accept && (mSelectedGraphics.Count >= 3)) {
        var inputRanges = EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation, mSelectedGraphics, false);
        for (int i = 0; i < inputRanges.Length; i++) {
          // Each input range is widened to two columns.
          inputRanges[i].Columns = 2;
        }
        // The tag stays in English when EnglishOnlyTags is set, and is localised otherwise.
        var operationName = EZSystem.EnglishOnlyTags ? "Circle" : EZBuilderView.Circle;
        EZSystem.AddUndo(new UndoToolAdd(EZSystem, CircleFromNPointsSnippetFile, operationName) { SourceImageCellLocation = SourceImageCellLocation, InputRanges = inputRanges});
      }

      // Nulling the list stops later image or results changes from re-adding edit graphics.
      mEditGraphics = null;
      FireEditComplete();
    }


    /// <summary>
    /// Gets the bitmap.
    /// </summary>
    /// <param name="large">if set to <c>true</c> [large].</param>
    /// <returns>Bitmap.</returns>
    public override Bitmap GetBitmap(bool large) => large ? IconResources.ezbv_crclfromNpts_32 : IconResources.ezbv_crclfromNpts_16;

    /// <summary>
    /// Gets the group bitmap.
    /// </summary>
    /// <param name="large">if set to <c>true</c> [large].</param>
    /// <returns>Bitmap.</returns>
    public override Bitmap GetGroupBitmap(bool large) => large ? IconResources.visiontools_Geometry_32 : IconResources.visiontools_Geometry_16;


    /// <summary>
    /// Creates the backup.
    /// </summary>
    /// <param name="tool">The tool.</param>
    /// <returns>IEasyBuilderToolRestore.</returns>
    public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool) {
      return new EasyBuilderToolBackup(EZSystem, tool, CircleFromNPointsSnippetFile);
    }
    #endregion
    #endregion

    #region Fields
    /// <summary>
    /// The edit graphics
    /// </summary>
    List<SolmetorEditableDisplayGraphic> mEditGraphics;

    /// <summary>
    /// The selected graphics
    /// </summary>
    readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();
    #endregion
  }
}
