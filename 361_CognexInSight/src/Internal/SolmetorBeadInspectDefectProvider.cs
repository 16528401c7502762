/*
 * Keeps the current list of bead inspection defects for one cell and raises PropertyChanged when
 * that list changes. Update pulls the list as a JSON array from the cell's defects resource. The
 * IspMessage handler builds it from binary messages, each carrying one defect; begin and end flags
 * bracket a batch in a pending list, which replaces Defects only when the end flag arrives. The
 * Expression event caches the cell's expression, so that ShowDefectEdges can rerun the
 * property-sheet cell after asking the device to draw a defect's edges. Dispose detaches both
 * handlers and drops the device reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Cell;
using Cognex.InSight.Extensions;

using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    [Guid("6C605F29-3C11-41C1-87B5-EFAC196D68E0")]
    [ComVisible(false)]
    public class SolmetorBeadInspectDefectProvider : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Last segment of the resource path read by FetchDefects.
        /// </summary>
        private const string PropertyName = "defects";

        #region Fields

        private SolmetorInSight mInSight;
        private SolmetorCellLocation mCellLocation;
        /// <summary>
        /// Expression cached from the Expression event; GetCellExpression falls back to the
        /// property-sheet cell while this is null or empty.
        /// </summary>
        private string mCellExpression;

        /// <summary>
        /// Defects gathered between a begin and an end message; never exposed publicly.
        /// </summary>
        private readonly List<SolmetorBeadInspectDefect> mPendingDefectList = new List<SolmetorBeadInspectDefect>();
        /// <summary>
        /// Backing list of Defects; it is refilled in place, so a caller holding the returned
        /// enumerable sees later changes.
        /// </summary>
        private readonly List<SolmetorBeadInspectDefect> mDefectList = new List<SolmetorBeadInspectDefect>();

        #endregion

        #region Constructors

        public SolmetorBeadInspectDefectProvider(SolmetorInSight inSight, SolmetorCellLocation location)
        {
            mInSight = inSight;
            mCellLocation = location;

            SubscribeToEvents();
        }

        #endregion

        #region IDisposable Methods

        public void Dispose()
        {
            UnsubscribeFromEvents();

            mInSight = null;
            mCellExpression = null;
        }

        #endregion

        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public Properties

        public IEnumerable<SolmetorBeadInspectDefect> Defects
        {
            get { return mDefectList; }
            private set
            {
                // Materialized into an array so the comparison and refill work on a fixed copy,
                // even when value is the pending list; null becomes an empty sequence.
                value = (value ?? Enumerable.Empty<SolmetorBeadInspectDefect>()).ToArray();

                // SequenceEqual uses the defects' own equality, so an identical list raises no
                // event; e.g. assigning null over an already empty list stays silent.
                if (!mDefectList.SequenceEqual(value))
                {
                    mDefectList.Clear();

                    mDefectList.AddRange(value);

                    FirePropertyChanged("Defects");
                }
            }
        }

        #endregion

        #region Public Methods

        public void Update()
        {
            // A failed or offline fetch returns null, which the setter turns into an empty list.
            Defects = FetchDefects();
        }

        /// <summary>
        /// Asks the device to draw a defect's edges with a margin of five calipers on each side, or
        /// to clear them when defect is null. Example: calipers 10 to 14 give start 5 and count
        /// 5+10=15, i.e. calipers 5 through 19; calipers 2 to 4 give start 0 because of the clamp,
        /// with count 13.
        /// </summary>
        public void ShowDefectEdges(SolmetorBeadInspectDefect defect, IProcessPropertySheetUpdates updateProcessor)
        {
            int defectIndex = -1;

            int caliperStart = -1;
            int showCount = 0;

            if (defect != null)
            {
                defectIndex = defect.DefectIndex;
                caliperStart = Math.Max(0, defect.FirstCaliperIndex - 5);
                showCount = defect.LastCaliperIndex - defect.FirstCaliperIndex + 1 + 10;
            }

            // Nothing is sent after Dispose or while the device is offline.
            if (mInSight != null && mInSight.State != SolmetorInSightState.Offline)
            {
                // For the property sheet, an edit must already be in progress on the device;
                // otherwise the call throws InvalidOperationException.
                if (mCellLocation == SolmetorCellLocation.PropertySheet && !mInSight.GetInternalIsp().EditInProgress)
                {
                    throw new InvalidOperationException();
                }

                // Built with invariant culture; with location text X, defect index 2, start 5 and
                // count 15 it reads SetBeadShowGraphics(X,1,2,5,15), and a null defect gives
                // SetBeadShowGraphics(X,0,-1,-1,0). The property sheet is sent as location 0.
                string commandString = string.Format(CultureInfo.InvariantCulture, "SetBeadShowGraphics({0},{1},{2},{3},{4})",
                    (mCellLocation == SolmetorCellLocation.PropertySheet) ? "0" : mCellLocation.ToString(),
                    (defect != null) ? "1" : "0",
                    defectIndex, caliperStart, showCount);

                string errorMessage;
                // Only a zero result leads to the refresh below.
                int result = mInSight.SendEvCommand(commandString, out errorMessage);

                if (result == 0 && mCellLocation == SolmetorCellLocation.PropertySheet)
                {
                    // Refresh
                    string cellExpression = GetCellExpression();

                    if (!string.IsNullOrEmpty(cellExpression))
                    {
                        // Runs the property-sheet cell once with the expression so the new
                        // graphics appear, then lets the caller apply pending updates;
                        // updateProcessor may be null.
                        mInSight.GetInternalIsp().SendRunSingleRun(cellExpression, false, true);

                        updateProcessor?.ProcessPendingUpdates();
                    }
                }
            }
        }

        /// <summary>
        /// Same as ShowDefectEdges with a null defect, which sends the clear form of the command.
        /// </summary>
        public void HideDefectEdges(IProcessPropertySheetUpdates updateProcessor)
        {
            ShowDefectEdges(null, updateProcessor);
        }

        #endregion

        #region Private Properties

        private bool InSightConnected
        {
            get { return (mInSight != null) && mInSight.State != SolmetorInSightState.Offline; }
        }

        /// <summary>
        /// Null after Dispose or while offline, which makes FetchDefects return null without making
        /// a request.
        /// </summary>
        private ITelvarenResource GetSystemResource()
        {
            if (!InSightConnected)
            {
                return null;
            }

            return mInSight.GetInternalIsp().SystemResource;
        }

        private string ResourcePath
        {
            get
            {
                if (mCellLocation == SolmetorCellLocation.PropertySheet)
                {
                    return string.Format("/job/app/sheet/getEditCellData/{0}", PropertyName);
                }
                
                return string.Format("/job/app/sheet/cells/{0}/tool/{1}", mCellLocation, PropertyName);
            }
        }

        /// <summary>
        /// Returns the parsed array or null. A null reply becomes an empty string, which the JSON
        /// parser reads as null. Any exception, whether from the network or from parsing, is
        /// swallowed and also yields null.
        /// </summary>
        private SolmetorBeadInspectDefect[] FetchDefects()
        {
            var defects = (SolmetorBeadInspectDefect[])null;

            ITelvarenResource systemResource = GetSystemResource();
            if (systemResource != null)
            {
                try
                {
                    object json = systemResource.Get(ResourcePath) ?? string.Empty;

                    defects = JsonConvert.DeserializeObject<SolmetorBeadInspectDefect[]>(json.ToString());
                }
                catch (SolmetorNetworkException solmetorEx)
                {
                    var comEx = solmetorEx.FindInnerException<COMException>();
                }
                catch (Exception)
                {
                }
            }

            return defects;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Both handlers attach only for a valid location or the property sheet; removing first
        /// prevents a double attachment.
        /// </summary>
        private void SubscribeToEvents()
        {
            UnsubscribeFromEvents();

            if (mInSight != null)
            {
                if (mCellLocation.IsValid || (mCellLocation == SolmetorCellLocation.PropertySheet))
                {
                    mInSight.GetInternalIsp().IspMessage += InSight_IspMessage;
                    mInSight.GetInternalIsp().Expression += InSight_Expression;
                }
            }
        }

        private void UnsubscribeFromEvents()
        {
            if (mInSight != null)
            {
                mInSight.GetInternalIsp().IspMessage -= InSight_IspMessage;
                mInSight.GetInternalIsp().Expression -= InSight_Expression;
            }
        }

        /// <summary>
        /// Setter clears and refills; assigning null just empties the list.
        /// </summary>
        private IEnumerable<SolmetorBeadInspectDefect> PendingDefects
        {
            get { return mPendingDefectList; }
            set
            {
                mPendingDefectList.Clear();
                mPendingDefectList.AddRange(value ?? Enumerable.Empty<SolmetorBeadInspectDefect>());
            }
        }

        private void AddPendingDefect(SolmetorBeadInspectDefect defect)
        {
            mPendingDefectList.Add(defect);
        }

        /// <summary>
        /// Prefers the cached expression; if none is cached, reads the property-sheet cell whatever
        /// mCellLocation is, and returns null when neither source has one.
        /// </summary>
        private string GetCellExpression()
        {
            string cellExpression = mCellExpression;

            if (string.IsNullOrEmpty(mCellExpression))
            {
                SolmetorCell cell = null;

                if ((mInSight != null) && (mInSight.Results != null))
                {
                    cell = mInSight.Results.PropertySheetCell;
                }

                if (cell != null)
                {
                    cellExpression = cell.GetExpression();
                }
            }

            return cellExpression;
        }

        /// <summary>
        /// Passed to defect parsing; null after Dispose.
        /// </summary>
        private SolmetorResourceText ResourceText
        {
            get
            {
                if (mInSight == null)
                {
                    return null;
                }
                
                return mInSight.GetInternalIsp().ResourceText;
            }
        }

        private void InSight_Expression(object sender, ExpressionEventArgs e)
        {
            mCellExpression = e.Expression.Expression;
        }

        /// <summary>
        /// Decodes one bead result message: an Int16 package version, a packed cell location, a
        /// UInt32 flag word, then one defect. Messages for other cells are ignored.
        /// </summary>
        private void InSight_IspMessage(object sender, IspMessageEventArgs ispMessageEventArgs)
        {
            try
            {
                if (ispMessageEventArgs.Type == IspMsgType.BeadInspectResultData)
                {
                    using (var streamIn = new System.IO.MemoryStream(ispMessageEventArgs.MessageBytes))
                    using (var ispReader = new IspReader(streamIn, mInSight.GetInternalIsp().Language))
                    {
                        int packageVersion = ispReader.ReadInt16();
                        var cellLocation = SolmetorCellLocation.FromPackedInt32(ispReader);

                        if (cellLocation == mCellLocation)
                        {
                            var contentFlags =
                                (SolmetorBeadInspectMessageContentFlags) ispReader.ReadUInt32();

                            // Bit 0 marks a defect payload; bits 28, 29 and 30 mark clear, begin
                            // and end. Example: bits 0, 29 and 30 together start a fresh batch,
                            // add one defect and publish it at once as a one-item list.
                            bool hasDefectMask = (1 << 0) == ((int) contentFlags & (1 << 0));
                            bool isClearCommand = (1 << 28) == ((int) contentFlags & (1 << 28));
                            bool isBeginCommand = (1 << 29) == ((int) contentFlags & (1 << 29));
                            bool isEndCommand = (1 << 30) == ((int) contentFlags & (1 << 30));

                            if (hasDefectMask)
                            {
                                if (isClearCommand)
                                {
                                    // Empties both lists; PropertyChanged fires only if defects
                                    // were showing.
                                    PendingDefects = null;
                                    Defects = null;
                                }
                                else
                                {
                                    if (isBeginCommand)
                                    {
                                        PendingDefects = null;
                                    }

                                    // Every message without the clear flag adds exactly one
                                    // defect, so messages with neither begin nor end extend the
                                    // current batch.
                                    SolmetorBeadInspectDefect defect = SolmetorBeadInspectDefect.FromStream(ispReader, ResourceText);

                                    AddPendingDefect(defect);

                                    if (isEndCommand)
                                    {
                                        // The setter copies the batch before the next line clears
                                        // the pending list, so the published defects survive.
                                        Defects = PendingDefects;

                                        PendingDefects = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Sink any exceptions that occur while handling events
            }
        }

        private void FirePropertyChanged(string propertyName)
        {
            // Copying the delegate first keeps a handler that is removed concurrently from making
            // it null between the check and the call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
