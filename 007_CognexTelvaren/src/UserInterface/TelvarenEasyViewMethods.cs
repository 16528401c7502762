/*
 * Stores a list of property views in a document service as easy-view documents and reads them
 * back. SetEasyViewItems drops every document whose editor string starts with the easy-view editor
 * name, then uses CreateEasyView to build a variant with an image and one without. The first
 * variant goes to the front of the list and the second to the end. The GetEasyViewItems overloads
 * find the first such document and use FindElement to reach its items panel by browse name.
 */
namespace Cognex.Telvaren.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Services;

    /// <summary>
    /// Helper functions for implementing the easy view properties.
    /// </summary>
    public static class TelvarenEasyViewMethods
    {
        /// <summary>
        /// Documents are recognised by a prefix match on this name, so any editor string built by
        /// CreateEasyView, whatever its version suffix, counts as an easy view.
        /// </summary>
        private const string EasyViewEditorName = "EasyViewEditor";
        private const string EasyViewEditorVersion = "1.0";
        private const string EasyViewItemsName = "EasyViewItems";

        /// <summary>
        /// Get all the easy view items from the ITelvarenUIDocumentService.
        /// </summary>
        /// <param name="docService">ITelvarenUIDocumentService.</param>
        /// <returns>Array of easy view items.</returns>
        public static TelvarenUIPropertyView[] GetEasyViewItems(ITelvarenUIDocumentService docService)
        {
            TelvarenUIPropertyView[] outTelvarenUIPropertyView = null;
            if (docService != null)
            {
                // The first easy-view document in service order wins, which after SetEasyViewItems
                // is the with-image variant at index 0; null is returned if none exists.
                foreach (TelvarenUIDocument doc in docService.UIDocuments)
                {
                    if (doc.Editor != null && doc.Editor.StartsWith(EasyViewEditorName))
                    {
                        outTelvarenUIPropertyView = GetEasyViewItems(doc);
                        break;
                    }
                }
            }
            return outTelvarenUIPropertyView;
        }

        /// <summary>
        /// Store the easy view items in the documents dynamically.
        /// </summary>
        /// <param name="docService">ITelvarenUIDocumentService.</param>
        /// <param name="propertyViews">TelvarenUIPropertyView.</param>
        public static void SetEasyViewItems(ITelvarenUIDocumentService docService, IEnumerable<TelvarenUIPropertyView> propertyViews)
        {
            if (docService != null)
            {
                // Both documents are built before the list is checked for items, so propertyViews
                // is enumerated here, again below, and once more for the count.
                TelvarenUIDocument easyViewWith = CreateEasyView("EasyViewWithImage", propertyViews, "System.ImageWithGraphics");
                TelvarenUIDocument easyViewWithout = CreateEasyView("EasyViewWithoutImage", propertyViews, null);

                List<ITelvarenUIDocument> docs = new List<ITelvarenUIDocument>(docService.UIDocuments);

                // Walking backwards keeps the indices of unvisited entries stable as matches are
                // removed.
                for (int docIndex = docs.Count - 1; docIndex >= 0; docIndex--)
                {
                    ITelvarenUIDocument doc = docs[docIndex];
                    if (doc.Editor != null && doc.Editor.StartsWith(EasyViewEditorName))
                    {
                        docs.RemoveAt(docIndex);
                    }
                }

                // With no views, the old easy views are still removed and nothing replaces them,
                // which clears the feature from the service.
                if (new List<TelvarenUIPropertyView>(propertyViews).Count > 0)
                {
                    docs.Insert(0, easyViewWith);
                    docs.Add(easyViewWithout);
                }

                docService.UIDocuments = docs.ToArray();
            }
        }

        /// <summary>
        /// Create a document that is an easy view.
        /// </summary>
        /// <param name="name">Name of document.</param>
        /// <param name="propertyViews">TelvarenUIPropertyView.</param>
        /// <param name="imagePath">Path to image.</param>
        /// <returns>TelvarenUIDocument.</returns>
        public static TelvarenUIDocument CreateEasyView(string name, IEnumerable<TelvarenUIPropertyView> propertyViews, string imagePath)
        {
            TelvarenUIDocument doc = new TelvarenUIDocument();
            doc.Name = name;
            // The editor becomes "EasyViewEditor 1.0"; the StartsWith checks elsewhere rely on
            // this prefix.
            doc.Editor = EasyViewEditorName + " " + EasyViewEditorVersion;
            TelvarenUIStackPanel items = new TelvarenUIStackPanel();
            items.Name = EasyViewItemsName;

            TelvarenUIGrid grid = new TelvarenUIGrid();
            doc.Components.Add(grid);

            if (imagePath != null)
            {
                TelvarenUIGrid.TelvarenUIRowDefinition header = new TelvarenUIGrid.TelvarenUIRowDefinition();
                header.VerticalAlignment = TelvarenVerticalAlignment.Top;
                // Any default rows are cleared so the grid has exactly two: a top-aligned header
                // and a bottom-aligned tools row capped at height 207.
                grid.RowDefinitions.Components.Clear();
                grid.RowDefinitions.Components.Add(header);
                TelvarenUIImage image = new TelvarenUIImage();
                image.HorizontalAlignment = TelvarenHorizontalAlignment.Right;
                image.VerticalAlignment = TelvarenVerticalAlignment.Top;
                // The image source is bound to the given path; for "System.ImageWithGraphics" the
                // binding text is "{Binding Path=System.ImageWithGraphics}".
                image.Bindings.Add("Source", new TelvarenUIBinding(imagePath));

                TelvarenUIGrid.TelvarenUIRowDefinition tools = new TelvarenUIGrid.TelvarenUIRowDefinition();
                tools.MaxHeight = 207;
                tools.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
                grid.RowDefinitions.Components.Add(tools);

                grid.Components.Add(image);
                // The top margin is 2 rather than 5 because the panel sits under the image row.
                items.Margin = new TelvarenThickness(5, 2, 5, 5);
                grid.Components.Add(items);
                // The panel is placed in row index 1, the tools row, while the image gets no row
                // assignment here.
                TelvarenUIGrid.GetRowProperty(items).Value = 1;
            }
            else
            {
                items.Margin = new TelvarenThickness(5, 5, 5, 5);
                grid.Components.Add(items);
            }

            foreach (TelvarenUIPropertyView view in propertyViews)
            {
                items.Components.Add(view);
            }

            return doc;
        }

        /// <summary>
        /// Public method that finds all easy view items in an easy view document.
        /// </summary>
        /// <param name="doc">TelvarenUIDocument.</param>
        /// <returns>Array of easy view items.</returns>
        public static TelvarenUIPropertyView[] GetEasyViewItems(TelvarenUIDocument doc)
        {
            // A document that is not an easy view returns null rather than an empty array, so
            // callers can tell the two cases apart.
            if (doc.Editor == null || !doc.Editor.StartsWith(EasyViewEditorName))
            {
                return null;
            }

            List<TelvarenUIPropertyView> outViews = new List<TelvarenUIPropertyView>();

            ITelvarenComponent items = FindElement(doc, EasyViewItemsName);

            if (items == null)
            {
                return null;
            }

            // Only TelvarenUIPropertyView children are returned and other components are skipped,
            // so a panel with no views yields an empty array.
            foreach (ITelvarenComponent view in items.Components)
            {
                if (view is TelvarenUIPropertyView)
                {
                    outViews.Add((TelvarenUIPropertyView)view);
                }
            }

            return outViews.ToArray();
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first component, starting with the
        /// element itself, whose BrowseName equals the name, or null if no component in the tree
        /// matches.
        /// </summary>
        private static ITelvarenComponent FindElement(ITelvarenComponent element, string name)
        {
            if (element.BrowseName == name)
            {
                return element;
            }

            foreach (ITelvarenComponent child in element.Components)
            {
                ITelvarenComponent found = FindElement(child, name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
