/*
 * Publishes a selected spreadsheet range onto a web HMI page. The public entry points call
 * PublishRangeAsHmiControlsAsync, which first gives unnamed cells generated tag names
 * (PublishCellTags), yields, and then places controls. Image and point-cloud views go in a
 * two-column grid, named cells are laid out below them, and the page is enlarged to fit. Each
 * control is found in Host.Register by "<parent handle name>.<name>" and turned into page elements
 * by the converter. The order matters because cells can only be looked up by name after their tags
 * are written.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.HMIConverters;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    public class PublishToWebPageHelper
    {
        private readonly Spreadsheet _spreadsheet;
        private readonly SolmetorInSight _inSight;
        private readonly IObjectToWebElementsConverter _converter;

        private Spreadsheet Spreadsheet
        {
            get { return _spreadsheet; }
        }

        private SolmetorInSight InSight
        {
            get { return _inSight; }
        }

        private IObjectToWebElementsConverter Converter
        {
            get { return _converter; }
        }

        /// <summary>
        /// Collects the names of all cells first and then, for each unnamed cell in the range,
        /// picks a base name and makes it unique. It writes the new names in one batch and then
        /// requests a new result.
        /// </summary>
        public void PublishCellTags(SolmetorCellRange selectedRange)
        {
            List<string> usedTagNames = new List<string>();
            List<SolmetorCellInfo> cellTags = new List<SolmetorCellInfo>();

            foreach (SolmetorCellInfo cellInfo in InSight.Results.Cells.CreateCellInfoCollection())
            {
                // Seeds the list with every existing cell name so that generated tags cannot
                // collide with names used outside the selected range.
                usedTagNames.Add(cellInfo.Name);
            }

            foreach (SolmetorCellLocation cellLocation in selectedRange)
            {
                SolmetorCell cell = InSight.Results.Cells[cellLocation];

                if (SolmetorCell.IsNullOrEmpty(cell))
                {
                    continue;
                }

                // Cells in error are skipped, except acquire-image cells, which stay eligible even
                // when flagged as errors.
                if (cell.Error && !cell.IsAcquireImage)
                {
                    continue;
                }

                string newTagName = cell.Name;

                // Cells that already have a name keep it; only unnamed cells get a generated tag.
                if (!string.IsNullOrEmpty(newTagName))
                {
                    continue;
                }

                // The order of these checks sets the priority: output-pin naming wins over
                // input-pin naming, which wins over the generic tag name. A cell matching none of
                // them keeps its empty name and is not added.
                if (cell.CanBeOutputPin())
                {
                    newTagName = GenerateUniqueName(usedTagNames, cell.GetOutputBaseName(this.InSight));
                }
                else if (cell.CanBeInputPin())
                {
                    newTagName = GenerateUniqueName(usedTagNames, cell.GetInputBaseName(this.InSight));
                }
                else if (cell.IsPublishable())
                {
                    newTagName = GenerateUniqueName(usedTagNames, cell.GetTagBaseName(this.InSight));
                }

                if (!string.IsNullOrEmpty(newTagName))
                {
                    // Adding the new name right away stops two cells in the same range from
                    // getting the same generated name.
                    usedTagNames.Add(newTagName);
                    cellTags.Add(new SolmetorCellInfo(cellLocation, newTagName, false, false));
                }
            }

            SettingCellTags(cellTags);

            // Requested after the names are written and before the publish steps read names back
            // from InSight.Results.
            this.InSight.MakeNewResult(true, true);
        }

        /// <summary>
        /// Wraps the used-name list in a case-sensitive exact-match predicate for NameHelper, which
        /// builds the unique name from baseName.
        /// </summary>
        private string GenerateUniqueName(List<string> usedNames, string baseName)
        {
            Predicate<string> isTagUsed = delegate (string name)
            {
                return usedNames.Find(delegate (string e)
                {
                    return e.Equals(name);
                }
                ) != null;
            };

            return NameHelper.GenerateUniqueName(baseName, isTagUsed);
        }

        /// <summary>
        /// Starts one attribute write per cell so that all writes run at once, then blocks until
        /// all have finished. An empty list completes immediately. A failure in any write is traced
        /// and not rethrown, so publishing goes on and that cell may stay unnamed.
        /// </summary>
        private void SettingCellTags(List<SolmetorCellInfo> cellInfos)
        {
            List<System.Threading.Tasks.Task> tasks = new List<System.Threading.Tasks.Task>();
            foreach (SolmetorCellInfo info in cellInfos)
            {
                tasks.Add(this.InSight.CogSocket.Sheet.ApplyCellAttributesAsync(new SolmetorCellRange(info.Location), new System.Collections.DictionaryEntry("Name", info.Name), new System.Collections.DictionaryEntry("Input", info.Input), new System.Collections.DictionaryEntry("Output", info.Output)));
            }
            var awaitTask = System.Threading.Tasks.Task.WhenAll(tasks);
            try
            {
                awaitTask.Wait();
            }
            catch (Exception ex)
            {
                TracePlugIn.Error.TraceException(ex);
            }
        }

        /// <summary>
        /// Publishes onto a brand-new page at the origin and returns that page.
        /// </summary>
        public async Task<WebPage> PublishAsHmiControls(SolmetorCellRange selectedRange)
        {
            // Create the page that the controls are added to.
            WebPage page = WebPage.GetWebUIService().CreateNewPage();

            await this.PublishRangeAsHmiControlsAsync(
                selectedRange, page, new Point(), publishRelatedImageCell: false);

            return page;
        }

        /// <summary>
        /// Publish spreadsheet ranges to web page with spreadsheet cell location as parameters
        /// </summary>
        /// <param name="cellLocation">Location include one cell or a range of cells</param>
        public async Task<IEnumerable<IWebElement>> PublishAsHmiControls(SolmetorCellLocation cellLocation, WebPage page, Point position)
        {
            // Snapshot of the elements before publishing, so the result holds only the elements
            // that this call added.
            IWebElement[] oldElements = page.WebElements;

            await this.PublishRangeAsHmiControlsAsync(
                new SolmetorCellRange(cellLocation), page, position, publishRelatedImageCell: false);

            return page.WebElements.Except(oldElements);
        }

        private async Task<WebPage> PublishRangeAsHmiControlsAsync(SolmetorCellRange selectedRange, WebPage page, Point position, Boolean publishRelatedImageCell)
        {
            const int spacing = 10;
            int cellWidth = 120;
            int cellHeight = 40;

            // Tags must exist before the steps below, because both placement passes look up
            // components by cell name.
            this.PublishCellTags(selectedRange);

            // Make sure to yield so that the designer has a chance to update.
            await Task.Yield();

            // The returned view names are counted to work out how far down the named cells must
            // start.
            var images = this.PublishImageCells(selectedRange, page, position, publishRelatedImageCell);

            // Write the cells below the images.
            int imageHeight = (images.Count + 1) / 2 * 530;
            // Each pair of images takes one 530-pixel grid row. For example, 3 images give (3+1)/2
            // = 2 rows, an offset of 1060; 0 images give 0.
            Point cellPosition = new Point(position.X, position.Y + imageHeight);

            this.PublishNamedCells(selectedRange, page, cellPosition, spacing, cellWidth, cellHeight);
            // Set the size of the page.
            EnsurePageSize(page, spacing);

            return page;
        }

        /// <summary>
        /// Returns the distinct view names it placed, in placement order. Each name takes one grid
        /// slot even if no component was registered under it.
        /// </summary>
        private List<string> PublishImageCells(SolmetorCellRange selectedRange, WebPage page, Point position, Boolean publishRelatedImageCell)
        {
            List<string> viewNames = new List<string>();

            // If we have any images get and add them
            foreach (SolmetorCellLocation cellLoc in selectedRange)
            {
                var cell = this.InSight.Results.Cells[cellLoc];

                if (SolmetorCell.IsNullOrEmpty(cell) == true)
                {
                    continue;
                }

                var imageCellLocation = SolmetorCellLocation.Invalid;

                // Image, acquire and point-cloud cells are their own image source. Graphic cells
                // map to the image in their expression only when publishRelatedImageCell is set,
                // which both public callers leave false.
                if (cell.IsInputImage || cell.IsAcquireImage || cell.IsInputPointCloud)
                {
                    imageCellLocation = cell.Location;
                }
                else if (publishRelatedImageCell && cell.CanBeHmiGraphic())
                {
                    imageCellLocation = this.FindRelatedImageLocation(cell);
                }

                if (imageCellLocation.IsValid)
                {
                    // Get the image cell.
                    var imageCell = this.InSight.Results.Cells[imageCellLocation];

                    // The image cell must be named, because its view is looked up by name.
                    if (SolmetorCell.IsNullOrEmpty(imageCell) == false && string.IsNullOrEmpty(imageCell.Name) == false)
                    {
                        // Get the components view name, not the name of the image that is selected
                        string viewName = $"{this.Spreadsheet.Parent.Handle.Name}.{imageCell.GetViewName()}";
                        // It could be that the same image has already been processed
                        if (viewNames.Contains(viewName))
                        {
                            // We have processed this image before
                            continue;
                        }

                        // This may return null. The name is still added below, so that slot stays
                        // empty but is still counted in the image height.
                        var d = Host.Register.GetComponent(viewName);

                        // No two images will be in the same place
                        int c = viewNames.Count;
                        // Fills two columns left to right, 650 pixels apart, in 530-pixel rows.
                        // For example, c=0 is at (0,0), c=1 at (650,0), c=2 at (0,530) and c=3 at
                        // (650,530), relative to position.
                        Point imagePosition = new Point(position.X + (c % 2) * 650, position.Y + (c / 2) * 530);

                        viewNames.Add(viewName);

                        ConvertObjectToHmiControls(d, page, imagePosition, Size.Empty);
                    }
                }
            }

            return viewNames;
        }

        private void PublishNamedCells(SolmetorCellRange selectedRange, WebPage page, Point position, int spacing, int cellWidth, int cellHeight)
        {
            int emptyRows = this.CountLeadingEmptyRows(selectedRange);
            Size cellSize = new Size(cellWidth, cellHeight);
            foreach (var cellLoc in selectedRange)
            {
                var extraCell = InSight.Results.Cells[cellLoc];
                // Image cells are skipped here because PublishImageCells already placed them.
                if (SolmetorCell.IsNullOrEmpty(extraCell) || string.IsNullOrEmpty(extraCell.Name) || extraCell.IsInputImage || extraCell.IsAcquireImage)
                {
                    continue;
                }

                string cellViewName = $"{this.Spreadsheet.Parent.Handle.Name}.{extraCell.Name}";
                // Lookup or conversion errors are traced per cell, so one bad cell does not stop
                // the rest.
                try
                {
                    var attachedTag = Host.Register.GetComponent(cellViewName);
                    // Keeps the spreadsheet grid shape, shifted up by the leading empty rows. For
                    // example, with the range at column 2, row 5, a cell at column 3, row 7 and 1
                    // empty row: X = position.X + 1*130 and Y = position.Y + 10 + (7-5-1)*50 =
                    // position.Y + 60.
                    Point cellPosition = new Point(
                        position.X + ((extraCell.Location.Column - selectedRange.Column) * (cellWidth + spacing)),
                        position.Y + spacing + ((extraCell.Location.Row - selectedRange.Row - emptyRows) * (cellHeight + spacing)));
                    ConvertObjectToHmiControls(attachedTag, page, cellPosition, cellSize);
                }
                catch (Exception ex)
                {
                    TracePlugIn.Error.TraceException(ex);
                }
            }
        }

        /// <summary>
        /// Counts the rows at the top of the range that contain no cell PublishNamedCells would
        /// place, using the same filter. This lets the first placed row sit at the top, and the
        /// count equals the row count when no row qualifies.
        /// </summary>
        private int CountLeadingEmptyRows(SolmetorCellRange range)
        {
            int count = 0;
            SolmetorCellLocation location = range.Location;

            for (int row = range.Row; row <= range.LastRow; row++)
            {
                bool found = false;
                location.Row = row;

                for (int column = range.Column; column <= range.LastColumn; column++)
                {
                    location.Column = column;

                    var cell = this.InSight.Results.Cells[location];
                    if (SolmetorCell.IsNullOrEmpty(cell) || string.IsNullOrEmpty(cell.Name) || cell.IsInputImage || cell.IsAcquireImage)
                    {
                        continue;
                    }

                    found = true;
                    break;
                }

                if (found)
                {
                    return count;
                }

                count++;
            }

            return count;
        }

        /// <summary>
        /// Gets the location of the first image in the cell expression, if it can be determined.
        /// </summary>
        private SolmetorCellLocation FindRelatedImageLocation(SolmetorCell cell)
        {
            // Initialize the output to a default value in case we fail to parse it later below
            SolmetorCellLocation location = SolmetorCellLocation.Invalid;
            string expression = cell.Expression;

            // Finds the function from the whole cell expression. If none is found, or it has no
            // image-typed argument, the result stays Invalid, which the caller checks with
            // IsValid.
            var findFunction = this.InSight.FunctionTable.FindFunction(expression);

            // Get the first argument of inline image type
            var arg = findFunction != null ? findFunction.FindFirstArgumentByType(SolmetorFunctionArgTypes.Image) : null;

            if (arg != null)
            {
                // Parse the image location from the argument expression, and we're good to go
                location = SolmetorCellLocation.TryParse(SolmetorParse.FindArg(expression, arg.Index));
            }

            return location;
        }

        private void ConvertObjectToHmiControls(IApplicationComponent appC, WebPage page, Point position, Size size)
        {
            // A component that is not registered is quietly ignored, so no element is added for
            // it.
            if (appC == null)
                return;

            // Write the page out.
            WebElement[] elements;

            Converter.TryConvert(appC, page, position, false, out elements);

            // Size.Empty keeps the sizes chosen by the converter, as image views do; named cells
            // pass a fixed 120x40, which is applied to every element produced.
            if (!size.IsEmpty)
                foreach (var element in elements)
                {
                    element.Width = size.Width;
                    element.Height = size.Height;
                }
        }

        /// <summary>
        /// Grows the page to the bottom-right corner of its CjsControlBaseProxy children plus
        /// padding, and never shrinks it. For example, a control at X=650 with width 640 gives
        /// right = 1290, plus 10 = 1300. A page 1024 wide then becomes 1300 wide.
        /// </summary>
        private static void EnsurePageSize(WebPage webPage, int padding)
        {
            double right = 0;
            double bottom = 0;
            foreach (var item in webPage.ChildComponents)
            {
                var controlBase = item as CjsControlBaseProxy;

                if (null != controlBase)
                {
                    var r = controlBase.X + controlBase.Width;
                    if (r > right)
                        right = r;

                    var b = controlBase.Y + controlBase.Height;
                    if (b > bottom)
                        bottom = b;
                }
            }

            // Just add some padding, won't hurt anything.
            right += padding;

            // If we need a bigger page then make one.
            if (right > webPage.Width)
                webPage.Width = (int)right;

            // The cast below drops any fractional part of the computed extent.
            bottom += padding;

            if (bottom > webPage.Height)
                webPage.Height = (int)bottom;
        }
    }
}
