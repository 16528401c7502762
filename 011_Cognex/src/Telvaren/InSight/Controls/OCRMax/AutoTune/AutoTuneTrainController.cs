/*
 * Drives the training and auto-tune steps of an OCR tool and the zoom and segment editing that go
 * with them. Automatic segmentation, auto-tune on a chosen result and auto-tune on hand-edited
 * regions each start an async method on AutoTune and show a progress box that can cancel it; a
 * failure in any of them ends in a message box. MethodStarted and MethodFinished bracket that work
 * by saving, suppressing and then restoring the results auto-save setting and the exclusive
 * connection flag. UpdateGraphics records the bounds of the OCR region and of the segment
 * graphics, and the zoom methods later frame the view on them. Manual segmentation builds one
 * editable parallelogram per character from the segment polygons and opens an editor on them
 * beside the output images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using System.Windows.Forms;
using Cognex.Telvaren.InSight.Controls.OCV;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune
{
  internal class AutoTuneTrainController
  {
    /// <summary>
    /// Error code from AutoTuneException; when auto-segmentation fails with it, AutoSegment returns
    /// without showing a message box.
    /// </summary>
    private const int AutoSegmentNotMatchCode = 18000013;

    private readonly IAutoTuneView _mView;
    /// <summary>
    /// The bounds fields below are filled only by UpdateGraphics: the graphics pair is the union of
    /// the polygon and image boxes, and the region pair is the box of the last flex region seen.
    /// </summary>
    private TelvarenVector2F _ocrGraphicsLocation;
    private TelvarenVector2F _ocrGraphicsSize;
    private TelvarenVector2F _ocrRegionLocation;
    private TelvarenVector2F _ocrRegionSize;
    /// <summary>
    /// Filled by SaveZoomPanSettings and read back by RestoreZoomPanSettings; the same instance is
    /// overwritten on each save, so only the last saved view can be restored.
    /// </summary>
    private readonly TelvarenZoomPanSettings _previousZoomPanSettings = new TelvarenZoomPanSettings();
    /// <summary>
    /// Set by UpdateGraphics when the results contain an image graphic; ZoomToTheRegionOfInterest
    /// then frames the composite graphics bounds instead of the flex region bounds.
    /// </summary>
    private bool _isRegionBent;
    /// <summary>
    /// Holds the auto-save types that MethodStarted suppressed, so that MethodFinished can put them
    /// back.
    /// </summary>
    private TelvarenSystemEventTypes _originalResultTypesToAutoSave;
    public AutoTuneTrainController(IAutoTuneView view)
    {
      _mView = view;
    }

    #region properties

    internal SolmetorOcrMaxAutoTune AutoTune { get; set; }

    public Action Reinspect { get; set; }

    public ITelvarenServiceProvider Services { get; set; }

    public SolmetorInSight InSight { get; set; }

    #endregion
    #region TrainCharacters

    /// <summary>
    /// Trains the given text through AutoTune and then reinspects if a callback is set. An
    /// AutoTuneException is shown to the user, and a communication failure is swallowed with no
    /// message.
    /// </summary>
    public void TrainCharacters(string trainText)
    {
      try
      {
        AutoTune.TrainCharacters(trainText);
        if (Reinspect != null)
          Reinspect();
      }
      catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
      {
        _mView.ShowMessageBox(Strings.Error, ex.Message, MessageBoxButtons.OK, null);
      }
      catch (SolmetorCommunicationException)
      {
      }
    }

    #endregion

    #region AutoSegment
    /// <summary>
    /// Starts automatic segmentation asynchronously behind a cancellable progress box. The
    /// Completed handler must be attached before Start so that no completion is missed. On success
    /// the progress box closes with OK and the result screen opens through
    /// AutoTuneSegmentCompleted. Because the finally block runs as soon as Start returns, Reinspect
    /// fires while segmentation may still be running, and again on the early-return and exception
    /// paths.
    /// </summary>
    public void AutoSegment(string trainText)
    {
      TelvarenProgressBox progressBox=null;
      try
      {
        MethodStarted();

        // BeginAutoSegment may throw before anything is shown; the catch blocks then undo
        // MethodStarted.
        ITelvarenAsyncMethod method = AutoTune.BeginAutoSegment(trainText);
        progressBox = new TelvarenProgressBox(Strings.Progress, Strings.AutomaticallySegmentingTheCharacters);
        method.Completed += delegate(object sender, TelvarenCompletedEventArgs args)
          {
            if (args.Exception == null)
            {
              progressBox.Close(TelvarenDialogResult.OK);
              AutoTuneSegmentCompleted(sender, args);
            }
            else
            {
              progressBox.Close(TelvarenDialogResult.Abort);
              _mView.ShowMessageBox(Strings.Error, args.ErrorMessage, MessageBoxButtons.OK, null);
            }
            MethodFinished();
          };
        // The close callback covers only Cancel. OK and Abort come from the Completed handler
        // itself, which has already called MethodFinished.
        _mView.ShowScreen(progressBox,
                      delegate(TelvarenDialogResult rslt)
                      {
                        if (rslt == TelvarenDialogResult.Cancel)
                        {
                          method.Abort();
                          MethodFinished();
                        }
                      });
        method.Start();
      }
      catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
      {
        MethodFinished();
        // A segment mismatch ends quietly: the auto-tune state is already restored and Reinspect
        // still runs in the finally block.
        if (ex.Code == AutoSegmentNotMatchCode)
          return;
        _mView.ShowMessageBox(Strings.Error, ex.Message, MessageBoxButtons.OK, null);
      }
      catch (SolmetorCommunicationException)
      {
        MethodFinished();
      }
      finally
      {
        if (Reinspect != null)
          Reinspect();
      }
    }

    /// <summary>
    /// Opens the result screen for a finished segmentation, or shows the error if there is one. The
    /// screen is registered with its close callback first and only then fed the completion
    /// arguments. When it closes with OK and a result selected, auto-tune starts on that result.
    /// ResultScreenClosed is raised for every close result, but not when AddAutoSegmentRecord
    /// throws an AutoTuneException, because that skips the remaining lines of the try block.
    /// </summary>
    public void AutoTuneSegmentCompleted(object sender, TelvarenCompletedEventArgs args)
    {
      if (args.Exception != null)
      {
        _mView.ShowMessageBox(Strings.Error, args.ErrorMessage, MessageBoxButtons.OK, null);
        return;
      }
      TelvarenAutoTuneResultScreen mAutoSegmentResultsView;
      mAutoSegmentResultsView = new TelvarenAutoTuneResultScreen(_mView, this);
      _mView.ShowScreen(mAutoSegmentResultsView,
        delegate(TelvarenDialogResult rslt)
          {
          try
          {
            if (rslt == TelvarenDialogResult.OK)
            {
              if (mAutoSegmentResultsView.SelectedResult != null)
              {
                 AddAutoSegmentRecord(mAutoSegmentResultsView.SelectedResult);
              }
            }
            if (ResultScreenClosed != null)
            {
              ResultScreenClosed(this, EventArgs.Empty);
            }
          }
          catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
          {
              _mView.ShowMessageBox(Strings.Error, ex.Message, MessageBoxButtons.OK, null);
          }
          });
      mAutoSegmentResultsView.AutoTuneSegmentCompleted(sender, args);
    }

    /// <summary>
    /// Raised after the auto-segment result screen closes, whatever button closed it.
    /// </summary>
    public event EventHandler ResultScreenClosed;
    #endregion

    #region AutoTune
    /// <summary>
    /// Runs auto-tune on one segmentation result, with the same progress and cancel pattern as
    /// AutoSegment. If BeginAutoTune throws, the saved state is restored before the exception is
    /// rethrown, so the caller's catch sees it unchanged. The progress box starts with the text the
    /// async method reports before it is started. On completion Reinspect and MethodFinished run in
    /// a finally block, so they run even if closing the box or showing the message throws.
    /// </summary>
    public void AddAutoSegmentRecord(SolmetorOcrMaxAutoTune.AutoSegmentResult result)
    {
      MethodStarted();
      ITelvarenAsyncMethod autoTuneMethod;
      try
      {
        autoTuneMethod = AutoTune.BeginAutoTune(result);
      }
      catch
      {
        MethodFinished();
        throw;
      }
      string progressText;
      autoTuneMethod.GetProgress(out progressText);
      TelvarenProgressBox progressBox = new TelvarenProgressBox(Strings.Progress, progressText);
      autoTuneMethod.Completed += delegate(object sender, TelvarenCompletedEventArgs args)
      {
        try
        {
          if (args.Exception != null)
          {
            progressBox.Close(TelvarenDialogResult.Abort);
            _mView.ShowMessageBox(Strings.Error, args.ErrorMessage, MessageBoxButtons.OK, null);
          }
          else
          {
            progressBox.Close(TelvarenDialogResult.OK);
          }
        }
        finally
        {
          if (Reinspect != null) Reinspect();
          MethodFinished();
        }
      };
      _mView.ShowScreen(progressBox, delegate(TelvarenDialogResult dialogResult)
      {
        if (dialogResult == TelvarenDialogResult.Cancel)
        {
          autoTuneMethod.Abort();
          MethodFinished();
        }
      });
      autoTuneMethod.Start();
    }
    #endregion

    #region ManualSegment
    /// <summary>
    /// Shared editing state set by the ManualSegment overloads and GetGraphics, and read by
    /// EditGraphics and ManualSegmentUserEditCompleted; the regions must be set before EditGraphics
    /// is called.
    /// </summary>
    Cognex.Telvaren.Drawing.ITelvarenGraphic[] mManualRegions;
    Cognex.Telvaren.Drawing.ITelvarenGraphic[] mManualEditImages;
    private string _mManualTrainText;
    /// <summary>
    /// Stores the text, regions and freshly read output images, then opens the editor. The order
    /// matters because EditGraphics reads all three fields.
    /// </summary>
    private void ManualSegment(string trainText, Cognex.Telvaren.Drawing.ITelvarenGraphic[] graphics, Action<bool> onCompleted)
    {
      _mManualTrainText = trainText;
      mManualRegions = graphics;
      Cognex.Telvaren.Drawing.ITelvarenGraphic[] editableImages = CreateDisplayableOutputImages();
      mManualEditImages = editableImages;
      EditGraphics(onCompleted);
    }
    internal void ManualSegment(string trainText, Action<bool> onCompleted)
    {
      Cognex.Telvaren.Drawing.ITelvarenGraphic[] graphics = CreateEditableSegmentGraphics(trainText);
      ManualSegment(trainText, graphics, onCompleted);
    }
    public void ManualSegment(string trainText)
    {
      ManualSegment(trainText, null);
    }
    /// <summary>
    /// Shows the chosen auto-segment result on the device first, so that the segment polygons read
    /// next belong to that result.
    /// </summary>
    public void ManualSegment(SolmetorOcrMaxAutoTune.AutoSegmentResult result, Action<bool> onCompleted)
    {
      AutoTune.ShowAutoSegmentResult(result);
      ManualSegment(result.TrainString, onCompleted);
    }
    /// <summary>
    /// Only polygons whose id is one of the four grid-point polygon ids are kept, in the order the
    /// cell graphics are listed. Each position of the returned array is later used as one character
    /// box. The conversion uses "as", so a graphic that does not convert to a polygon adds null.
    /// </summary>
    private TelvarenGraphicPolygon[] GetSegmentRegions()
    {
      List<TelvarenGraphicPolygon> polylines = new List<TelvarenGraphicPolygon>();
      foreach (var graphic in AutoTune.InSight.Results.Graphics.GetCellGraphics(AutoTune.CellLocation))
      {
        if (graphic is SolmetorGraphicPolygon)
        {
          // Do not get rejoin polygon. 
          // User is not allowed to edit it, or cannot twee by hand.
          if (graphic.Id == (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_L_POLY ||
              graphic.Id == (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_T_POLY ||
              graphic.Id == (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_R_POLY ||
              graphic.Id == (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_B_POLY)
          {
            TelvarenGraphicPolygon polygon = TelvarenInSightConvert.ToTelvarenGraphic(graphic, null, null, true) as TelvarenGraphicPolygon;
            polylines.Add(polygon);
          }
        }
      }
      return polylines.ToArray();
    }

    /// <summary>
    /// Reads every image graphic of the tool's cell as converted graphics, after first forcing a
    /// new result so the list matches the current inspection.
    /// </summary>
    private ITelvarenGraphic[] GetOcrMaxImageGraphics()
    {
      List<ITelvarenGraphic> graphicList = new List<ITelvarenGraphic>();
      // force reinspect to syn camera with software
      InSight.GetInternalIsp().MakeNewResult(true);
      foreach (var graphic in AutoTune.InSight.Results.Graphics.GetCellGraphics(AutoTune.CellLocation))
      {
        if (graphic is SolmetorGraphicImage)
        {
          graphicList.Add(TelvarenInSightConvert.ToTelvarenGraphic(graphic, null, null, false) as TelvarenGraphicImage);
        }
      }
      return graphicList.ToArray();
    }
    /// <summary>
    /// Maps each grid-point polygon id to a corner for the box label: left gives TopRight, top
    /// gives BottomRight, right gives TopLeft and bottom gives BottomLeft. A null polygon gives
    /// TopRight, and any other id gives the enum's default value.
    /// </summary>
    private TelvarenGraphicParallelogram.LabelPlacement GetLabelPlacement(TelvarenGraphicPolygon polygon)
    {
      if (polygon == null)
          return TelvarenGraphicParallelogram.LabelPlacement.TopRight;
      switch (polygon.Id)
      {
        case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_L_POLY:
          return TelvarenGraphicParallelogram.LabelPlacement.TopRight;
        case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_T_POLY:
          return TelvarenGraphicParallelogram.LabelPlacement.BottomRight;
        case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_R_POLY:
          return TelvarenGraphicParallelogram.LabelPlacement.TopLeft;
        case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_B_POLY:
          return TelvarenGraphicParallelogram.LabelPlacement.BottomLeft;
      }
      return default(TelvarenGraphicParallelogram.LabelPlacement);
    }
    /// <summary>
    /// Makes one labelled parallelogram for each character of trainText. Character i uses polygon i
    /// when there is one, taking corners 0, 3 and 2 as the bottom-left, top-right and bottom-right
    /// points. Later characters reuse the last corners, each time shifted by the step between the
    /// last two polygons. For example, with "ABCD" and two polygons whose first corners are (10,5)
    /// and (40,5), the step is (30,0), so C is 30 past B and D is 60 past B. With no polygons the
    /// result is empty, and polygons beyond the text length are ignored.
    /// </summary>
    private Cognex.Telvaren.Drawing.ITelvarenGraphic[] CreateEditableSegmentGraphics(string trainText)
    {
      var polys = GetSegmentRegions();
      TelvarenGraphicParallelogram.LabelPlacement labelPosition = TelvarenGraphicParallelogram.LabelPlacement.TopRight;
      List<ITelvarenGraphic> boxes = new List<ITelvarenGraphic>();

      TelvarenVector2F lastBottomLeft;
      TelvarenVector2F lastTopRight;
      TelvarenVector2F lastBottomRight;
      // Step used for extra characters when only one polygon exists; it is replaced as soon as a
      // second polygon is read.
      TelvarenVector2F defaultSpace = new TelvarenVector2F(20, 0);

      lastBottomLeft = new TelvarenVector2F();
      lastTopRight = new TelvarenVector2F();
      lastBottomRight = new TelvarenVector2F();

      for (int i = 0; i < trainText.Length; i++)
      {
        if (i < polys.Length)
        {
          var pts = polys[i].Shape;

          // Vector trim space
          if (i > 0)
            defaultSpace = pts[0] - lastBottomLeft;

          lastBottomLeft = pts[0];
          lastTopRight = pts[3];

          lastBottomRight = pts[2];
          // The label corner follows the last polygon used, so extra characters keep the corner of
          // the final polygon.
          labelPosition = GetLabelPlacement(polys[i]);
        }
        else
        {
          lastBottomLeft += defaultSpace;
          lastTopRight += defaultSpace;
          lastBottomRight += defaultSpace;
        }
        string st = trainText[i].ToString(CultureInfo.CurrentCulture);
        if (polys.Any())
        {
          // Every box takes its brush, pen and font from the last polygon, not from the polygon it
          // was built from.
          var newRegion = new TelvarenGraphicParallelogram(polys.Last().Brush, polys.Last().Pen,
                                                        lastBottomLeft, lastTopRight, lastBottomRight, st);
          newRegion.LabelFont = polys.Last().LabelFont;
          newRegion.LabelPosition = labelPosition;
          newRegion.LabelBackColor = Color.FromArgb(0, 255, 0);
          newRegion.LabelForeColor = Color.Black;
          boxes.Add(newRegion);
        }
      }
      return boxes.ToArray();
    }
    private Cognex.Telvaren.Drawing.ITelvarenGraphic[] CreateDisplayableOutputImages()
    {
      return GetOcrMaxImageGraphics();
    }
    #endregion

    #region update graphic
    /// <summary>
    ///  Updates the segmentation graphics when 
    /// a new image is acquired.  
    /// </summary>
    public void UpdateGraphics(TelvarenOcvUpdateSegmentMode updateMode)
    {
      // The service lookup gives a local InSight that hides the property of the same name for the
      // rest of this method.
      SolmetorInSight InSight = Services.GetService(typeof(SolmetorInSight)) as SolmetorInSight;
      List<ITelvarenGraphic> conversionResult = new List<ITelvarenGraphic>();
      InSight.GetInternalIsp().MakeNewResult(true);
      // Reads the graphics of cell location (-1,-1) after forcing a new result, and converts each
      // one with editing turned off.
      SolmetorGraphicCollection graphicCollection = InSight.Results.Graphics.GetCellGraphics(new SolmetorCellLocation(-1, -1));
      TelvarenRectangleF ocrGraphicsCompositeRect = new TelvarenRectangleF();
      bool firstGraphic = true;
      // Flex regions set the region bounds, and with several flex regions the last one wins.
      // Polygons and images are merged into one composite box for the graphics bounds, and other
      // graphic types are dropped.
      foreach (var gra in graphicCollection)
      {
        TelvarenGraphicBase telvarenGraphic = TelvarenInSightConvert.ToTelvarenGraphic(gra, null, null/*Services used by TelvarenGraphicCalibratedCoordinateGrid*/, true) as TelvarenGraphicBase;
        telvarenGraphic.EditFlags = TelvarenGraphicChangeMode.None;
        if (telvarenGraphic is TelvarenGraphicFlexRegion)
        {
          (telvarenGraphic as TelvarenGraphicFlexRegion).DrawAxis = DrawAxis.Both;
          (telvarenGraphic as TelvarenGraphicFlexRegion).Pen = TelvarenPens.Red;
          conversionResult.Add(telvarenGraphic);
          _ocrRegionLocation = (telvarenGraphic as TelvarenGraphicFlexRegion).GetDimensions().BoundingBox.Location;
          _ocrRegionSize = (telvarenGraphic as TelvarenGraphicFlexRegion).GetDimensions().BoundingBox.Size;
        }
        else if (telvarenGraphic is TelvarenGraphicPolygon)
        {
          TelvarenGraphicPolygon polygon = telvarenGraphic as TelvarenGraphicPolygon;
          polygon.LabelForeColor = Color.Black;
          // Polygons drawn with one of two specific pen colours get a matching label back colour
          // and a replacement pen; other polygons keep their pen.
          if (polygon.Pen.Color == new TelvarenColor(255, 128, 0, 0))
          {
            polygon.LabelBackColor = Color.Red;
            polygon.Pen = TelvarenPen.Get(new TelvarenColor(255, 255, 0, 0));
          }
          else if (polygon.Pen.Color == new TelvarenColor(255, 0, 128, 0))
          {
            polygon.LabelBackColor = Color.Lime;
            polygon.Pen = TelvarenPen.Get(new TelvarenColor(255, 0, 255, 0));
          }
          conversionResult.Add(telvarenGraphic);
          firstGraphic = UnionGraphics(telvarenGraphic, firstGraphic, ref ocrGraphicsCompositeRect);
        }
        else if(telvarenGraphic is TelvarenGraphicImage)
        {
          conversionResult.Add(telvarenGraphic);
          _isRegionBent = true;
          firstGraphic = UnionGraphics(telvarenGraphic, firstGraphic, ref ocrGraphicsCompositeRect);
        }
      }
      // Slight inconsistency here.  This is the bounds of the mesh, but not of the graphics that are displayed.
      _ocrGraphicsSize = ocrGraphicsCompositeRect.Size;
      _ocrGraphicsLocation = ocrGraphicsCompositeRect.Location;
      // The bounds are updated in every mode, but the view's graphics are replaced only in
      // ReadOnly mode.
      if(updateMode==TelvarenOcvUpdateSegmentMode.ReadOnly)
          _mView.Graphics = conversionResult.ToArray();
    }

    /// <summary>
    /// Grows graphicBound by the box of telvarenGraphic and returns the new first-graphic flag. The
    /// first call copies the box and returns false; later calls take the union. For example,
    /// (0,0,10,10) followed by (5,5,10,10) gives (0,0,15,15).
    /// </summary>
    private static bool UnionGraphics(ITelvarenGraphic telvarenGraphic, bool firstGraphic, ref TelvarenRectangleF graphicBound)
    {
      var graphicCollection = telvarenGraphic.GetBoundingBox(null);
      if (firstGraphic)
      {
        graphicBound = graphicCollection;
        firstGraphic = false;
      }
      else
      {
        graphicBound = TelvarenRectangleF.Union(graphicBound, graphicCollection);
      }
      return firstGraphic;
    }
    /// <summary>
    /// Fills the same editing state as ManualSegment without opening the editor, and returns the
    /// output images followed by the segment boxes, the order EditGraphics also uses. Graphics are
    /// requested for the tool's cell both before and after the result is shown and read.
    /// </summary>
    public ITelvarenGraphic[] GetGraphics(SolmetorOcrMaxAutoTune.AutoSegmentResult result)
    {
      AutoTune.InSight.GetInternalIsp().SendGetGraphics(new SolmetorCellRange(AutoTune.CellLocation), true);
      AutoTune.ShowAutoSegmentResult(result);
      var segmentGraphics = CreateEditableSegmentGraphics(result.TrainString);
      _mManualTrainText = result.TrainString;
      mManualRegions = segmentGraphics;
      Cognex.Telvaren.Drawing.ITelvarenGraphic[] editableImages = CreateDisplayableOutputImages();
      mManualEditImages = editableImages;
      AutoTune.InSight.GetInternalIsp().SendGetGraphics(new SolmetorCellRange(AutoTune.CellLocation), true);

      var retGraphics = new List<Cognex.Telvaren.Drawing.ITelvarenGraphic>();
      retGraphics.AddRange(mManualEditImages);
      retGraphics.AddRange(mManualRegions);
      return retGraphics.ToArray();
    }
    /// <summary>
    ///  Open the screen to permit users edit the graphics.  When
    /// it's finished, ManualSegmentUserEditCompleted() will be invoked with the
    /// edited graphics.
    /// </summary>
    public void EditGraphics(Action<bool> onCompleted)
    {
      // Builds a static zoom-pan view holding an image view and an editable graphics view, and
      // opens it through the container's edit service. Output images are locked from editing and
      // get an extra reference that the finally block releases. Regions with the Dimensions flag
      // also gain move, vertex and property editing. The main image view stays in standby until
      // the editor closes, which makes ZoomToTheRegionOfInterest do nothing meanwhile.
      TelvarenZoomPanControlView editView = new TelvarenZoomPanControlView(null);

      editView.UpdateControl = Services.GetService(typeof(ITelvarenUpdateControl)) as ITelvarenUpdateControl;
      editView.UpdateControl.UpdateInterval = 0; // static view

      // User could only control old graphic
      TelvarenGraphicChangeMode validEditFlags = TelvarenGraphicChangeMode.Location |
                                   TelvarenGraphicChangeMode.Vertex |
                                   TelvarenGraphicChangeMode.Properties;

      // Index of the first region with any edit flag; it falls back to 0 when no region has one.
      int firstSelectableIndex = -1;
      // User can only edit legacy segment graphics.
      for (int i = 0; i < mManualRegions.Length; i++)
      {
        var graphic = mManualRegions[i] as TelvarenGraphicBase;
        if (graphic != null)
        {
          if ((graphic.EditFlags != TelvarenGraphicChangeMode.None) && (firstSelectableIndex == -1))
              firstSelectableIndex = i;
          if ((graphic.EditFlags & TelvarenGraphicChangeMode.Dimensions) != TelvarenGraphicChangeMode.None)
          {
            graphic.EditFlags |= validEditFlags;
          }
        }
      }
      for (int j = 0; j < mManualEditImages.Length; j++)
      {
        ITelvarenReferenceCount referenceCount = mManualEditImages[j] as ITelvarenReferenceCount;
        if (referenceCount != null)
          referenceCount.AddReference();
        TelvarenGraphicBase telvarenGraphicBase = mManualEditImages[j] as TelvarenGraphicBase;
        if (telvarenGraphicBase != null)
          telvarenGraphicBase.EditFlags = TelvarenGraphicChangeMode.None;
      }
      TelvarenView imageOnly = TelvarenOcvUtilities.CreateView(Services, "ImageOnly") as TelvarenView;
      var imageView = TelvarenOcvUtilities.FindImageView(imageOnly);
        
      TelvarenGraphicsView graphicsView = new TelvarenGraphicsView(null);

      graphicsView.AllowEditing = true;
      graphicsView.BaseView = imageView;
      var displayed = new List<ITelvarenGraphic>();
      displayed.AddRange(mManualEditImages);
      displayed.AddRange(mManualRegions);
      graphicsView.Content = displayed.ToArray();

      if (firstSelectableIndex == -1) firstSelectableIndex = 0;
      // Content lists the images before the regions, so the region index is shifted by the image
      // count. For example, with 2 images and region 0 selectable, index 2 is selected.
      graphicsView.SelectedIndices = new [] { firstSelectableIndex + mManualEditImages.Length };

      editView.AddView(imageView);
      editView.AddView(graphicsView);
      graphicsView.EnsureLocalDrawingFormats();
      string editTitle = mManualRegions.Length > 1 ? Strings.OcvEditRegionsText : Strings.OcvEditRegionText;
      ITelvarenEditService edit = _mView.ScreenContainer.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
      _mView.ImageView.Standby = true;
      edit.BeginEdit(editView, TelvarenDialogResult.Apply, editTitle, delegate(TelvarenDialogResult result)
      {
        try
        {
          // The caller is told whether OK was pressed before the edited graphics are handled, and
          // before any auto-tune that handling starts.
          if (onCompleted != null)
            onCompleted(result == TelvarenDialogResult.OK);
          ManualSegmentUserEditCompleted(result, graphicsView.GetGraphics());
          editView.Dispose();
          if (imageOnly != null)
          {
            imageOnly.Dispose();
            imageOnly = null;
          }
        }
        finally
        {
          foreach (var graphic in mManualEditImages)
          {
            if (graphic is ITelvarenReferenceCount)
            {
              ((ITelvarenReferenceCount)graphic).Dispose();
            }
          }
          _mView.ImageView.Standby = false;
        }
      });
    }
    /// <summary>
    ///  Callback for the graphics view.  If the OK button is clicked, then
    /// we auto-tune with the edited regions.  A progress bar will be displayed while
    /// searching for the settings.
    /// </summary>
    private void ManualSegmentUserEditCompleted(TelvarenDialogResult result, ITelvarenGraphic[] graphics)
    {
      // On OK, turns every edited parallelogram into a four-point polygon and starts auto-tune
      // with the stored text and those polygons, behind a cancellable progress box; any other
      // result does nothing. Graphics of other types, such as the images, are skipped.
      try
      {
        if (result == TelvarenDialogResult.OK)
        {
          MethodStarted();
          List<SolmetorGraphicPolygon> polyLines = new List<SolmetorGraphicPolygon>();
          for (int i = 0; i < graphics.Length; ++i)
          {
            if( graphics[i] is TelvarenGraphicParallelogram)
            {
              var vertices = (graphics[i] as TelvarenGraphicParallelogram).GetCornerPoints();
              // SolmetorImageLocation takes the Y coordinate first, so each corner is passed as
              // (Y, X).
              polyLines.Add(new SolmetorGraphicPolygon(new[]
                                          {
                                            new SolmetorImageLocation(vertices[0].Y,vertices[0].X),
                                            new SolmetorImageLocation(vertices[1].Y,vertices[1].X),
                                            new SolmetorImageLocation(vertices[2].Y,vertices[2].X),
                                            new SolmetorImageLocation(vertices[3].Y,vertices[3].X),
                                          }));
            }
          }
          ITelvarenAsyncMethod method = AutoTune.BeginAutoTune(_mManualTrainText, polyLines.ToArray());
          TelvarenProgressBox progressBox = new TelvarenProgressBox(Strings.Progress, Strings.SearchingForSettingsWhichProduceMatchingRegions);
          method.Completed += delegate(object sender, TelvarenCompletedEventArgs args)
            {
              if (args.Exception == null)
              {
                progressBox.Close(TelvarenDialogResult.OK);
                Reinspect();
              }
              else
              {
                progressBox.Close(TelvarenDialogResult.Abort);
                _mView.ShowMessageBox(Strings.Error, args.ErrorMessage, MessageBoxButtons.OK, null);
              }
              MethodFinished();
            };
          _mView.ShowScreen(progressBox,
                            delegate(TelvarenDialogResult dialogResult)
                              {
                                if (dialogResult == TelvarenDialogResult.Cancel)
                                {
                                  method.Abort();
                                  MethodFinished();
                                }
                              });
          method.Start();
        }
      }
      catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
      {
        MethodFinished();
        _mView.ShowMessageBox(Strings.Error, ex.Message, MessageBoxButtons.OK, null);
      }
      catch (SolmetorCommunicationException)
      {
        MethodFinished();
      }
    }
    /// <summary>
    /// The first branch depends on whether UpdateGraphics saw an image graphic. The current zoom
    /// and pan are saved first when save is true, so RestoreZoomPanSettings can return to them.
    /// </summary>
    internal void ZoomToTheRegionOfInterest(bool save)
    {
      if (_mView.ImageView.Standby)
      { return; }
      #region save zoompan
      if (save)
      {
        ITelvarenZoomPanSettingsService zoomPanSettingsService = Services.GetService(typeof (ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
        SaveZoomPanSettings(zoomPanSettingsService);
      }
      #endregion
      if (_isRegionBent)
      {
        ZoomToRegion(_ocrGraphicsSize, _ocrGraphicsLocation);
      }
      else
      {
        ZoomToRegion(_ocrRegionSize, _ocrRegionLocation);
      }
    }

    public void ZoomToFit(bool save)
    {
      #region save zoompan
      if (save)
      {
        ITelvarenZoomPanSettingsService zoomPanSettingsService = Services.GetService(typeof (ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
        SaveZoomPanSettings(zoomPanSettingsService);
      }
      #endregion
      // The image view is cast to TelvarenZoomPanView; any other view type makes this throw.
      if (_mView != null && _mView.ImageView != null)
        ((TelvarenZoomPanView)_mView.ImageView).ZoomMode = TelvarenZoomMode.Fit;
    }
    internal void ZoomToTheOcrRegion()
    {
      ZoomToRegion(_ocrRegionSize, _ocrRegionLocation);
    }

    /// <summary>
    /// Frames a box with a 30% margin and centres the view on it. The offset is the box centre
    /// minus the image centre, and the scale is the smaller of the two ratios that fit the grown
    /// box into the control. For example, a 100x50 box at (200,100) grows to 130x65 at (185,92.5),
    /// centred at (250,125); on a 640x480 image the offset is (-70,-115), and a 520x390 control
    /// gives min(4,6)=4. Any exception is swallowed, which leaves the zoom unchanged.
    /// </summary>
    internal void ZoomToRegion(TelvarenVector2F size, TelvarenVector2F location)
    {
      try
      {
        TelvarenVector2F scalefactor = new TelvarenVector2F(size.X * 1.30f, size.Y * 1.3f);
        TelvarenVector2F regionOrigin = new TelvarenVector2F(location.X - (scalefactor.X - size.X) * 0.5f,
                                                     location.Y - (scalefactor.Y - size.Y) * 0.5f);
        double offsetx = regionOrigin.X + scalefactor.X * 0.5 - (int)InSight.Sensor.ProcessorConstants.ImageWidth * 0.5;
        double offsety = regionOrigin.Y + scalefactor.Y * 0.5 - (int)InSight.Sensor.ProcessorConstants.ImageHeight * 0.5;
        // Make this against the local size of the viewer...
        TelvarenVector2F offset = new TelvarenVector2F((float)(offsetx), (float)(offsety));
        float maxNewScaleX = _mView.ViewControlSize.X / scalefactor.X;
        float maxNewScaleY = _mView.ViewControlSize.Y / scalefactor.Y;
        _mView.ImageView.ZoomPanSettings.SetZoomPanSettings(new TelvarenVector2F(Math.Min(maxNewScaleX, maxNewScaleY), 1), offset, TelvarenZoomMode.Manual);
        _mView.ImageView.ZoomPanSettings.RaiseApplyZoomPanSettings();
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Copies the service's offset, ROI size and zoom mode into the single saved slot, replacing
    /// any earlier save.
    /// </summary>
    internal void SaveZoomPanSettings(ITelvarenZoomPanSettingsService zoomPanSettingsService)
    {
      _previousZoomPanSettings.Offset = zoomPanSettingsService.Offset;
      _previousZoomPanSettings.ROISize = zoomPanSettingsService.ROISize;
      _previousZoomPanSettings.ZoomMode = zoomPanSettingsService.ZoomMode;      
    }

    /// <summary>
    /// Applies the saved values only when the zoom-pan service can be found. If nothing was saved,
    /// the settings object's initial values are applied.
    /// </summary>
    internal void RestoreZoomPanSettings()
    {
      ITelvarenZoomPanSettingsService zoomPanSettings = Services.GetService(typeof (ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
      if (zoomPanSettings != null)
      {
        zoomPanSettings.SetZoomPanSettings(_previousZoomPanSettings.ROISize, _previousZoomPanSettings.Offset, _previousZoomPanSettings.ZoomMode);
        zoomPanSettings.RaiseApplyZoomPanSettings();
      }
    }
    #endregion

    #region SendCommand
    /// <summary>
    /// Exclusive connection value in place before MethodStarted, restored by MethodFinished.
    /// </summary>
    bool _lastExclusiveConnectionValue;
    /// <summary>
    /// Stops results auto-save and takes an exclusive connection for the length of a device
    /// operation. Each call must be matched by MethodFinished; a second MethodStarted before then
    /// would save the values it already changed, and the originals would be lost.
    /// </summary>
    private void MethodStarted()
    {

      ITelvarenResultsQueueAutoSaveService rawImageCaptureService = Services.GetService(typeof(ITelvarenResultsQueueAutoSaveService)) as ITelvarenResultsQueueAutoSaveService;
      if (rawImageCaptureService != null)
      {
        _originalResultTypesToAutoSave = rawImageCaptureService.ResultTypesToAutoSave;
        rawImageCaptureService.ResultTypesToAutoSave = TelvarenSystemEventTypes.None;
      }
      _lastExclusiveConnectionValue = InSight.ExclusiveConnection;
      InSight.ExclusiveConnection = true;      
    }
    /// <summary>
    /// Puts back the auto-save types and exclusive connection value saved by the last
    /// MethodStarted; the auto-save types are restored only if the service can be found.
    /// </summary>
    private void MethodFinished()
    {
      ITelvarenResultsQueueAutoSaveService rawImageCaptureService = Services.GetService(typeof(ITelvarenResultsQueueAutoSaveService)) as ITelvarenResultsQueueAutoSaveService;
      if (rawImageCaptureService != null)
      {
        rawImageCaptureService.ResultTypesToAutoSave = _originalResultTypesToAutoSave;
      }
      InSight.ExclusiveConnection = _lastExclusiveConnectionValue;
    }
    #endregion
  }
}
