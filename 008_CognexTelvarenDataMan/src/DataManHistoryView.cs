/*
 * Keeps a list of recent DataMan reads in step with the system's shared history. Refresh finds the
 * last item it already shows and appends only newer entries through AddItem, which records that
 * sequence number. It then highlights the current result while the system is frozen or paused.
 */
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.IO;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.DataMan
{
    internal class DataManHistoryView : DataManViewBase
    {
        #region Constructor
        public DataManHistoryView(TelvarenNamedItem name, ITelvarenServiceProvider services, int max_item_count)
            :
            base(services, name)
        {
            this.BackBrush = TelvarenBrushes.Graphite;
            lHistory = new TelvarenRecentListView();
            lHistory.MaxItemCount = max_item_count;
            this.AddView(lHistory);
        }
        #endregion

        #region Members
        /// <summary>
        /// Starts at -1, so the first Refresh normally finds no match and copies the whole history.
        /// </summary>
        private long _lastSyncedItem = -1; // Used to remember the last synchronized item
        private TelvarenRecentListView lHistory = null;
        #endregion

        #region Methods

        private void AddItem(long id, string s, TelvarenColor color)
        {
            lHistory.AddItem(id, s, color);
            _lastSyncedItem = id;
        }

        /// <summary>
        /// Adds the items in the given order without checking what the list already shows; the last
        /// one becomes the sync point for Refresh.
        /// </summary>
        public void AddItems(List<DataManHistoryItem> items)
        {
            foreach (DataManHistoryItem nextItem in items)
            {
                AddItem(nextItem._sequenceNumber, nextItem._text,nextItem._color);
            }
        }
        #endregion

        #region Base Class Overrides
        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
            if (ClientBounds.SizeX == 0 || ClientBounds.SizeY == 0)
            {
                return;
            }
            const int margin = 10;
            if (view == lHistory)
            {
                // The list is placed at fixed offsets, 10 from the left and 32 from the top,
                // losing 30 pixels of width and 42 of height: at 400 by 300 it gets 370 by 258.
                view.ClientBounds = new TelvarenRectangleF(margin, margin + 22, ClientBounds.SizeX - margin - margin - margin,
                                                      ClientBounds.SizeY - margin - margin - 22);
                lHistory.Resize();
            }
        }
        protected override void Refresh(ITelvarenToolResult result)
        {
            TelvarenDataManSystem system = _services.GetService(typeof(TelvarenDataManSystem)) 
                                      as TelvarenDataManSystem; 
            List<DataManHistoryItem> items = (system == null ? null : system.History);
            if (items != null)
            {
                // The shared list is locked while it is scanned and copied, so any code locking
                // the same list waits.
                lock (items)
                {
                    // Scanning backwards from the end: with sequences 5, 6, 7, 8 and 6 last
                    // synced, the while loop stops at index 1 and the for loop adds 7 and 8. If 6
                    // is absent, i reaches -1 and everything is added.
                    int count = items.Count;
                    int i = count;
                    // Find where to start syncing the list items 
                    while (--i >= 0 && items[i]._sequenceNumber != _lastSyncedItem) ;
                    for (; ++i < count; ) // Add items
                    {
                        DataManHistoryItem item = items[i];
                        AddItem(item._sequenceNumber, item._text, item._color);
                    }
                }
                // A highlight id of -1 clears the highlight when the system is live or the result
                // is of another type.
                if ((system.IsFrozen || system.IsPaused) && result is TelvarenDataManResult)
                    lHistory.HighlightedItemId = (result as TelvarenDataManResult).SequenceNumber;
                else
                    lHistory.HighlightedItemId = -1;
            }
            base.Refresh(result);
        }
        #endregion
    }
}
