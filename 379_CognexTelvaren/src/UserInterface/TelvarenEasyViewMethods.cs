/*
 * Builds and reads the Easy View documents of a document service, and builds camera image grids.
 * SetEasyViewItems removes every document whose Editor starts with the Easy View name and adds two
 * new ones from CreateEasyView, one with an image row and one without. GetEasyViewItems reads the
 * property views back: the recursive FindElement locates the stack panel named EasyViewItems, and
 * the method collects that panel's children. CreateImageGrid places one CreateSingleImageGrid cell
 * per camera in a near-square grid, positioning each cell through the Grid.Row and Grid.Column
 * extender properties of TelvarenUIGrid.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.UserInterface
{
    using System.Collections;
    using Cognex.Telvaren;
    using Cognex.Telvaren.Services;
    using Cognex.Telvaren.UserInterface;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Geometry;
    public static class TelvarenEasyViewMethods
    {
        /// <summary>
        /// A document counts as an Easy View when its Editor string begins with this name.
        /// CreateEasyView appends a space and EasyViewEditorVersion, and the prefix test matches
        /// whatever version follows.
        /// </summary>
        private const string EasyViewEditorName = "EasyViewEditor";
        private const string EasyViewEditorVersion = "1.0";
        /// <summary>
        /// Name given to the stack panel that holds the property views; GetEasyViewItems finds that
        /// panel again by searching for this name.
        /// </summary>
        private const string EasyViewItemsName = "EasyViewItems";

        /// <summary>
        /// Returns the items of the first document, in UIDocuments order, whose Editor begins with
        /// the Easy View name. It returns null when docService is null or no document matches.
        /// After SetEasyViewItems has run, the with-image view sits first and is the one read.
        /// </summary>
        public static TelvarenUIPropertyView[] GetEasyViewItems(ITelvarenUIDocumentService docService)
        {
            if (docService != null)
            {
                foreach (TelvarenUIDocument doc in docService.UIDocuments)
                {
                    if ((doc.Editor != null) && doc.Editor.StartsWith(EasyViewEditorName))
                    {
                        return GetEasyViewItems(doc);
                    }
                }
            }

            return null;
        }

        public static void SetEasyViewItems(ITelvarenUIDocumentService docService, IEnumerable<TelvarenUIPropertyView> propertyViews)
        {
            if (docService != null)
            {
                // Both views are built from the same propertyViews sequence before any existing
                // Easy View is removed; the second gets a null image path and so has no image row.
                var easyViewWithImage = CreateEasyView("EasyViewWithImage", propertyViews, "System.ImageWithGraphics");
                var easyViewWithoutImage = CreateEasyView("EasyViewWithoutImage", propertyViews, null);

                // Working on a copy lets all removals and insertions happen before one final
                // assignment back to the service.
                var easyViewDocs = new List<ITelvarenUIDocument>(docService.UIDocuments);

                // Remove existing Easy Views
                for (var i = easyViewDocs.Count - 1; i >= 0; i--)
                {
                    // The loop runs from the end so that RemoveAt does not shift entries not yet
                    // visited.
                    var doc = easyViewDocs[i];
                    if ((doc.Editor != null) && doc.Editor.StartsWith(EasyViewEditorName))
                    {
                        easyViewDocs.RemoveAt(i);
                    }
                }

                // An empty sequence adds no Easy View, so the call only strips the existing ones.
                // Otherwise the image view goes first and the imageless one last; for example, [A,
                // B] becomes [EasyViewWithImage, A, B, EasyViewWithoutImage].
                if (new List<TelvarenUIPropertyView>(propertyViews).Count > 0)
                {
                    easyViewDocs.Insert(0, easyViewWithImage);
                    easyViewDocs.Add(easyViewWithoutImage);
                }

                // The service receives a whole new array rather than edits to its own collection.
                docService.UIDocuments = easyViewDocs.ToArray();
            }
        }

        /// <summary>
        /// Builds a document whose root grid holds a stack panel of the given views. When imagePath
        /// is set, the grid gets two rows: the image, bound to imagePath, goes in row 0, and the
        /// panel goes in row 1, which is capped at a height of 207. Without an image path, the
        /// panel sits alone in the grid's default cell.
        /// </summary>
        public static TelvarenUIDocument CreateEasyView(string name, IEnumerable<TelvarenUIPropertyView> propertyViews, string imagePath = null)
        {
            var doc = new TelvarenUIDocument();
            doc.Name = name;
            doc.Editor = EasyViewEditorName + " " + EasyViewEditorVersion;

            var rootGrid = new TelvarenUIGrid();
            doc.Components.Add(rootGrid);

            var easyViewItems = new TelvarenUIStackPanel();
            easyViewItems.Name = EasyViewItemsName;
            if (imagePath != null)
            {
                var imageRowDef = new TelvarenUIGrid.TelvarenUIRowDefinition();
                imageRowDef.VerticalAlignment = TelvarenVerticalAlignment.Center;
                // Clears the single default row that a new TelvarenUIGrid starts with, so the grid
                // ends with exactly two rows.
                rootGrid.RowDefinitions.Components.Clear();
                rootGrid.RowDefinitions.Components.Add(imageRowDef);

                var easyViewRowDef = new TelvarenUIGrid.TelvarenUIRowDefinition();
                easyViewRowDef.MaxHeight = 207;
                easyViewRowDef.VerticalAlignment = TelvarenVerticalAlignment.Top;
                rootGrid.RowDefinitions.Components.Add(easyViewRowDef);

                var image = new TelvarenUIImage();
                image.HorizontalAlignment = TelvarenHorizontalAlignment.Center;
                image.VerticalAlignment = TelvarenVerticalAlignment.Center;
                image.Bindings.Add("Source", new TelvarenUIBinding(imagePath));
                rootGrid.Components.Add(image);

                // The top margin is 2 here, against 5 without an image, which places the items
                // closer to the image above them.
                easyViewItems.Margin = new TelvarenThickness(5, 2, 5, 5);
                rootGrid.Components.Add(easyViewItems);

                // The panel goes to row 1, while the image keeps the default Grid.Row value of 0.
                TelvarenUIGrid.GetRowProperty(easyViewItems).Value = 1;
            }
            else
            {
                easyViewItems.Margin = new TelvarenThickness(5, 5, 5, 5);
                rootGrid.Components.Add(easyViewItems);
            }

            // Views are added in enumeration order, which sets their order in the panel.
            foreach (var propertyView in propertyViews)
            {
                easyViewItems.Components.Add(propertyView);
            }

            return doc;
        }

        /// <summary>
        /// Returns null when the document is not an Easy View or has no element named
        /// EasyViewItems. Otherwise it returns the panel's direct children that are
        /// TelvarenUIPropertyView, in order, skipping any others; a panel with no such children
        /// gives an empty array.
        /// </summary>
        public static TelvarenUIPropertyView[] GetEasyViewItems(TelvarenUIDocument doc)
        {
            if ((doc.Editor == null) || !doc.Editor.StartsWith(EasyViewEditorName))
            {
                return null;
            }

            var items = new List<TelvarenUIPropertyView>();
            var easyViewItems = FindElement(doc, EasyViewItemsName);
            if (easyViewItems == null)
            {
                return null;
            }

            foreach (var component in easyViewItems.Components)
            {
                if (component is TelvarenUIPropertyView)
                {
                    items.Add((TelvarenUIPropertyView)component);
                }
            }

            return items.ToArray();
        }

        /// <summary>
        /// Depth-first search by BrowseName, returning the first match. The cast assumes every
        /// component implements ITelvarenNamedItem.
        /// </summary>
        private static ITelvarenComponent FindElement(ITelvarenComponent element, string name)
        {
            // The element itself is tested before its children, so a search started at the
            // document can match the document.
            if (((ITelvarenNamedItem)element).BrowseName == name)
            {
                return element;
            }

            foreach (var component in element.Components)
            {
                var result = FindElement(component, name);
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// With fewer than two cameras, returns a single image grid for startingCamera. Otherwise
        /// it lays out nCameras cells in floor(sqrt(nCameras)) rows with enough columns to fit them
        /// all, filled row by row. For 5 cameras: rows = 2, columns = (4 / 2) + 1 = 3, and the
        /// cells are (0,0), (0,1), (0,2), (1,0), (1,1).
        /// </summary>
        public static TelvarenUIGrid CreateImageGrid(string source, bool showImage, bool annotate, int nCameras, int startingCamera)
        {
            TelvarenUIGrid gridImg;
            if (nCameras < 2)
            {
                gridImg = CreateSingleImageGrid(source, showImage, startingCamera);
            }
            else
            {
                gridImg = new TelvarenUIGrid();
                int numRows = (int)Math.Sqrt(nCameras);

                // For 2 or 3 cameras numRows is 1, and the grid keeps its single default row.
                if (numRows > 1)
                {
                    gridImg.RowDefinitions.Components.Clear();
                    for (int i = 0; i < numRows; i++)
                    {
                        var rowDefinition = new TelvarenUIGrid.TelvarenUIRowDefinition();
                        gridImg.RowDefinitions.AddComponent(rowDefinition);
                    }
                }

                // Computes the ceiling of nCameras / numRows in integer arithmetic: 3 cameras give
                // (2 / 1) + 1 = 3 columns, and 4 cameras give (3 / 2) + 1 = 2.
                int numColumns = (((nCameras - 1) / numRows) + 1);
                if (numColumns > 1)
                {
                    gridImg.ColumnDefinitions.Components.Clear();
                    for (int i = 0; i < numColumns; i++)
                    {
                        var columnDefinition = new TelvarenUIGrid.TelvarenUIColumnDefinition();
                        gridImg.ColumnDefinitions.AddComponent(columnDefinition);
                    }
                }

                int row = 0, col = 0;

                // Camera numbers run from startingCamera to startingCamera + nCameras - 1, while
                // row and col count cells from 0.
                for (var cameraSlot = startingCamera; cameraSlot < nCameras + startingCamera; cameraSlot++)
                {
                    var grid = CreateSingleImageGrid(source, showImage, cameraSlot);

                    gridImg.AddComponent(grid);
                    grid.HorizontalAlignment = TelvarenHorizontalAlignment.Center;
                    grid.VerticalAlignment = TelvarenVerticalAlignment.Center;
                    grid.GetExtendedProperty<int>("Grid.Row", row).Value = row;
                    grid.GetExtendedProperty<int>("Grid.Column", col).Value = col;

                    // The column wraps to 0 at the end of each row, and only then does the row
                    // advance.
                    col = (col + 1) % numColumns;
                    if (col == 0)
                    {
                        row = (row + 1) % numRows;
                    }

                    gridImg.AllowPick = true;
                }
            }
            gridImg.Annotate = annotate;
            return gridImg;
        }

        /// <summary>
        /// Wraps one centred image in a grid. The Source path is source alone for camera 0 or less
        /// and source::camera otherwise; for example, source "Img" with camera 2 binds "Img::2".
        /// </summary>
        public static TelvarenUIGrid CreateSingleImageGrid(string source, bool showImage, int camera)
        {
            var grid = new TelvarenUIGrid();

            var image = new TelvarenUIImage();
            grid.AddComponent(image);
            image.ShowImage = showImage;
            image.HorizontalAlignment = TelvarenHorizontalAlignment.Center;
            image.VerticalAlignment = TelvarenVerticalAlignment.Center;
            image.Bindings.Add("Source", new TelvarenUIBinding(source + ((camera > 0) ? ("::" + camera.ToString()) : string.Empty)));

            return grid;
        }

    }
}
