using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
  /// <summary>
  /// Tool manager that lets the user pick two features on the display (point, cross, circle or
  /// line) and, once both are chosen, queues an undoable add of the mid-point snippet using their
  /// cell ranges.
  /// </summary>
  public class PointToPointMidPoint : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
  {
    private static readonly string PointToPointMidPointSnippetFile = @"EasyBuilder\PointToPointMidPoint.cxd";

    /// <summary>
    /// True only while a pick is in progress; the paint handler draws the rubber-band line only
    /// while it is set.
    /// </summary>
    private bool mPlotEnabled;

    #region IEasyBuilderToolMgr Members

    /// <summary>
    /// Gets whether the given family is supported.
    /// </summary>
    public override bool IsSupportedFamily(EasyBuilderFamily family)
    {
      return (family != EasyBuilderFamily.CheckPro);
    }

    /// <summary>
    /// Gets the sorting index for this Manager.
    /// </summary>
    public override int SortId
    {
      get { return 11100; }
    }

    /// <summary>
    /// No Ok button for the DefineRegion
    /// </summary>
    public override bool ShowOkButton
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Gets the <see cref="String"/> that stores an extender tool's instructions.
    /// </summary>
    public override string Instructions
    {
      get
      {
        return EZBuilderView.Resources.EZBuilderView.PointToPointMidPointInstructions;
      }
    }

    /// <summary>
    /// Gets the <see cref="String"/> that stores an extender tool's description.
    /// </summary>
    public override string Description
    {
      get
      {
        return EZBuilderView.Resources.EZBuilderView.PointToPointMidPointDescription;
      }
    }

    /// <summary>
    /// Gets a string array of the extender tool's category.
    /// </summary>
    public override string[] Groups
    {
      get
      {
        return new string[] { EZBuilderView.Resources.EZBuilderView.GeometryTools };
      }
    }

    /// <summary>
    /// Gets the <see cref="String"/> that stores an extender tool's name.
    /// </summary>
    public override string Name
    {
      get
      {
        return EZBuilderView.Resources.EZBuilderView.PointToPointMidpoint;
      }
    }

    /// <summary>
    /// Gets the <see cref="String"/> that stores an extender tool's name for Tool Browse.
    /// </summary>
    public override string BrowseName
    {
      get
      {
        return @"Geometry Tools|Point-to-Point: Mid-Point";
      }
    }

    /// <summary>
    /// GUIDs that define a extender tool or group of extender tools.
    /// </summary>
    protected override IEnumerable<Guid> Guids
    {
      get { yield return EzToolGuids.Geometry.PointToPoint.MidPoint; }
    }

    protected override EasyBuilderSnippetMgrIndex Index
    {
      get { return EasyBuilderSnippetMgrIndex.PointToPointMidPoint; }
    }
    #endregion

    #region IEasyBuilderToolMgr Members

    /// <summary>
    /// Holds at most two graphics; the second pick fires accept, so selection order is the order of
    /// the ranges passed to the snippet.
    /// </summary>
    private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();

    private List<SolmetorEditableDisplayGraphic> mEditGraphics;

    /// <summary>
    /// Adds the tool and starts editing.
    /// </summary>
    public override void AddTool()
    {
      // Graphics are built before the handlers are attached so the first ResultsChanged sees a
      // non-null list to replace.
      mEditGraphics = GetGraphics();

      mSelectedGraphics.Clear();
      mPlotEnabled = true;
      // These three subscriptions are undone in PointToPointLineCompleted; leaving any attached
      // would keep this manager drawing or reloading after editing ends.
      EZSystem.Display.PaintGraphics += Display_PaintGraphics;
      EZSystem.Display.MouseMove += Display_MouseMove;
      EZSystem.ResultsChanged += EzSystemResultsChanged;
      EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged, PointToPointLineCompleted);
    }

    /// <summary>
    /// Collects every pickable graphic: fixture outputs of all tools, their circle and line
    /// outputs, then any circles found in the source image that no tool output already covers.
    /// </summary>
    private List<SolmetorEditableDisplayGraphic> GetGraphics()
    {
      var graphicsForEditing = new List<SolmetorEditableDisplayGraphic>();

      var availableCircles = EZSystem.FindCircles(SourceImage);
      foreach (var tool in EZSystem.Tools)
      {
        foreach (var fixturedOutput in tool.FixtureOutputs)
        {
          var graphic = fixturedOutput.GetGraphic(EZSystem.InSight.Results.Cells);
          if (graphic != null)
          {
            graphic.Color = UnselectedColor;
            graphic.SelectedColor = SelectedColor;
            graphic.EditBounds = EditBounds;
            graphicsForEditing.Add(graphic);
          }
        }

        var outputs = tool.GetOutputs();
        foreach (var output in outputs)
        {
          //If the output is a circle or line
          if (output.Shape != EasyEditShapes.Circle && output.Shape != EasyEditShapes.Line)
          {
            continue;
          }

          var graphic = output.GetGraphic(EZSystem.InSight.Results.Cells);
          if (graphic != null)
          {
            graphic.Color = UnselectedColor;
            graphic.SelectedColor = SelectedColor;
            graphic.EditBounds = EditBounds;

            //If the output is a circle check if there is a similar one in the available circles
            if (graphic is SolmetorDisplayableCircle)
            {
              var circle = (SolmetorDisplayableCircle)graphic;
              //If the circle is very similar to one in the available circles list
              //remove the available circle so that it is not added and instead the one from the ouputs is added
              for (var i = availableCircles.Count - 1; i >= 0; i--)
              {
                var available = availableCircles[i] as SolmetorDisplayableCircle;
                if (MeasureDistance.CirclesAreSimilar(circle, available))
                {
                  availableCircles.RemoveAt(i);
                }
              }
            }

            //Add the output
            graphicsForEditing.Add(graphic);
          }
        }
      }

      // Found circles are appended last, after duplicates of tool outputs were dropped, so one
      // circle is not offered twice.
      graphicsForEditing.AddRange(availableCircles);

      return graphicsForEditing;
    }

    private void EzSystemResultsChanged(object sender, EventArgs e)
    {
      if (EZSystem == null)
      {
        return;
      }

      // During live acquisition the pickable graphics are cleared rather than rebuilt on every
      // result change.
      if (EZSystem.InSightLiveAcquisition)
      {
        ClearEditGraphics();
      }
      else
      {
        UpdateEditGraphics();
      }
    }

    private void ClearEditGraphics()
    {
      if (mEditGraphics != null)
      {
        mSelectedGraphics.Clear();
        // Focus is dropped and the selection emptied before the graphics are removed so nothing
        // still refers to a removed graphic.
        EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
        foreach (var graphic in mEditGraphics)
        {
          EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
        }

        mEditGraphics.Clear();
      }
    }

    private void UpdateEditGraphics()
    {
      // A null list means no pick is active (before AddTool or after completion), so image or
      // result changes rebuild nothing.
      if (mEditGraphics != null)
      {
        ClearEditGraphics();
        mEditGraphics = GetGraphics();
        foreach (var graphic in mEditGraphics)
        {
          EZSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, false);
        }
      }
    }

    #endregion

    #region IEasyBuilderToolInput Members

    public override bool SupportsImageInput
    {
      get
      {
        return true;
      }
    }

    protected override void OnSourceImageChanged()
    {
      base.OnSourceImageChanged();

      UpdateEditGraphics();
    }
    #endregion

    private PointF mMousePoint = PointF.Empty;

    /// <summary>
    /// Handles the PaintGraphics event of the display.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">The <see cref="PaintEventArgs"/> of this event.</param>
    private void Display_PaintGraphics(object sender, PaintEventArgs e)
    {
      // With exactly one pick, a line is drawn from that feature to the mouse as a preview; with
      // none or two nothing is drawn.
      if (mPlotEnabled && mSelectedGraphics.Count == 1)
      {
        var selectedPoint = PointF.Empty;
        if (mSelectedGraphics[0] is SolmetorDisplayablePoint)
        {
          var displayablePoint = (SolmetorDisplayablePoint)mSelectedGraphics[0];
          selectedPoint = new PointF(displayablePoint.PointGraphic.Location.Column, displayablePoint.PointGraphic.Location.Row);
        }
        else if (mSelectedGraphics[0] is SolmetorDisplayableCross)
        {
          var displayableCross = (SolmetorDisplayableCross)mSelectedGraphics[0];
          selectedPoint = new PointF(displayableCross.CrossGraphic.Center.Column, displayableCross.CrossGraphic.Center.Row);
        }
        else if (mSelectedGraphics[0] is SolmetorDisplayableCircle)
        {
          var displayableCircle = (SolmetorDisplayableCircle)mSelectedGraphics[0];
          selectedPoint = new PointF(displayableCircle.CircleGraphic.Center.Column, displayableCircle.CircleGraphic.Center.Row);
        }
        else if (mSelectedGraphics[0] is SolmetorDisplayableLine)
        {
          var displayableLine = (SolmetorDisplayableLine)mSelectedGraphics[0];
          // A line contributes its midpoint, e.g. start (10, 4) and end (30, 8) give (20, 6).
          selectedPoint = new PointF((displayableLine.Line.StartPoint.Column + displayableLine.Line.EndPoint.Column) / 2f, (displayableLine.Line.StartPoint.Row + displayableLine.Line.EndPoint.Row) / 2f);
        }

        var mousePoints = new[] { mMousePoint };
        // The mouse position is in client pixels and must be mapped to sensor coordinates to match
        // the feature positions.
        EZSystem.Display.ClientToSensorTransform.TransformPoints(mousePoints);
        var mouseSolmetorLocation = (PointF)(SolmetorImageLocation)mousePoints[0];
        // A graphic of any other type leaves the point empty, so no preview is drawn for it.
        if (!selectedPoint.IsEmpty)
        {
          e.Graphics.DrawLine(Pens.Aqua, selectedPoint, mouseSolmetorLocation);
        }
      }
    }

    private void Display_MouseMove(object sender, MouseEventArgs e)
    {
      mMousePoint = e.Location;
      // Forces a repaint so the preview line follows the mouse.
      EZSystem.Display.Invalidate();
    }

    /// <summary>
    /// Called whenever a graphic is changed.
    /// </summary>
    /// <param name="sender">The <see cref="SolmetorDisplay"/> the event occurred on.</param>
    /// <param name="e">The <see cref="SolmetorEditEventArgs"/> containing data related to this event.</param>
    private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
    {
      // A null value means deselection, which restarts the pick from scratch.
      if (e.Value == null)
      {
        mSelectedGraphics.Clear();
        return;
      }

      //Checks if the interactive graphic has been just selected or deselected
      //In case it has just been selected, it stores the value and shows the preview
      if (e.Value is SolmetorEditableDisplayGraphic)
      {
        var graphic = e.Value as SolmetorEditableDisplayGraphic;
        // The second pick completes the selection and fires accept; picks beyond two are ignored.
        if (mSelectedGraphics.Count == 1)
        {
          mSelectedGraphics.Add(graphic);
          FireAcceptChanges();
        }
        else if (mSelectedGraphics.Count == 0)
        {
          mSelectedGraphics.Add(graphic);
        }
      }
    }

    private void PointToPointLineCompleted(object sender, SolmetorEditEventArgs e)
    {
      EZSystem.Display.PaintGraphics -= Display_PaintGraphics;
      EZSystem.Display.MouseMove -= Display_MouseMove;
      EZSystem.ResultsChanged -= EzSystemResultsChanged;

      mPlotEnabled = false;

      // Fewer than two picks (e.g. cancelled) adds no tool but still ends editing.
      if (mSelectedGraphics.Count == 2)
      {
        var ranges = EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation, mSelectedGraphics, false);

        //EditableListener will return an array of 1 CellRange for Point and Circle tools and 2 CellRanges for Line tool
        //Each of these CellRanges will have 1 Column, 1 Row and 2 Count
        if (ranges.Length == 2)
        {
          ranges[0].Columns = 2;
          ranges[1].Columns = 2;
          // Uses the fixed English tag when English-only tags are set, otherwise the localized
          // name.
          var unformattedTag = EZSystem.EnglishOnlyTags ? "Mid-Point" : EZBuilderView.Resources.EZBuilderView.MidPoint;
          EZSystem.AddUndo(new UndoToolAdd(EZSystem, PointToPointMidPointSnippetFile, unformattedTag) { SourceImageCellLocation = SourceImageCellLocation, InputRanges = ranges });
        }
      }

      //Clear so they are not there the next time AddTool is called
      mEditGraphics = null;

      FireEditComplete();
    }

    public override Bitmap GetBitmap(bool large)
    {
      if (!large)
      {
        return IconResources.ezbv_pttoptmid_16;
      }

      return IconResources.ezbv_pttoptmid_32;
    }

    public override Bitmap GetGroupBitmap(bool large)
    {
      if (!large)
      {
        return IconResources.visiontools_Geometry_16;
      }

      return IconResources.visiontools_Geometry_32;
    }

    /// <summary>
    ///  Creates a backup of the specified tool.
    /// </summary>
    /// <param name="tool">The tool being backed up.</param>
    public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
    {
      // Backups reuse the same snippet file that the tool was created from.
      return new EasyBuilderToolBackup(EZSystem, tool, PointToPointMidPointSnippetFile);
    }
  }
}
