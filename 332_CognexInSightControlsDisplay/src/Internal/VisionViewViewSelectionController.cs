/*
 * Moves view documents between a sensor and an IVisionViewItemView. Assigning a sensor reads its
 * UI document service and fills the view with one item per document; OnAccept writes each item's
 * visibility, in the view's current order, back to that service. Both steps run only when a sensor
 * is set and its state is not NotConnected. The static EnsureVisible helper scrolls a grid so a
 * given row can be seen.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Telvaren.Services;
    using Cognex.Telvaren.UserInterface;
    using Cognex.InSight.Controls.Display.Extensions;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Internal;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class VisionViewViewSelectionController
    {
        /// <summary>
        /// The view that is read and filled, fixed at construction.
        /// </summary>
        private readonly IVisionViewItemView mView;
        private SolmetorInSight mInSight;

        public VisionViewViewSelectionController(IVisionViewItemView view)
        {
            mView = view;
        }

        public SolmetorInSight InSight
        {
            // A non-null sensor triggers an immediate reload; null only clears the reference.
            set
            {
                mInSight = value;
                if (mInSight != null)
                {
                    LoadVisionViewSettings();
                }
            }
            get
            {
                return mInSight;
            }
        }

        public void OnAccept()
        {
            SaveVisionViewSettings();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed")]
        public static void EnsureVisible(DataGridView gridView, int index)
        {
            try
            {
                if (-1 < index &&
                    index < gridView.Rows.Count)
                {
                    // The number of shown rows is estimated by dividing the displayed cell count
                    // by the column count.
                    var count = gridView.GetCellCount(DataGridViewElementStates.Displayed) / gridView.Columns.Count;
                    if (index < gridView.FirstDisplayedScrollingRowIndex)
                    {
                        gridView.FirstDisplayedScrollingRowIndex = index;
                    }
                    else if (index >= (gridView.FirstDisplayedScrollingRowIndex + count))
                    {
                        gridView.FirstDisplayedScrollingRowIndex = index - count + 1;
                    }
                }
            }
            catch { }
        }

        private void LoadVisionViewSettings()
        {
            if (mInSight != null &&
                mInSight.State != SolmetorInSightState.NotConnected)
            {
                // The view is cleared first so items from an earlier load are not kept.
                mView.Clear();
                SolmetorIspClient isp = mInSight.GetInternalIsp();
                ITelvarenUIDocumentService documentservice = (ITelvarenUIDocumentService)isp.GetService(typeof(ITelvarenUIDocumentService));
                List<VisionViewItem> items = new List<VisionViewItem>();
                bool supportscustomvision = isp.GetSupportsCustomView();
                // Items follow the service's document order, which becomes the initial grid order.
                foreach (var doc in documentservice.UIDocuments)
                {
                    var item = new VisionViewItem
                    {
                        Visible = doc.Visible,
                        Views = doc.GetLocalizedName(),
                        Document = doc,
                        Notes = string.Empty
                    };
                    // Documents whose names contain LastPlusLastFailedView, or CustomView when the
                    // sensor lacks custom view support, get the VisionViewOnly note.
                    if (doc.Name.Contains("LastPlusLastFailedView") ||
                       (doc.Name.Contains("CustomView") && !supportscustomvision))
                    {
                        item.Notes = Resources.InSightDisplay.VisionViewOnly;
                    }
                    items.Add(item);
                }

                // Assigning all items at once lets the view recompute AcceptEnabled a single time.
                mView.Items = items;
            }
        }

        private void SaveVisionViewSettings()
        {
            if (mInSight != null &&
                mInSight.State != SolmetorInSightState.NotConnected)
            {
                // The copy follows the view's current order, so row moves are saved as the new
                // document order.
                var sensorviews = new List<VisionViewItem>(mView.Items);
                var documents = sensorviews.ConvertAll((item) =>
                {
                    // Each item holds the document object taken during loading, so its Visible
                    // flag is set on that object directly.
                    var doc = item.Document;
                    doc.Visible = item.Visible;
                    return doc;
                });
                SolmetorIspClient isp = mInSight.GetInternalIsp();
                ITelvarenUIDocumentService documentservice = (ITelvarenUIDocumentService)isp.GetService(typeof(ITelvarenUIDocumentService));
                // Assigning the array replaces the service's document list with this order and
                // visibility.
                documentservice.UIDocuments = documents.ToArray();
            }
        }
    }
}
