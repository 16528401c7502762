/*
 * Moves blocks of display cells into and out of template files. Export copies a range's cell bytes
 * from the sheet, wraps them with the range text in project content tagged with the cell template
 * type id, and passes that plus an external data loader to the export helper. Import starts from a
 * file dropped on the display: the handler registered in the constructor filters by template type
 * during drag-over, and on drop writes any carried data to a temp file, loads the template, checks
 * that it fits the active range at the drop cell, asks before overwriting non-empty cells, then
 * pastes the bytes through the clipboard. Services come from the service locator on each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.Explorer.Framework;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Properties;
using Cognex.InSight.Internal;
using Cognex.ServiceLocator;
using Newtonsoft.Json;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// A controller for handling cell templates in a SolmetorInSightDisplay control.
  /// </summary>
  public class DisplayCellTemplateController
  {
    #region Private Members

    /// <summary>
    /// Supplies the directory where dropped file data is written before it is loaded as a template.
    /// </summary>
    private readonly ITemporaryPathProvider mTemporaryPathProvider;

    private static readonly ILogger Logger = LogManager.GetLogger<DisplayCellTemplateController>();

    private readonly SolmetorInSightDisplay mDisplay;

    /// <summary>
    /// Compared against loaded templates to accept or reject them, and its Id tags exported
    /// content.
    /// </summary>
    private static readonly TemplateType mCellTemplateType = new TemplateType(Designer.InSight.Common.Telemetry.TelemetryFramework.LogFeatureCellTemplateEndingArid);

    #endregion

    #region Public API

    /// <summary>
    /// The template type for InSight Display cell templates.
    /// </summary>
    public static TemplateType CellTemplateType => mCellTemplateType;

    #endregion

    #region Internal API

    /// <summary>
    /// Registers HandleTemplateFileDrop in the display's FileDropHandlers under the template
    /// file-ending constant, so drops of such files reach this controller.
    /// </summary>
    internal DisplayCellTemplateController(SolmetorInSightDisplay display, ITemporaryPathProvider temporaryPathProvider)
    {
      mTemporaryPathProvider = temporaryPathProvider;
      mDisplay = display;

      //Give the display a hook for the file drag and drop events to handle template files
      mDisplay.FileDropHandlers[Designer.InSight.Common.Telemetry.TelemetryFramework.LogFeatureCellTemplateEndingZona] =
        HandleTemplateFileDrop;
    }

    /// <summary>
    /// The content dictionary holds two entries: the copied cell bytes with the range as text, and
    /// a second key fixed at 1. Any failure, including in CopyCells, is shown in a dialog and
    /// logged, not rethrown.
    /// </summary>
    public void Export(SolmetorCellRange range)
    {
      var exportable = ServiceLocator.Locator.Current.GetInstance<CellTemplateExternalDataImportAndExporter>();
      var backgroundWaiter = ServiceLocator.Locator.Current.GetInstance<IBackgroundWaiter>();

      try
      {
        var copiedCellData = ((InSight.Internal.SolmetorCogSocket)mDisplay.InSight.CogSocket).Sheet.CopyCells(range);

        var cellTemplateData = new Dictionary<string, object>
        {
          { Designer.InSight.Common.Telemetry.TelemetryFramework.LogFeatureCellTemplateEndingArid, new CopiedCellData() {BinaryData = new BinaryObject() {RawData = copiedCellData}, Range = range.ToString()} },
          { Designer.InSight.Common.Telemetry.TelemetryFramework.LogFeatureCellTemplateEndingCrag, 1 }
        };

        var project = new ProjectContent
        {
          ContentPath = null,
        };
        project.ContentTypeId = CellTemplateType.Id;
        project.Content = cellTemplateData;

        IExternalTemplateDataLoader externalDataLoader;
        // Starts as null so the finally below disposes the waiter only if Wait returned one.
        IDisposable waiter = null;
        try
        {
          waiter = backgroundWaiter.Wait(Properties.Resources.PreparingCellTemplateMessage);

          externalDataLoader = exportable.StartExport(mDisplay.InSight, range);
        }
        finally
        {
          // The wait indicator is closed before ImportExportHelper.StartExport runs, so it covers
          // only the external data preparation.
          waiter?.Dispose();
        }

        ImportExportHelper.StartExport(new[] {new ExportableProjectContent(project)}, externalDataLoader);
      }
      catch (System.Exception e)
      {
        PopupDialogs.ShowError(e, Properties.Resources.ErrorExportingCellTemplate, true);
        Logger.ErrorException(Designer.InSight.Common.Telemetry.TelemetryFramework.LogFeatureCellTemplateMiddleMu, e);
      }
      finally
      {
        // Cleanup runs whether the export succeeded or failed.
        exportable.Cleanup();
      }
    }

    #endregion

    #region Private Members

    /// <summary>
    /// Returns true when there is no template service or the file is not a known template, so
    /// unknown files pass; it returns false only for a known template of another type.
    /// </summary>
    internal bool ShouldAllowDragDropOfTemplateFile(string filename)
    {
      var templateService = TemplateService.GetInstance();
      var template = templateService?.GetTemplate(filename);

      return template == null || template.Type == CellTemplateType;
    }

    /// <summary>
    /// Returns false with all outputs at their defaults when the type differs or the first child
    /// has no content. A missing or mistyped cell data entry throws instead, and
    /// HandleTemplateFileDrop reports that as an import error.
    /// </summary>
    private bool CanImportTemplate(Template template, out byte[] cellData, out SolmetorCellRange range, out IExternalTemplateDataLoader externalDataLoader)
    {
      cellData = null;
      range = default(SolmetorCellRange);
      externalDataLoader = null;

      if (template.Type != CellTemplateType)
        return false;

      template.LoadChildren();

      var firstChild = template.Children.FirstOrDefault();
      var content = firstChild?.Content;
      if (content == null)
        return false;

      var copiedCellData = (CopiedCellData) content[Designer.InSight.Common.Telemetry.TelemetryFramework.LogFeatureCellTemplateEndingArid];
      // The parsed range is used as is; only its row and column counts size the import.
      range = SolmetorCellRange.TryParse(copiedCellData.Range);
      cellData = copiedCellData.BinaryData.RawData;

      externalDataLoader = template.ExternalFileContent;

      return true;
    }

    /// <summary>
    /// With drop false this answers a drag-over: None when inserting is disabled or the file is a
    /// template of another type, otherwise Copy. With drop true it imports and returns Copy even
    /// when the import stops early.
    /// </summary>
    internal DragDropEffects HandleTemplateFileDrop(DragEventArgs e, bool drop, string fileName)
    {
      var effect = DragDropEffects.None;
      if (!mDisplay.Edit.InsertFunction.Enabled)
        return effect;

      effect = DragDropEffects.Copy;

      if (!drop)
      {
        if (!ShouldAllowDragDropOfTemplateFile(fileName))
          effect = DragDropEffects.None;

        return effect;
      }

      // The screen point becomes a cell location, which is the top-left cell of the import.
      var location = mDisplay.CellLocationFromScreenPoint(e.X, e.Y);
      var dataObject = new SolmetorFileDataObject(e.Data);

      HandleTemplateFileDrop(location, dataObject);

      return effect;
    }

    /// <summary>
    /// Only the first dropped file is handled; an empty drop does nothing.
    /// </summary>
    internal void HandleTemplateFileDrop(SolmetorCellLocation location, SolmetorFileDataObject dataObject)
    {
      var fileDropObject = dataObject.FirstOrDefault();
      if (fileDropObject == null)
        return;

      string temporaryFileName = null;

      try
      {
        // This name comes from index 0 and is replaced by the temp path when the drop carries the
        // file bytes.
        var fileName = dataObject.GetFileName(0);
        if (fileDropObject.HasData)
        {
          //The drop carries the file data. Copy it to a temp file so we can load it normally
          temporaryFileName = Path.Combine(mTemporaryPathProvider.TempPath,
            $"{Guid.NewGuid()}{Designer.InSight.Common.Telemetry.TelemetryFramework.LogFeatureCellTemplateEndingZona}");
          File.WriteAllBytes(temporaryFileName, fileDropObject.GetFileData());
          fileName = temporaryFileName;
        }

        LoadAndImportTemplateFile(location, fileName);
      }
      catch (System.Exception e)
      {
        InSight.Controls.Display.PopupDialogs.ShowError(e, Properties.Resources.ErrorImportingCellTemplate, true);
      }
      finally
      {
        // Only the temp copy is deleted, after success or failure; a file dropped by path is never
        // touched.
        if (temporaryFileName != null)
          File.Delete(temporaryFileName);
      }
    }

    /// <summary>
    /// A file the template service does not know is still tried, as a template built from its name
    /// and directory with its metadata read in.
    /// </summary>
    private void LoadAndImportTemplateFile(SolmetorCellLocation location, string filename)
    {
      var templateService = TemplateService.GetInstance();
      var template = templateService?.GetTemplate(filename);

      byte[] data;
      SolmetorCellRange range;
      IExternalTemplateDataLoader externalDataLoader;

      if (template == null)
      {
        template = new Template {Name = Path.GetFileNameWithoutExtension(filename), LibraryPath = Path.GetDirectoryName(filename), FolderPath = string.Empty};
        template.DeserializeMeta();
      }

      if (!CanImportTemplate(template, out data, out range, out externalDataLoader))
        return;

      // The template's size is placed at the drop cell: a 3 by 4 template dropped at row 5, column
      // 2 starts at row 5, column 2 and spans 3 rows and 4 columns.
      var importRange = new SolmetorCellRange(location.Row, location.Column, range.Rows, range.Columns);
      var destRange = mDisplay.ActiveRange;
      if (!destRange.Contains(importRange))
      {
        // Each delta is how far the import runs past the active range, clamped to zero: if
        // importRange.LastColumn is 5 and destRange.LastColumn is 4, columnDelta is 1, and a row
        // inside the range gives rowDelta 0.
        var columnDelta = Math.Max(importRange.LastColumn - destRange.LastColumn, 0);
        var rowDelta = Math.Max(importRange.LastRow - destRange.LastRow, 0);

        InSight.Controls.Display.PopupDialogs.ShowError(String.Format(
        Properties.Resources.CellTemplateTooLargeFormatMessage, rowDelta, columnDelta),
          InSight.Controls.Display.Properties.Resources.CellTemplateTooLargeHeading, false, null);
        
        return;
      }

      LoadAndImportCellData(importRange, data, externalDataLoader);
    }

    private void LoadAndImportCellData(SolmetorCellRange range, byte[] data, IExternalTemplateDataLoader externalDataLoader)
    {
      var exportable = ServiceLocator.Locator.Current.GetInstance<CellTemplateExternalDataImportAndExporter>();
      var backgroundWaiter = ServiceLocator.Locator.Current
        .GetInstance<IBackgroundWaiter>();

      // Stays true when every target cell is empty, so no prompt is shown.
      bool confirmed = true;

      //Change the current cell location to the first cell location we'll paste to.
      //If we don't do this, the paste only works If the cell we're currently on is empty
      mDisplay.CurrentCell = range.Location;

      //confirm cell overwrite if there are contents to replace
      if (!AreAllCellsEmpty(range))
      {
        // The target range is selected before the prompt appears, so the cells to be overwritten
        // are highlighted.
        mDisplay.SelectedRange = range;
        confirmed = PopupDialogs.PromptForYesOrNo(InSight.Controls.Display.Properties.Resources.Prompt_OverwriteCells,
          InSight.Controls.Display.Properties.Resources.Prompt_OverwriteCellTitle, true);
      }

      if (!confirmed)
        return;

      // The wait message takes a half-second TimeSpan. Declining the prompt returns before this
      // point, so Cleanup is not called then.
      using (backgroundWaiter.Wait(Properties.Resources.ImportingCellTemplateWaitingMessage,
               TimeSpan.FromSeconds(.5)))
      {
        try
        {
          //start the import
          if (externalDataLoader != null)
          {
            // External data is imported only when the template has a loader, and always before the
            // cell paste.
            exportable.StartImport(mDisplay.InSight, range, externalDataLoader);
          }

          // The cells go in through the clipboard and the display's paste command, which
          // overwrites the current clipboard contents.
          SolmetorCellClipboardData.SetClipboard(data);

          mDisplay.Edit.Paste.Execute();
        }
        finally
        {
          // Exceptions are not caught here; they reach HandleTemplateFileDrop, which shows them
          // after Cleanup has run.
          exportable.Cleanup();
        }
      }
    }

    /// <summary>
    /// A location whose result cell is null counts as empty; a range with no locations returns
    /// true.
    /// </summary>
    private bool AreAllCellsEmpty(SolmetorCellRange range)
    {
      var results = mDisplay.InSight.Results;

      return range.All(loc => results.Cells[loc] == null);
    }

    #endregion

    /// <summary>
    /// Serialized with the JSON names "range" and "cellData"; CanImportTemplate reads both back
    /// when importing.
    /// </summary>
    public class CopiedCellData
    {
      [JsonProperty(PropertyName = "range")]
      public string Range { get; set; }

      [JsonProperty(PropertyName = "cellData")]
      public BinaryObject BinaryData { get; set; }
    }

    /// <summary>
    /// Always reports it can export and returns the same project content for every context.
    /// </summary>
    private class ExportableProjectContent : IExportable
    {
      private readonly ProjectContent mProjectContent;

      public ExportableProjectContent(ProjectContent projectContent)
      {
        mProjectContent = projectContent;
      }

      public bool CanExport()
      {
        return true;
      }

      public ProjectContent Export(ExportContext context)
      {
        return mProjectContent;
      }
    }
  }
}
