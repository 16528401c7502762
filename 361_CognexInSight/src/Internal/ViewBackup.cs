/*
 * Takes and restores a snapshot of the custom view of every sheet. Backup stores each defined
 * view, with null for sheets without one, and Restore writes the stored views back by sheet index,
 * skipping nulls. Restore before any Backup does nothing.
 */
using System;
using System.Linq;
using Cognex.NetworkServer.ServiceBase;

namespace Cognex.InSight.Internal
{
    internal class ViewBackup
    {
        private readonly SolmetorIspClient mIspClient;
        private SolmetorView[] mViews;

        public ViewBackup(SolmetorIspClient ispClient)
        {
            mIspClient = ispClient;
        }

        /// <summary>
        /// Counts only stored views; example: three sheets with two defined views cost twice
        /// BaseCost.
        /// </summary>
        public int Cost
        {
            get
            {
                int cost = 0;
                if (mViews != null)
                {
                    cost = mViews.Count(v 
                        => v != null);
                }
                return cost * UndoAction.BaseCost;
            }
        }

        public static SolmetorView[] GetCustomViews(SolmetorIspClient ispClient)
        {
            // Array length is the sheet count at this moment, so entry i belongs to sheet i.
            SolmetorView[] views = new SolmetorView[ispClient.JobInfo.NumberOfSheets];
            for (int i = 0; i < ispClient.JobInfo.NumberOfSheets; i++)
            {
                ISolmetorSheet sheet = ispClient.JobInfo.GetSheet(i);
                // Missing sheets and undefined views leave a null entry.
                if (sheet != null && sheet.CustomView.IsDefined)
                {
                    SolmetorView view = new SolmetorView(sheet.CustomView);
                    views[i] = view;
                }
            }

            return views;
        }

        public void Backup()
        {
            mViews = GetCustomViews(mIspClient);
        }

        public void Restore()
        {
            if (mViews == null)
            {
                return;
            }

            // The loop runs over the stored array, so sheets added after the backup are not
            // touched.
            for (int i = 0; i < mViews.Length; i++)
            {
                SolmetorView view = mViews[i];
                if (view != null)
                {
                    // yes we have to restore the original view of this sheet as
                    ISolmetorSheet sheet = mIspClient.JobInfo.GetSheet(i);
                    if (sheet != null)
                    {
                        sheet.SetCustomView(view.ActiveRange, view.VisibleCells, view.CurrentLocation);
                    }
                }
            }
        }
    }
}
