/*
 * Exports a spreadsheet cell range as a cell template and pastes dropped cell template files back
 * into the sheet. On export, the cells are copied from the sensor's sheet as bytes, wrapped with
 * the range text in CopiedCellData, stored with a version number in a ProjectContent, and handed
 * out through SimpleExportable. On a drop, any embedded file bytes are first written to a
 * temporary file, the template is loaded through TemplateService or built from the path, and the
 * first child's content gives back the bytes and source range. The target must fit inside the
 * active range, and non-empty cells are only replaced after the user confirms.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.Display.Properties;
using Cognex.InSight.Explorer.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static Cognex.InSight.Controls.Display.SolmetorInSightDisplay;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class DisplayCellTemplateController
    {
        /// <summary>
        /// These are the keys of the content dictionary; GetPasteDataAndPasteRange reads the
        /// copied-data key back, so export and import must use the same names.
        /// </summary>
        private const string PropertyNameVersion = "Version";
        private const string PropertyCopiedCellData = "CopiedCellData";
        private static readonly ILogger Log = LogManager.GetLogger<DisplayCellTemplateController>();
        private readonly SolmetorInSightDisplayController _displayController;

        /// <summary>
        /// Used both to filter dragged files and to reject templates of other types before pasting.
        /// </summary>
        public static TemplateType CellTemplateType { get; } = new TemplateType("Cells");

        /// <summary>
        /// This object is here to match the JSON contract for version 1 of this serialized object.
        /// Any additional data will need a new object that uses [OnDeserializing] to handle legacy serialization. 
        /// </summary>
        public class CopiedCellData
        {
            /// <summary>
            /// The JSON names are fixed to the version 1 contract, so renaming the C# properties
            /// does not change the stored keys.
            /// </summary>
            [JsonProperty(PropertyName = "range")]
            public string Range { get; set; }
            [JsonProperty(PropertyName = "cellData")]
            public BinaryObject BinaryData { get; set; }
        }

        internal DisplayCellTemplateController(SolmetorInSightDisplayController displayController)
        {
            _displayController = displayController;
        }

        /// <summary>
        /// Returns an exportable cell template for the given range.
        /// </summary>
        public IExportable GetExportable(SolmetorCellRange range)
        {
            // Any failure while copying or packaging shows an error, is logged, and makes the
            // method return null, so callers must handle a null exportable.
            try
            {
                var copiedCellData = _displayController.InSight.CogSocket.Sheet.CopyCells(range);
                var copiedData = new CopiedCellData
                {
                    BinaryData = new BinaryObject { RawData = copiedCellData },
                    Range = range.ToString()
                };
                // The version number is stored beside the data.
                var projectData = new Dictionary<string, object>
                {
                    {PropertyCopiedCellData, copiedData},
                    {PropertyNameVersion, 1}
                };
                // ContentPath is null because the content is held in memory and not as a file on
                // disk.
                var projectContent = new ProjectContent
                {
                    ContentPath = null,
                    ContentTypeId = CellTemplateType.Id,
                    Content = projectData
                };

                return new SimpleExportable(projectContent);
            }
            catch (Exception e)
            {
                PopupDialogs.ShowError(Properties.Resources.CellTemplateExportUnexpectedErrorMessage, requireAcknowledge: true);
                Log.ErrorException("Export Cell Template", e);
                return null;
            }
        }

        /// <summary>
        /// Only hands out its content as it is.
        /// If a template has more complex behaviors, or expects the content to be on disk to edit, then it wouldn't work.
        /// </summary>
        private class SimpleExportable : IExportable
        {
            private readonly ProjectContent _projectContent;

            internal SimpleExportable(ProjectContent projectContent)
            {
                _projectContent = projectContent;
            }

            /// <summary>
            /// Always reports that it can export.
            /// </summary>
            bool IExportable.CanExport()
            {
                return true;
            }

            public ProjectContent Export(ExportContext context)
            {
                return _projectContent;
            }
        }

        /// <summary>
        /// Returns true when there is no template service or the file is not a known template, so
        /// only files recognized as some other template type are refused.
        /// </summary>
        internal bool ShouldAllowDragDropOfTemplateFile(string filename)
        {
            var templateService = TemplateService.GetInstance();
            if (templateService == null) { return true; }

            var template = templateService.GetTemplate(filename);
            if (template == null) { return true; } // Allow unknown files through

            return template.Type == CellTemplateType;
        }

        /// <summary>
        /// Returns false, leaving bytes null and the range at its default, when the template is not
        /// a cell template or has no child content; only the first child is read.
        /// </summary>
        private bool GetPasteDataAndPasteRange(Template template, out byte[] bytes, out SolmetorCellRange sourceRange)
        {
            bytes = null;
            sourceRange = default(SolmetorCellRange);

            if (template.Type != CellTemplateType) { return false; }

            // Children must be loaded before their content can be read.
            template.LoadChildren();

            var firstChildContent = template.Children.FirstOrDefault()?.Content;
            if (firstChildContent == null) { return false; }

            // The cast assumes the key exists and holds CopiedCellData; otherwise it throws, which
            // the catch in HandleTemplateFileDrop reports.
            var cellData = (CopiedCellData)firstChildContent[PropertyCopiedCellData];
            sourceRange = SolmetorCellRange.TryParse(cellData.Range);
            bytes = cellData.BinaryData.RawData;
            return true;
        }

        /// <summary>
        /// Inserts a dropped cell template file at the given location. Dropped file data
        /// is written to a temporary file first.
        /// </summary>
        internal void HandleTemplateFileDrop(SolmetorCellLocation location, SolmetorFileDataObject dataObject)
        {
            // Only the first dropped item is used.
            var dropObject = dataObject.FirstOrDefault();
            if (dropObject == null) { return; }

            string tempFile = null;
            try
            {
                // By default the dropped file's own path is used; when the drop carries file
                // bytes, they are written to a uniquely named temporary file and that path is used
                // instead.
                var templateFilePath = dataObject.GetFileName(0);
                if (dropObject.HasData)
                {
                    tempFile = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}..cdtx");
                    File.WriteAllBytes(tempFile, dropObject.GetFileData());
                    templateFilePath = tempFile;
                }

                InsertCellTemplate(location, templateFilePath);
            }
            catch (Exception e)
            {
                PopupDialogs.ShowError(Properties.Resources.CellTemplateImportUnexpectedErrorMessage, requireAcknowledge: true);
                Log.ErrorException("Import Cell Template", e);
            }
            finally
            {
                // Runs whether the insert succeeded or failed; nothing is deleted when the dropped
                // file was used in place.
                if (tempFile != null) { File.Delete(tempFile); }
            }
        }

        private void InsertCellTemplate(SolmetorCellLocation location, string filePath)
        {
            // A template the service does not know is built from the path's directory and file
            // name, and DeserializeMeta then loads its metadata.
            var template = TemplateService.GetInstance()?.GetTemplate(filePath);

            if (template == null)
            {
                template = new Template
                {
                    Name = Path.GetFileNameWithoutExtension(filePath),
                    LibraryPath = Path.GetDirectoryName(filePath),
                    FolderPath = string.Empty
                };

                template.DeserializeMeta();
            }

            SolmetorCellRange copyRange;
            byte[] pasteData;
            if (!GetPasteDataAndPasteRange(template, out pasteData, out copyRange)) { return; }

            // The target keeps the source's size but starts at the drop location; a source of 3
            // rows and 2 columns dropped at row 10, column 4 covers 3 rows and 2 columns starting
            // there.
            var range = new SolmetorCellRange(location.Row, location.Column, copyRange.Rows, copyRange.Columns);
            if (!_displayController.ActiveRange.Contains(range))
            {
                var activeRange = _displayController.ActiveRange;
                // Each overflow is clamped at zero, so a dimension that fits reports 0; a last row
                // of 12 against an active last row of 9 gives rowDiff 3.
                var columnDiff = Math.Max(range.LastColumn - activeRange.LastColumn, 0);
                var rowDiff = Math.Max(range.LastRow - activeRange.LastRow, 0);

                string errorMessage = string.Format(Properties.Resources.CellTemplateTooLargeFormatMessage, rowDiff, columnDiff);
                PopupDialogs.ShowError(errorMessage, Properties.Resources.CellTemplateTooLargeHeading, requireAcknowledge: false);
                return;
            }

            InsertCellTemplate(range, pasteData);
        }

        private void InsertCellTemplate(SolmetorCellRange range, byte[] pasteData)
        {
            try
            {
                // A fully empty target is pasted without asking.
                var overwrite = true;
                if (!IsRangeEmpty(range))
                {
                    //Make the user focus on the paste area
                    _displayController.CurrentCell = range.Location;
                    _displayController.SelectedRange = range;
                    overwrite = PopupDialogs.PromptForYesOrNo(Strings.Prompt.OverwriteCells(), Strings.Prompt.OverwriteCellTitle(), requireAcknowledgment: true);
                }

                if (overwrite)
                {
                    // The paste goes through the undo handler and not straight to the sheet.
                    _displayController.InSight.UndoHandler.DoPaste(range, pasteData);
                }
            }
            catch (Exception e)
            {
                // Paste failures are logged at info level and reported as an invalid template.
                Log.InfoException("Invalid Cell Template", e);
                PopupDialogs.ShowError(Properties.Resources.CellTemplateNotValid, requireAcknowledge: true);
            }
        }

        private bool IsRangeEmpty(SolmetorCellRange range)
        {
            var results = _displayController.InSight.Results;
            // The range counts as empty only when every location's result cell is null.
            return range.All(loc => results.Cells[loc] == null);
        }
    }
}
