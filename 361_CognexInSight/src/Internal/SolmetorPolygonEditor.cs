/*
 * Edits the point list of a polygon held in one spreadsheet cell on a connected SolmetorInSight,
 * or in the property sheet when it is open. Init records the target and, for a valid cell, fetches
 * the current points right away. The fetch and SetPoints run inside a SolmetorIspMessageStore
 * using block that is given HandleIspMessage for PolygonData. HandlePolygonData stores the decoded
 * points only when the reply names the stored cell. Single-point edits go out as text expressions
 * and leave mPoints as it is; UpdatePoints fetches the list again.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Core;
using Cognex.InSight.Cell;
using Cognex.InSight.Sensor;
using System.Diagnostics;

namespace Cognex.InSight.Internal
{
    [Serializable, ComVisible(false)]
    public sealed class SolmetorPolygonEditor : MarshalByRefObject, IPolygonEditor
    {
        private static readonly TraceSwitch mSwitch = new TraceSwitch("Polygon", "Trace Level");
        /// <summary>
        /// Null until a matching PolygonData reply is decoded; it is replaced as a whole and never
        /// changed in place.
        /// </summary>
        private SolmetorImageLocation[] mPoints;
        private bool mPropertySheetOpen;
        private SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Excluded from serialization, so a deserialized editor has no connection until Init or
        /// the InSight setter supplies one.
        /// </summary>
        [NonSerialized]
        private SolmetorInSight mInSight;

        public SolmetorPolygonEditor()
        {
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set { mInSight = value; }
        }

        public SolmetorCellLocation CellLocation
        {
            get { return mCellLocation; }
        }

        public void Init(SolmetorInSight insight, SolmetorCellLocation celllocation, bool propertySheetOpen)
        {
            this.InSight = insight;
            this.mCellLocation = celllocation;
            this.mPropertySheetOpen = propertySheetOpen;
            // The fetch is skipped for a null InSight or an invalid cell, which is how Detach
            // clears the target without contacting the device.
            if (mInSight != null && mCellLocation.IsValid)
            {
                SendGetPolygonPointListToInSight();
            }
        }

        public void Init(SolmetorInSight insight, SolmetorCellLocation celllocation)
        {
            this.Init(insight, celllocation, false);
        }

        public void Detach()
        {
            // The two-argument Init also resets the property-sheet flag to false; Points keeps its
            // last list.
            Init(null, SolmetorCellLocation.Invalid);
        }

        public SolmetorImageLocation[] Points
        {
            get { return mPoints; }
        }

        public void UpdatePoints()
        {
            SendGetPolygonPointListToInSight();
        }

        public void SetPoints(SolmetorImageLocation[] points)
        {
            using (SolmetorIspMessageStore contextApply = new SolmetorIspMessageStore(mInSight, IspMsgType.PolygonData, new IspMessageEventHandler(HandleIspMessage)))
            {
                // With the property sheet open the call targets it instead of the stored cell,
                // while HandlePolygonData still matches replies against mCellLocation.
                SolmetorCellLocation loc = mPropertySheetOpen ? SolmetorCellLocation.PropertySheet : mCellLocation;
                mInSight.GetInternalIsp().SendSetPolygon(loc, points, true);
            }
        }

        public void SetPoint(int index, SolmetorImageLocation point)
        {
            // "0" addresses the property sheet in expression form, matching
            // SolmetorCellLocation.PropertySheet in the binary calls.
            string loc = mPropertySheetOpen ? "0" : mCellLocation.ToString();
            // For example, with the property sheet open, index 2 and a point at row 10, column 20,
            // this gives SetPolygonPoint(0,2,10,20).
            string expr = string.Format("SetPolygonPoint({0},{1},{2},{3})", loc, index, point.Row, point.Column);
            if (mInSight != null)
            {
                // Sent with both flags false; nothing here waits for a reply or updates mPoints.
                mInSight.GetInternalIsp().SendRunSingleRun(expr, false, false);
            }
        }

        public void InsertPoint(int index, SolmetorImageLocation point)
        {
            string loc = mPropertySheetOpen ? "0" : mCellLocation.ToString();
            string expr = string.Format("InsertPolygonPoint({0},{1},{2},{3})", loc, index, point.Row, point.Column);
            mInSight.GetInternalIsp().SendRunSingleRun(expr, false, false);
        }

        public void RemovePoint(int index)
        {
            string loc = mPropertySheetOpen ? "0" : mCellLocation.ToString();
            string expr = string.Format("RemovePolygonPoint({0},{1})", loc, index);
            mInSight.GetInternalIsp().SendRunSingleRun(expr, false, false);
        }

        private void SendGetPolygonPointListToInSight()
        {
            using (SolmetorIspMessageStore contextApply = new SolmetorIspMessageStore(mInSight, IspMsgType.PolygonData, new IspMessageEventHandler(HandleIspMessage)))
            {
                SolmetorCellLocation loc = mPropertySheetOpen ? SolmetorCellLocation.PropertySheet : mCellLocation;
                mInSight.GetInternalIsp().SendGetPolygon(loc, true);
            }
        }

        private void HandlePolygonData(IspReader br)
        {
            Trace.WriteLineIf(mSwitch.TraceInfo, "HandlePolygonData");

            ushort flags = br.ReadUInt16();
            Trace.WriteLineIf(mSwitch.TraceInfo, "HandlePolygonData, Flags = " + flags);

            // The reply starts with flags, then the row, then one short that SplitSheetColumn
            // splits into sheet index and column. No sheet name is carried, so only the indices
            // can be compared.
            SolmetorCellLocation loc = default(SolmetorCellLocation);
            loc.Row = br.ReadInt16();
            int sheetColumn = br.ReadInt16();
            int sheetIndex, column;
            SolmetorCellLocation.SplitSheetColumn(sheetColumn, out sheetIndex, out column);
            loc.Column = column;
            loc.Sheet = new SolmetorSheetDefinition(sheetIndex, string.Empty);
            Trace.WriteLineIf(mSwitch.TraceInfo, "HandlePolygonData, Cell = " + loc);
            // A reply for any other cell is ignored and Points stays unchanged; only row, column
            // and sheet index are compared.
            if (loc.Row != mCellLocation.Row || loc.Column != mCellLocation.Column || loc.Sheet.Index != mCellLocation.Sheet.Index)
            {
                return;
            }

            // The rest of the message is the point list, decoded by
            // SolmetorCellEditPolygon.ReadPointList.
            mPoints = SolmetorCellEditPolygon.ReadPointList(br);
        }

        public void HandleIspMessage(object sender, IspMessageEventArgs e)
        {

            // Messages without a body are dropped before a reader is built.
            if (e.MessageBytes == null)
                return;
            // This MemoryStream constructor wraps the received array without copying it, as a
            // read-only stream whose buffer is publicly visible.
            MemoryStream message = new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true);
            using (IspReader br = new IspReader(message, mInSight.Language))
            {
                // Only PolygonData is handled; any other message type is disposed of unread.
                switch (e.Type)
                {
                    case IspMsgType.PolygonData:
                        HandlePolygonData(br);
                        Trace.WriteLineIf(mSwitch.TraceInfo, "Got Polygon Data");
                        break;
                }
            }
        }
    }
}
