/*
 * Applies fixture poses from an In-Sight spreadsheet to the manual regions of interest of the ViDi
 * tools in one workspace stream, then reprocesses the affected images. Training views that match a
 * filter are gathered per tool and merged into a list with one view per sample name. Each image is
 * posted to the sheet's input image cells and the sheet is run. The returned fixtures then replace
 * that view's ROI views in every tool holding it. The tool databases are then processed by quoted
 * sample name, and the async Fixture path works in batches with progress and cancellation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using Cognex.Designer.Utils.Operations;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.Spreadsheet.ViDi.PropertySheet;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Remoting.Serialization;
using ViDi2.Training;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal
{
  public class ViDiViewFixtureHelper
  {
    //FIELDS
    private const string SampleNameSeparator = "<sample-separator>";

    private readonly SolmetorInSight _insight;
    private readonly string _workspaceName;
    private readonly string _streamName;
    private readonly IViDiToolApi _toolApi;
    private readonly IWorkspace _workspace;
    private readonly IOperationProgressManager _operationProgressManager;
    /// <summary>
    /// Built on first use by scanning the sheet's cells. Fixture replaces it in its finally block,
    /// so the next use rescans the cells.
    /// </summary>
    private Lazy<List<SolmetorCellLocation>> _imagesCellLocations;

    //CTOR
    public ViDiViewFixtureHelper(IOperationProgressManager operationProgressManager, IViDiWorkspaceManagementProvider workspaceProvider, IViDiToolApi toolApi, SolmetorInSight insight, ViDiTool toolInfo)
    {
      _operationProgressManager = operationProgressManager;
      _toolApi = toolApi;
      _insight = insight;
      _workspaceName = toolInfo.WorkspaceName;
      _streamName = toolInfo.StreamName;

      //workspace
      _workspace = workspaceProvider.Workspaces?.GetWorkspaceOrNull(_workspaceName);
      // Also reached when the provider has no workspace collection, because the null-conditional
      // lookup then yields null.
      if (_workspace == null)
        throw new ArgumentException(@"Workspace not loaded.", nameof(_workspaceName));

      //aux
      _imagesCellLocations = new Lazy<List<SolmetorCellLocation>>(InternalGetInsightInputImagesCellLocations);
    }

    /// <summary>
    /// Fixtures with the given bitmap and does not process afterwards. Every deduplicated view that
    /// matches the file name gets the same bitmap.
    /// </summary>
    public void FixtureSingleImage(string imagePath, Bitmap bmp)
    {
      const bool readOnly = false;

      if (!_workspace.IsOpen)
        _workspace.Open(readOnly);
      var imageFilter = RelativeSampleName(imagePath);
      InternalGetToolsViewsToFixture(imageFilter, out var toolsViews, out var viewKeys);

      if (viewKeys.Count == 0)
        return;

      //fixture
      foreach (var viewKey in viewKeys)
        FixtureSingleImageInternal(bmp, toolsViews, viewKey);
    }

    /// <summary>
    /// Runs only the processing step for the matching sample and leaves ROIs as they are.
    /// </summary>
    public void ProcessSingleImage(string imagePath)
    {
      const bool readOnly = false;

      if (!_workspace.IsOpen)
        _workspace.Open(readOnly);
      var relativeSampleName = RelativeSampleName(imagePath);
      InternalGetToolsViewsToFixture(relativeSampleName, out var toolsViews, out var viewKeys);

      if (viewKeys.Count == 0)
        return;

      //process
      FixtureInQualitySharedDB(relativeSampleName, toolsViews);
    }

    /// <summary>
    /// Keeps only the file name and wraps it in double quotes. For example "C:\imgs\a.bmp" becomes
    /// "\"a.bmp\"".
    /// </summary>
    private static string RelativeSampleName(string sampleName)
    {
      return string.Concat(@"""", Path.GetFileName(sampleName), @"""");
    }

    /// <summary>
    /// Unlike the single-image methods, the filter is passed through unchanged instead of being
    /// converted by RelativeSampleName.
    /// </summary>
    public async Task Fixture(string imageFilter)
    {
      const bool readOnly = false;

      try
      {
        if (!_workspace.IsOpen)
          _workspace.Open(readOnly);

        InternalGetToolsViewsToFixture(imageFilter, out var toolsViews, out var viewKeys);
        if (viewKeys.Count == 0)
          return;

        using (var operation = _operationProgressManager.StartCancellableOperation(Resources.FixturingImages))
        {
          var database = _workspace.Streams[_streamName].Database;

          //fixture
          const int batchSize = 200;
          // The extra unit keeps loop progress below complete. For 450 views the last loop report
          // is 450/451, and the final report sets full progress.
          double totalAmount = viewKeys.Count + 1;
          double fixturingAmount = 0;
          var fixtureGroup = new StringBuilder();
          // For 450 views this gives ceil(450/200) = 3 batches.
          var nBatches = (int)Math.Ceiling(viewKeys.Count / (double)batchSize);

          for (var batchNum = 0; batchNum < nBatches; ++batchNum)
          {
            var cancellationToken = operation.CancellationToken;
            if (cancellationToken.IsCancellationRequested)
              break;

            var start = batchNum * batchSize;
            // This is a count, not an end index: for the third of 450 views, start = 400 and end =
            // min(200, 50) = 50.
            var end = Math.Min(batchSize, viewKeys.Count - start);
            //create and fixture batch
            fixtureGroup.Clear();
            for (var i = 0; i < end; ++i)
            {
              var viewKey = viewKeys[start + i];
              // A separator goes between names, never before the first.
              if (i > 0)
                fixtureGroup.Append(SampleNameSeparator);
              fixtureGroup.Append(RelativeSampleName(viewKey.SampleName));
              fixturingAmount = fixturingAmount + 1;
              var pImage = string.Format(Resources.FixturingImageFormatString, viewKey.SampleName);
              operation.Report(pImage, new ProgressAmount(fixturingAmount, totalAmount));

              // Fixtures from the frame stored in the stream's database, not a caller-supplied
              // bitmap.
              FixtureSingleImageInternal(database, toolsViews, viewKey);
              cancellationToken = operation.CancellationToken;
              if (cancellationToken.IsCancellationRequested)
                break;
            }
            // After a cancel the batch built so far is still processed, and the outer loop stops
            // on its next check.
            cancellationToken = operation.CancellationToken;
            if (cancellationToken.IsCancellationRequested)
              operation.Report(Resources.CancellingChanges, new ProgressAmount(fixturingAmount, totalAmount));

            //process all frames for current batch
            FixtureInQualitySharedDB(fixtureGroup.ToString(), toolsViews);

            // Awaiting an ApplicationIdle dispatch lets the UI handle pending work between
            // batches, and it is skipped when no WPF application exists.
            if (Application.Current != null)
              await Application.Current.Dispatcher
                .BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() => OnApplicationIdle()));
          }

          operation.Report(Resources.Complete, new ProgressAmount(1));
        }
      }
      finally
      {
        //aux
        _imagesCellLocations = new Lazy<List<SolmetorCellLocation>>(() => InternalGetInsightInputImagesCellLocations());
      }
    }

    private void OnApplicationIdle()
    {
    }

    private void FixtureSingleImageInternal(IDatabase database, Dictionary<ITool, ICollection<SortedViewKey>> toolsViews, SortedViewKey viewKey)
    {
      // The frame is disposed when this call returns, so its bitmap is used only inside the using
      // block.
      using (var frame = database.GetImage(viewKey, string.Empty))
        FixtureSingleImageInternal(frame.Bitmap, toolsViews, viewKey);
    }

    private void FixtureSingleImageInternal(Bitmap bmp, Dictionary<ITool, ICollection<SortedViewKey>> toolsViews, SortedViewKey viewKey)
    {
      // Posts the same bitmap to every input image cell and then runs the sheet, before the tool
      // info is read, so the fixtures read below follow from this image.
      foreach (var cellLocation in _imagesCellLocations.Value)
        _insight.CogSocket.Sheet.PostImageByHTTP(cellLocation, bmp);
      _insight.CogSocket.Sheet.Run(new Dictionary<string, object>());

      //update tools ROIs
      var toolInfo = _toolApi.GetToolInfo().Result;
      foreach (var toolViews in toolsViews)
      {
        // Skips tools whose own view list lacks this key, and tools without an active manual ROI.
        if (!toolViews.Value.Contains(viewKey) || !(toolViews.Key.RegionOfInterest is ViDi2.IManualRegionOfInterest manualRoi) || manualRoi.Mode == ViDi2.ManualRegionOfInterestMode.Off)
          continue;

        // Existing views for this key are always cleared, so when no fixtures are returned the
        // view is left with no ROI views.
        manualRoi.ClearViews(viewKey);
        if (toolInfo.Fixtures == null)
          continue;

        foreach (var fixtureData in toolInfo.Fixtures)
        {
          var toolPose = fixtureData.GetPose();
          // Copies the pose's 2x2 linear part and offset into a ViDi matrix. Each fixture adds one
          // view of the tool's ROI size.
          var pose = new ViDi2.Matrix(toolPose.M11, toolPose.M12, toolPose.M21, toolPose.M22, toolPose.OffsetX, toolPose.OffsetY);
          var roiSize = new ViDi2.Size(toolInfo.RoiWidth, toolInfo.RoiHeight);
          manualRoi.AddView(viewKey, roiSize, pose);
        }
      }
    }

    private void FixtureInQualitySharedDB(string imagePath, Dictionary<ITool, ICollection<SortedViewKey>> toolsViews)
    {
      foreach (var toolViewEntry in toolsViews)
      {
        toolViewEntry.Key.Database.Process(imagePath, false);
      }
    }

    /// <summary>
    /// Collects, per tool with an active manual ROI, the "/train" views that match the filter, and
    /// skips tools with no matches. Then it builds a merged list that keeps the first view found
    /// for each sample name, so each image is fixtured once even when several tools share it.
    /// </summary>
    private void InternalGetToolsViewsToFixture(string imageFilter, out Dictionary<ITool, ICollection<SortedViewKey>> toolsViews, out List<SortedViewKey> viewKeys)
    {
      toolsViews = new Dictionary<ITool, ICollection<SortedViewKey>>();

      foreach (var tool in _workspace.Streams[_streamName].Tools)
      {
        if (!(tool.RegionOfInterest is ViDi2.IManualRegionOfInterest manualRoi))
          continue;
        if (manualRoi.Mode == ViDi2.ManualRegionOfInterestMode.Off)
          continue;

        var viewList = tool.Database.List(imageFilter, "/train", true);
        if (viewList.Count <= 0)
          continue;

        toolsViews.Add(tool, viewList);
      }

      //for fixturing
      viewKeys = new List<SortedViewKey>();

      foreach (var toolViewList in toolsViews.Values)
      foreach (var viewKey in toolViewList)
      {
        if (viewKeys.Find(x => x.SampleName == viewKey.SampleName) != null)
          continue;

        viewKeys.Add(viewKey);
      }
    }

    private List<SolmetorCellLocation> InternalGetInsightInputImagesCellLocations()
    {
      var imageLocations = new List<SolmetorCellLocation>();
      // Keeps cells that are inputs and are either input image or acquire image cells.
      foreach (SolmetorCell cell in _insight.Results.Cells)
      {
        if (!cell.Input)
          continue;
        if (!cell.IsInputImage && !cell.IsAcquireImage)
          continue;

        imageLocations.Add(cell.Location);
      }

      return imageLocations;
    }
  }
}
