/*
 * Runs an interactive pick of one circle and one line on the display and, once the pick is
 * complete, records an undo-able tool add that loads the intersection snippet with the picked
 * graphics as inputs. AddTool builds the pickable graphics, subscribes to result, paint and mouse
 * events, and starts the display edit with OnGraphicChanged and CircleLineIntersectionCompleted as
 * callbacks. While one graphic is selected, the paint handler draws a guide line from it to the
 * mouse pointer. mEditGraphics being non-null marks an active edit; completion unsubscribes the
 * handlers and nulls it, so later result or image changes stop rebuilding the graphics.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools {
  using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

  public class CircleLineIntersection : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert {
    #region Constants
    /// <summary>
    /// Snippet path passed both to the undo tool add on completion and to CreateBackup.
    /// </summary>
    private static readonly string CircleLineIntersectionSnippetFile = "EasyBuilder\\CircleLineIntersection.cxd";
    #endregion

    #region Public Methods
    #region Overrides of EasyBuilderMgrBase
    /// <summary>
    /// Determines whether [is supported family] [the specified family].
    /// </summary>
    /// <param name="family">The family.</param>
    /// <returns><c>true</c> if [is supported family] [the specified family]; otherwise, <c>false</c>.</returns>
    public override bool IsSupportedFamily(EasyBuilderFamily family) => (family != EasyBuilderFamily.GenericInspection) && (family != EasyBuilderFamily.In4000);

    /// <summary>
    /// Gets the sort id.
    /// </summary>
    /// <value>The sort id.</value>
    public override int SortId => 11800;

    /// <summary>
    /// Should we show the OK button
    /// </summary>
    public override bool ShowOkButton => false;

    /// <summary>
    /// Gets the instructions.
    /// </summary>
    /// <value>The instructions.</value>
    public override string Instructions => EZBuilderView.CircleLineIntersectionInstructions;

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <value>The description.</value>
    public override string Description => EZBuilderView.CircleLineIntersectionDescription;

    /// <summary>
    /// Gets the name of the groups this belongs to
    /// </summary>
    /// <value>The group.</value>
    public override string[] Groups => new[] { EZBuilderView.GeometryTools };

    /// <summary>
    /// Gets the name of the task.
    /// </summary>
    /// <value>The name of the task.</value>
    public override string Name => EZBuilderView.CircleLineIntersection;

    /// <summary>
    /// Gets the Browse name of the task.
    /// </summary>
    /// <value>The Browse name of the task.</value>
    public override string BrowseName => "Geometry Tools|Circle-Line Intersection";

    /// <summary>
    /// Gets the guids.
    /// </summary>
    /// <value>The guids.</value>
    protected override IEnumerable<Guid> Guids { get { yield return EzToolGuids.Geometry.CircleLineIntersection; } }


    /// <summary>
    /// Gets the index.
    /// </summary>
    /// <value>The index.</value>
    protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.CircleLineIntersection;


    /// <summary>
    /// Pickable graphics are the circle and line outputs of existing tools, followed by the circles
    /// and lines found in the source image that do not duplicate a tool output.
    /// </summary>
    private List<SolmetorEditableDisplayGraphic> GetGraphics() {
      var graphics = new List<SolmetorEditableDisplayGraphic>();
      var foundLines = EZSystem.FindLines(SourceImage);
      var foundCircles = EZSystem.FindCircles(SourceImage);
      var removeLines = new List<SolmetorEditableDisplayGraphic>();

      // Drops found lines whose two endpoints both lie within 7 of some found circle's rim. For
      // example, with center (100,100) and radius 50, endpoints at distances 48 and 53 give
      // differences 2 and 3, so the line is dropped; an endpoint at distance 60 gives 10 and keeps
      // it.
      foreach (var graphic in foundCircles) {
        var circle = graphic as SolmetorDisplayableCircle;
        if (circle == null) {
          continue;
        }
        var radius = circle.CircleGraphic.Radius;
        foreach (var foundLine in foundLines) {
          var line = foundLine as SolmetorDisplayableLine;
          if ((line == null)
            || (Math.Abs(MeasureDistance.Distance(line.Line.StartPoint, circle.CircleGraphic.Center) - radius) >= 7)
            || (Math.Abs(MeasureDistance.Distance(line.Line.EndPoint, circle.CircleGraphic.Center) - radius) >= 7)
          ) {
            continue;
          }
          removeLines.Add(line);
        }
      }
      // Removal waits until both loops finish because foundLines is being enumerated inside them.
      foreach (var removeGraphic in removeLines) {
        foundLines.Remove(removeGraphic);
      }

      foreach (var tool in EZSystem.Tools) {
        var outputs = tool.GetOutputs();
        foreach (var output in outputs) {
          // Only circle and line outputs are offered, since those are the two kinds this tool
          // intersects.
          if (output.Shape != EasyEditShapes.Circle && output.Shape != EasyEditShapes.Line) {
            continue;
          }
          var graphic = output.GetGraphic(EZSystem.InSight.Results.Cells);
          if (graphic == null) {
            continue;
          }
          graphic.Color = UnselectedColor;
          graphic.SelectedColor = SelectedColor;
          graphic.EditBounds = EditBounds;
          if (graphic is SolmetorDisplayableLine) {
            var line = (SolmetorDisplayableLine)graphic;
            // Walks backwards so RemoveAt does not shift the indices still to be visited; every
            // found line similar to this tool output is dropped.
            for (var i = foundLines.Count - 1; i >= 0; i--) {
              var foundLine = foundLines[i] as SolmetorDisplayableLine;
              if (!GraphicMath.LinesAreSimilar(line, foundLine)) {
                continue;
              }
              foundLines.RemoveAt(i);
            }
          } else if (graphic is SolmetorDisplayableCircle) {
            var circle = (SolmetorDisplayableCircle)graphic;
            for (var i = foundCircles.Count - 1; i >= 0; i--) {
              var foundCircle = foundCircles[i] as SolmetorDisplayableCircle;
              if (!MeasureDistance.CirclesAreSimilar(circle, foundCircle)) {
                continue;
              }
              foundCircles.RemoveAt(i);
            }
          }
          // Tool outputs are added first, so they sit ahead of the remaining found lines and
          // circles in the list.
          graphics.Add(graphic);
        }
      }

      graphics.AddRange(foundLines);
      graphics.AddRange(foundCircles);
      return graphics;
    }

    /// <summary>
    /// During live acquisition the pickable graphics are only cleared; otherwise they are rebuilt
    /// from the new results.
    /// </summary>
    void EZSystem_ResultsChanged(object sender, EventArgs e) {
      if (EZSystem != null) {
        if (EZSystem.InSightLiveAcquisition) {
          ClearEditGraphics();
          return;
        }
        UpdateEditGraphics();
      }
    }


    void ClearEditGraphics() {
      // A null list means no edit is in progress, so there is nothing on the display to remove.
      if (mEditGraphics == null) {
        return;
      }
      // The selection is cleared along with the graphics because it holds references to graphics
      // that are about to be removed.
      mSelectedGraphics.Clear();
      EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
      foreach (var graphic in mEditGraphics) {
        EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic);
      }
      mEditGraphics.Clear();
    }

    protected override void OnSourceImageChanged() {
      base.OnSourceImageChanged();
      UpdateEditGraphics();
    }

    void UpdateEditGraphics() {
      // Rebuilds only during an active edit; after completion mEditGraphics is null and source
      // image or result changes do nothing here.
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
    #endregion

    /// <summary>
    /// Adds the tool.
    /// </summary>
    public override void AddTool() {
      mEditGraphics = GetGraphics();
      mSelectedGraphics.Clear();
      // The plot flag and the three subscriptions are undone in CircleLineIntersectionCompleted.
      mPlotEnabled = true;
      EZSystem.ResultsChanged += EZSystem_ResultsChanged;
      EZSystem.Display.PaintGraphics += Display_PaintGraphics;
      EZSystem.Display.MouseMove += Display_MouseMove;
      EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged, CircleLineIntersectionCompleted);
    }

    /// <summary>
    /// Draws the guide line only while exactly one graphic is selected. Its start is the
    /// selection's anchor: point location, cross center, circle center, or line midpoint; a line
    /// from (10,20) to (30,40) anchors at (20,30), with column as X and row as Y.
    /// </summary>
    void Display_PaintGraphics(object sender, PaintEventArgs e) {
      if (mPlotEnabled && (mSelectedGraphics.Count == 1)) {
        var line1Start = PointF.Empty;
        if (mSelectedGraphics[0] is SolmetorDisplayablePoint) {
          var pt = (SolmetorDisplayablePoint)mSelectedGraphics[0];
          line1Start = new PointF(pt.PointGraphic.Location.Column, pt.PointGraphic.Location.Row);
        } else if (mSelectedGraphics[0] is SolmetorDisplayableCross) {
          var cross = (SolmetorDisplayableCross)mSelectedGraphics[0];
          line1Start = new PointF(cross.CrossGraphic.Center.Column, cross.CrossGraphic.Center.Row);
        } else if (mSelectedGraphics[0] is SolmetorDisplayableCircle) {
          var circle = (SolmetorDisplayableCircle)mSelectedGraphics[0];
          line1Start = new PointF(circle.CircleGraphic.Center.Column, circle.CircleGraphic.Center.Row);
        } else if (mSelectedGraphics[0] is SolmetorDisplayableLine) {
          var line = (SolmetorDisplayableLine)mSelectedGraphics[0];
          line1Start = new PointF((line.Line.StartPoint.Column + line.Line.EndPoint.Column) / 2f,
                                  (line.Line.StartPoint.Row + line.Line.EndPoint.Row) / 2f);
        }
        // The mouse position is stored in client coordinates, so it is mapped into sensor
        // coordinates to match the anchor before drawing.
        var points = new[] { mMousePoint };
        EZSystem.Display.ClientToSensorTransform.TransformPoints(points);
        var line1End = points[0];
        // line1Start stays Empty for any other graphic type, which suppresses the drawing.
        if (!line1Start.IsEmpty) {
          e.Graphics.DrawLine(Pens.Aqua, line1Start, line1End);
        }
      }
    }

    void Display_MouseMove(object sender, MouseEventArgs e) {
      // Invalidating forces a repaint, so the guide line follows the pointer.
      mMousePoint = new Point(e.X, e.Y);
      EZSystem.Display.Invalidate();
    }


    /// <summary>
    /// Called when [graphic changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="SolmetorEditEventArgs"/> instance containing the event data.</param>
    private void OnGraphicChanged(object sender, SolmetorEditEventArgs e) {
      // A null value clears the selection, so the next pick starts over.
      if (e.Value == null) {
        mSelectedGraphics.Clear();
        return;
      }
      if (e.Value is SolmetorEditableDisplayGraphic) {
        var graphic = e.Value as SolmetorEditableDisplayGraphic;
        // With one graphic selected, picking another of the same type replaces it; picking a
        // different type adds it as the second input and calls FireAcceptChanges, since
        // ShowOkButton is false. With two already selected, further picks change nothing.
        switch (mSelectedGraphics.Count) {
        case 0:
          mSelectedGraphics.Add(graphic);
          break;
        case 1:
          if (mSelectedGraphics[0].GetType() == graphic.GetType()) {
            mSelectedGraphics.Clear();
            mSelectedGraphics.Add(graphic);
            break;
          }
          mSelectedGraphics.Add(graphic);
          FireAcceptChanges();
          break;
        }
      }
    }

    /// <summary>
    /// Called when [circle line intersection completed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="SolmetorEditEventArgs"/> instance containing the event data.</param>
    private void CircleLineIntersectionCompleted(object sender, SolmetorEditEventArgs e) {
      // Removes every handler AddTool subscribed, so a later edit does not receive events twice.
      EZSystem.ResultsChanged -= EZSystem_ResultsChanged;
      EZSystem.Display.PaintGraphics -= Display_PaintGraphics;
      EZSystem.Display.MouseMove -= Display_MouseMove;
      mPlotEnabled = false;
      // The tool is added only when exactly two graphics are selected; with fewer, the edit just
      // ends.
      if (mSelectedGraphics.Count == 2) {
        // Puts the circle first and the line second whichever order they were picked in, so the
        // input ranges reach the snippet in that order.
        if ((mSelectedGraphics[0] is SolmetorDisplayableLine) && (mSelectedGraphics[1] is SolmetorDisplayableCircle)) {
          var graphic = mSelectedGraphics[0];
          mSelectedGraphics[0] = mSelectedGraphics[1];
          mSelectedGraphics[1] = graphic;
        }
        var inputRanges = EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation, mSelectedGraphics, false);

        var operationName = EZSystem.EnglishOnlyTags ? "Intersect" : EZBuilderView.Intersect;
        EZSystem.AddUndo(new UndoToolAdd(EZSystem, CircleLineIntersectionSnippetFile, operationName) { SourceImageCellLocation = SourceImageCellLocation, InputRanges = inputRanges});
      }
      // Clearing mEditGraphics ends the active edit, so the guards in ClearEditGraphics and
      // UpdateEditGraphics skip any later calls.
      mEditGraphics = null;
      FireEditComplete();
    }


    public override Bitmap GetBitmap(bool large) => large ? IconResources.ezbv_crcllninstrsct_32 : IconResources.ezbv_crcllninstrsct_16;


    public override Bitmap GetGroupBitmap(bool large) => large ? IconResources.visiontools_Geometry_32 : IconResources.visiontools_Geometry_16;


    /// <summary>
    /// Creates the backup.
    /// </summary>
    /// <param name="tool">The tool.</param>
    /// <returns>IEasyBuilderToolRestore.</returns>
    public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool) {
      // Backs up the given tool together with the same snippet file used to add it.
      return new EasyBuilderToolBackup(EZSystem, tool, CircleLineIntersectionSnippetFile);
    }
    #endregion
    #region Fields
    /// <summary>
    /// The edit graphics
    /// </summary>
    List<SolmetorEditableDisplayGraphic> mEditGraphics;

    /// <summary>
    /// Holds at most two graphics, in pick order, until completion reorders them to circle then
    /// line.
    /// </summary>
    readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();
    /// <summary>
    /// Gates the guide line drawn in Display_PaintGraphics; set in AddTool and cleared on
    /// completion.
    /// </summary>
    private bool mPlotEnabled;
    /// <summary>
    /// Last mouse position in display client coordinates, updated on every mouse move.
    /// </summary>
    private PointF mMousePoint = PointF.Empty;
    #endregion
  }
}
