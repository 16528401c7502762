namespace Cognex.InSight.Internal
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.IO;
    using System.Globalization;

    using Cognex.Telvaren;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Extensions;

    using Newtonsoft.Json;

    /// <summary>
    /// A class defining a bead inspect defect data provider.
    /// </summary>
    [ComVisible(false)]
    [Guid("6C605F29-3C11-41C1-87B5-EFAC196D68E0")]
    public class SolmetorBeadInspectDefectProvider : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Appended to the tool resource path so the device returns this cell's defect list as
        /// JSON.
        /// </summary>
        private const string PropertyName = "defects";

        /// <summary>
        /// Subscribes right away, so ISP messages for this cell start filling the defect list as
        /// soon as the provider exists.
        /// </summary>
        public SolmetorBeadInspectDefectProvider(SolmetorInSight inSight, SolmetorCellLocation location)
        {
            mInSight = inSight;
            mCellLocation = location;
            SubscribeToEvents();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // Unsubscribe before clearing mInSight, because UnsubscribeFromEvents does nothing
            // once mInSight is null.
            UnsubscribeFromEvents();
            mInSight = null;
            mCellExpression = null;
        }

        /// <summary>
        /// Event to alert clients when the defect list has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// An enumerable object containing defects.
        /// </summary>
        public IEnumerable<SolmetorBeadInspectDefect> Defects
        {
            get
            {
                return mDefectList;
            }

            private set
            {
                // Materialize first so the comparison and the AddRange both walk the same
                // snapshot; null becomes an empty set, which clears the list.
                value = (value ?? Enumerable.Empty<SolmetorBeadInspectDefect>()).ToArray();
                // Only a real change in content raises PropertyChanged, so repeated identical
                // updates don't refresh bound views.
                if (!mDefectList.SequenceEqual(value))
                {
                    mDefectList.Clear();
                    mDefectList.AddRange(value);
                    FirePropertyChanged("Defects");
                }
            }
        }

        /// <summary>
        /// Update the defects from InSight.
        /// </summary>
        public void Update()
        {
            // FetchDefects returns null when disconnected or on any error, and the setter turns
            // that into an empty list.
            this.Defects = this.FetchDefects();
        }

        /// <summary>
        /// Show a defect's edges. Inside InspectPro, also show the defect's graphics.
        /// </summary>
        /// <param name="defect">A defect to show. A value of null will clear any currently showing edges.</param>
        /// <param name="updateProcessor">Object to request an immediate ProcessPropertySheet</param>
        public void ShowDefectEdges(SolmetorBeadInspectDefect defect, IProcessPropertySheetUpdates updateProcessor)
        {
            int defectIndex = -1;
            int caliperStartIndex = -1;
            int caliperCount = 0;

            if (defect != default(SolmetorBeadInspectDefect))
            {
                defectIndex = defect.DefectIndex;
                // Shows five calipers of context before the defect, clamped at zero. Example:
                // first caliper 3 starts at 0.
                caliperStartIndex = Math.Max(0, defect.FirstCaliperIndex - 5);
                // Counts the defect's calipers plus five on each side. Example: calipers 20 to 24
                // give 5 + 10 = 15.
                caliperCount = defect.LastCaliperIndex - defect.FirstCaliperIndex + 1 + 10;
            }

            // When disconnected the call silently does nothing, so hiding edges during shutdown
            // doesn't throw.
            if (mInSight != null && mInSight.State != SolmetorVisionAppState.Disconnected)
            {
                // If we're in a non property-sheet cell, always send... OR...
                // if we're editing the property sheet and changed to showing a defect, send
                if (mCellLocation != SolmetorCellLocation.PropertySheet ||
                    mInSight.GetInternalIsp().EditInProgress)
                {
                    // A property-sheet cell is addressed as "0", any other cell by its location
                    // text; the second argument is 1 to show and 0 to clear.
                    string cmd = string.Format(
                        CultureInfo.InvariantCulture,
                        "SetBeadShowGraphics({0},{1},{2},{3},{4})",
                        mCellLocation == SolmetorCellLocation.PropertySheet ? "0" : mCellLocation.ToString(),
                        defect != default(SolmetorBeadInspectDefect) ? "1" : "0",
                        defectIndex,
                        caliperStartIndex,
                        caliperCount);
                    string result;
                    var status = mInSight.SendEvCommand(cmd, out result);

                    // In property sheet only, send the cell expression, to "fire" the cell and force an ProcessPropertySheet.
                    // Send ProcessPropertySheet immediately if the caller desires it. Otherwise, let normal data flow proceed.
                    // Get the last run expression. If a value check fails, no cell expression is available (one scenario of this is Job Manager's data sheet calling this method).
                    if (status == 0 && mCellLocation == SolmetorCellLocation.PropertySheet)
                    {
                        // A property-sheet command only takes effect after the cell runs again, so
                        // the last expression is resent to force ProcessPropertySheet.
                        string expression = this.GetCellExpression();
                        if (!string.IsNullOrEmpty(expression))
                        {
                            mInSight.GetInternalIsp().SendRunSingleRun(expression, false, true);
                            if (updateProcessor != null)
                            {
                                updateProcessor.ProcessPendingUpdates();
                            }
                        }
                    }
                }
                else
                {
                    // Reached only for a property-sheet provider when no edit is in progress on a
                    // connected device.
                    throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Hides all the defect edges.
        /// </summary>
        /// <param name="updateProcessor">Object to request an immediate ProcessPropertySheet</param>
        public void HideDefectEdges(IProcessPropertySheetUpdates updateProcessor)
        {
            this.ShowDefectEdges(default(SolmetorBeadInspectDefect), updateProcessor);
        }

        /// <summary>
        /// Determines whether InSight is Connected or not.
        /// </summary>
        private bool InSightConnected
        {
            get { return mInSight != null && mInSight.State != SolmetorVisionAppState.Disconnected; }
        }

        /// <summary>
        /// Gets the InSight system resource from the IISP object.
        /// </summary>
        /// <returns>The system resource or null if it's unavailable.</returns>
        private ITelvarenResource GetSystemResource()
        {
            // Get the InSight system resource (if we can).
            return this.InSightConnected ? mInSight.GetInternalIsp().SystemResource : null;
        }

        /// <summary>
        /// Gets the resource path, based on the cell path, for obtaining defects.
        /// </summary>
        private string ResourcePath
        {
            get
            {
                return (mCellLocation == SolmetorCellLocation.PropertySheet) ?
                    string.Format("/job/app/sheet/getEditCellData/{0}", PropertyName) :
                    string.Format("/job/app/sheet/cells/{0}/tool/{1}", mCellLocation, PropertyName);
            }
        }

        /// <summary>
        /// Obtains the defects from InSight, if connected (and they're available).
        /// </summary>
        /// <returns>An array of defects or null.</returns>
        private SolmetorBeadInspectDefect[] FetchDefects()
        {
            SolmetorBeadInspectDefect[] defects = null;

            // Get the InSight system resource (if we can).
            var system = this.GetSystemResource();

            // Get the resource. This resource just returns an array in json serialized form.
            if (system != null)
            {
                try
                {
                    // A null resource becomes an empty string, which deserializes to null rather
                    // than throwing.
                    string resourceString = (system.Get(this.ResourcePath) ?? string.Empty).ToString();

                    // Deserialize into our bead inspect defect array.
                    defects = JsonConvert.DeserializeObject<SolmetorBeadInspectDefect[]>(resourceString);
                }
                catch (SolmetorNetworkException robotException)
                {
                    // The result is discarded; network and parse failures both end with a null
                    // return.
                    robotException.FindInnerException<System.Runtime.InteropServices.COMException>();
                }
                catch (Exception)
                {
                }
            }

            return defects;
        }

        /// <summary>
        /// Subscribes to events (if not already subscribed).
        /// </summary>
        private void SubscribeToEvents()
        {
            // Unsubscribing first keeps a repeated call from attaching the handlers twice.
            this.UnsubscribeFromEvents();
            // Only valid cells or the property sheet receive messages; otherwise the provider
            // stays passive.
            if (mInSight != null && (mCellLocation.IsValid || mCellLocation == SolmetorCellLocation.PropertySheet))
            {
                mInSight.GetInternalIsp().IspMessage += this.InSight_IspMessage;
                mInSight.GetInternalIsp().Expression += InSight_Expression;
            }
        }

        /// <summary>
        /// Unsubscribe from events.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (mInSight != null)
            {
                mInSight.GetInternalIsp().IspMessage -= this.InSight_IspMessage;
                mInSight.GetInternalIsp().Expression -= InSight_Expression;
            }
        }

        /// <summary>
        /// Gets/sets the pending defects.
        /// </summary>
        private IEnumerable<SolmetorBeadInspectDefect> PendingDefects
        {
            get
            {
                return mPendingDefectList;
            }

            set
            {
                // Clear before AddRange. Passing PendingDefects to itself would empty it first.
                mPendingDefectList.Clear();
                mPendingDefectList.AddRange(value ?? Enumerable.Empty<SolmetorBeadInspectDefect>());
            }
        }

        /// <summary>
        /// Adds a pending defect.
        /// </summary>
        /// <param name="defect">The defect to add</param>
        private void AddPendingDefect(SolmetorBeadInspectDefect defect)
        {
            mPendingDefectList.Add(defect);
        }

        /// <summary>
        /// Get the last run expression. If a value check fails, no cell expression is available (one scenario of this is Job Manager's data sheet calling this method).
        /// </summary>
        private string GetCellExpression()
        {
            var expression = mCellExpression;
            // The cached expression from the Expression event wins; the property-sheet cell is
            // read only when nothing was cached.
            if (string.IsNullOrEmpty(mCellExpression))
            {
                // No saved value, read from InSight.
                Cognex.InSight.Cell.SolmetorCell psCell = null;
                if (mInSight != null && mInSight.Results != null)
                {
                    psCell = mInSight.Results.PropertySheetCell;
                }
                if (psCell != null)
                {
                    expression = psCell.GetExpression();
                }
            }

            return expression;
        }

        /// <summary>
        /// Gets the ISP Message resource 'Cache'. This cache consists of string paired with IDs. For example,
        /// label3 might be "Completed in 4 Secs." and "Completed in 4 Secs." is paired with an ID that is stored in an ISP message.
        /// </summary>
        private SolmetorResourceText ResourceText
        {
            get
            {
                return mInSight != null ? mInSight.GetInternalIsp().ResourceText : null;
            }
        }

        /// <summary>
        /// Save this so we can send it if the user chooses to see a defect's graphics.
        /// </summary>
        private void InSight_Expression(object sender, ExpressionEventArgs e)
        {
            // Cached so ShowDefectEdges can rerun the property sheet without asking the device.
            mCellExpression = e.Expression.Expression;
        }

        /// <summary>
        /// Handles bead inspect messages from Solmetor.
        /// </summary>
        private void InSight_IspMessage(object sender, IspMessageEventArgs ispMessageEventArgs)
        {
            try
            {
                if (ispMessageEventArgs.Type == IspMsgType.BeadInspectResultData)
                {
                    using (var stream = new MemoryStream(ispMessageEventArgs.MessageBytes))
                    using (var reader = new IspReader(stream, mInSight.GetInternalIsp().Language))
                    {
                        // Read only to advance past the version field; the value isn't checked.
                        int encodingVersion = reader.ReadInt16();
                        var location = SolmetorCellLocation.FromPackedInt32(reader);

                        // Messages for other cells share the event and are ignored here.
                        if (location == mCellLocation)
                        {
                            SolmetorBeadInspectMessageContentFlags flags =
                                (SolmetorBeadInspectMessageContentFlags)reader.ReadUInt32();
                            bool haveDefect = 0 != (flags & SolmetorBeadInspectMessageContentFlags.Defect);
                            bool stateCancel = 0 != (flags & SolmetorBeadInspectMessageContentFlags.Cancel);
                            bool stateAbort = 0 != (flags & SolmetorBeadInspectMessageContentFlags.Abort);
                            bool stateEnd = 0 != (flags & SolmetorBeadInspectMessageContentFlags.End);
                            if (haveDefect)
                            {
                                // Cancel drops both the partial batch and the published list.
                                if (stateCancel)
                                {
                                    // Clear
                                    this.PendingDefects = null;
                                    this.Defects = null;
                                }
                                else
                                {
                                    // Add it
                                    if (stateAbort)
                                    {
                                        // Abort starts a new batch, but the defect in this message
                                        // is still added below.
                                        this.PendingDefects = null; // don't keep prior defects
                                    }

                                    // Defects arrive one per message and collect in the pending
                                    // list until End publishes them together.
                                    var defect = SolmetorBeadInspectDefect.FromStream(reader, this.ResourceText);
                                    this.AddPendingDefect(defect);
                                    if (stateEnd)
                                    {
                                        // Publish before clearing pending. The setter copies the
                                        // items, so the later Clear doesn't touch Defects.
                                        this.Defects = this.PendingDefects;
                                        this.PendingDefects = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fires the property changed event.
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        private void FirePropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed between the check and the call can't cause a
            // null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private SolmetorInSight mInSight;
        private SolmetorCellLocation mCellLocation;
        private string mCellExpression;
        private readonly List<SolmetorBeadInspectDefect> mPendingDefectList = new List<SolmetorBeadInspectDefect>();
        private readonly List<SolmetorBeadInspectDefect> mDefectList = new List<SolmetorBeadInspectDefect>();
    }
}
