namespace Cognex.InSight.Internal
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.IO;

    using Cognex.Telvaren;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.InSight;
    using Cognex.InSight.Extensions;

    using Newtonsoft.Json;

    /// <summary>
    /// This class contains bead inspect statistics.
    /// </summary>
    [ComVisible(false)]
    [Guid("E4967F93-5DE7-49BE-963E-87B214E0C206")]
    public class SolmetorBeadInspectStatistics
    {
        public SolmetorBeadInspectStatistics()
        {
        }

        /// <summary>
        /// Field order must match the device's binary layout exactly; reordering reads misaligned
        /// values. Contrast minima and maxima are Int32, their averages float.
        /// </summary>
        internal SolmetorBeadInspectStatistics(IspReader reader)
        {
            this.CaliperCount = reader.ReadInt32();
            this.DefectCount = reader.ReadInt32();
            this.MinimumBeadWidth = reader.ReadSingle();
            this.AverageBeadWidth = reader.ReadSingle();
            this.MaximumBeadWidth = reader.ReadSingle();
            this.MinimumBeadWidthPercentage = reader.ReadSingle();
            this.AverageBeadWidthPercentage = reader.ReadSingle();
            this.MaximumBeadWidthPercentage = reader.ReadSingle();
            this.MinimumBeadCoveragePercentage = reader.ReadSingle();
            this.AverageBeadCoveragePercentage = reader.ReadSingle();
            this.MaximumBeadCoveragePercentage = reader.ReadSingle();
            this.MinimumFirstEdgeContrast = reader.ReadInt32();
            this.AverageFirstEdgeContrast = reader.ReadSingle();
            this.MaximumFirstEdgeContrast = reader.ReadInt32();
            this.MinimumSecondEdgeContrast = reader.ReadInt32();
            this.AverageSecondEdgeContrast = reader.ReadSingle();
            this.MaximumSecondEdgeContrast = reader.ReadInt32();
            this.MinimumFirstEdgeOffsetPercentage = reader.ReadSingle();
            this.AverageFirstEdgeOffsetPercentage = reader.ReadSingle();
            this.MaximumFirstEdgeOffsetPercentage = reader.ReadSingle();
            this.MinimumSecondEdgeOffsetPercentage = reader.ReadSingle();
            this.AverageSecondEdgeOffsetPercentage = reader.ReadSingle();
            this.MaximumSecondEdgeOffsetPercentage = reader.ReadSingle();
            this.MaximumFirstEdgeStep = reader.ReadSingle();
            this.MaximumSecondEdgeStep = reader.ReadSingle();
        }

        /// <summary>
        /// Gets/sets the caliper count.
        /// </summary>
        [JsonProperty("caliperCount")]
        public int CaliperCount { get; set; }

        /// <summary>
        /// Gets/sets the defect count.
        /// </summary>
        [JsonProperty("defectCount")]
        public int DefectCount { get; set; }

        /// <summary>
        /// Gets/sets the minimum bead width.
        /// </summary>
        [JsonProperty("minimumBeadWidth")]
        public float MinimumBeadWidth { get; set; }

        /// <summary>
        /// Gets/sets the maximum bead width.
        /// </summary>
        [JsonProperty("maximumBeadWidth")]
        public float MaximumBeadWidth { get; set; }

        /// <summary>
        /// Gets/sets the average bead width.
        /// </summary>
        [JsonProperty("averageBeadWidth")]
        public float AverageBeadWidth { get; set; }

        /// <summary>
        /// Gets/sets the minimum bead width percentage.
        /// </summary>
        [JsonProperty("minimumBeadWidthFrac")]
        public float MinimumBeadWidthPercentage { get; set; }

        /// <summary>
        /// Gets/sets the maximum bead width percentage.
        /// </summary>
        [JsonProperty("maximumBeadWidthFrac")]
        public float MaximumBeadWidthPercentage { get; set; }

        /// <summary>
        /// Gets/sets the average bead width percentage.
        /// </summary>
        [JsonProperty("averageBeadWidthFrac")]
        public float AverageBeadWidthPercentage { get; set; }

        /// <summary>
        /// Gets/sets the minimum bead coverage percentage.
        /// </summary>
        [JsonProperty("minimumBeadCoverageFrac")]
        public float MinimumBeadCoveragePercentage { get; set; }

        /// <summary>
        /// Gets/sets the maximum bead coverage percentage.
        /// </summary>
        [JsonProperty("maximumBeadCoverageFrac")]
        public float MaximumBeadCoveragePercentage { get; set; }

        /// <summary>
        /// Gets/sets the average bead coverage percentage.
        /// </summary>
        [JsonProperty("averageBeadCoverageFrac")]
        public float AverageBeadCoveragePercentage { get; set; }

        /// <summary>
        /// Gets/sets the minimum first edge contrast.
        /// </summary>
        [JsonProperty("minimumFirstEdgeContrast")]
        public int MinimumFirstEdgeContrast { get; set; }

        /// <summary>
        /// Gets/sets the maximum first edge contrast.
        /// </summary>
        [JsonProperty("maximumFirstEdgeContrast")]
        public int MaximumFirstEdgeContrast { get; set; }

        /// <summary>
        /// Gets/sets the average first edge contrast.
        /// </summary>
        [JsonProperty("averageFirstEdgeContrast")]
        public float AverageFirstEdgeContrast { get; set; }

        /// <summary>
        /// Gets/sets the minimum second edge contrast.
        /// </summary>
        [JsonProperty("minimumSecondEdgeContrast")]
        public int MinimumSecondEdgeContrast { get; set; }

        /// <summary>
        /// Gets/sets the maximum second edge contrast.
        /// </summary>
        [JsonProperty("maximumSecondEdgeContrast")]
        public int MaximumSecondEdgeContrast { get; set; }

        /// <summary>
        /// Gets/sets the average second edge contrast.
        /// </summary>
        [JsonProperty("averageSecondEdgeContrast")]
        public float AverageSecondEdgeContrast { get; set; }

        /// <summary>
        /// Gets/sets the minimum first edge offset percentage.
        /// </summary>
        [JsonProperty("minimumFirstEdgeAbsDistanceFrac")]
        public float MinimumFirstEdgeOffsetPercentage { get; set; }

        /// <summary>
        /// Gets/sets the maximum first edge offset percentage.
        /// </summary>
        [JsonProperty("maximumFirstEdgeAbsDistanceFrac")]
        public float MaximumFirstEdgeOffsetPercentage { get; set; }

        /// <summary>
        /// Gets/sets the average first edge offset percentage.
        /// </summary>
        [JsonProperty("averageFirstEdgeAbsDistanceFrac")]
        public float AverageFirstEdgeOffsetPercentage { get; set; }

        /// <summary>
        /// Gets/sets the minimum second edge offset percentage.
        /// </summary>
        [JsonProperty("minimumSecondEdgeAbsDistanceFrac")]
        public float MinimumSecondEdgeOffsetPercentage { get; set; }

        /// <summary>
        /// Gets/sets the maximum second edge offset percentage.
        /// </summary>
        [JsonProperty("maximumSecondEdgeAbsDistanceFrac")]
        public float MaximumSecondEdgeOffsetPercentage { get; set; }

        /// <summary>
        /// Gets/sets the average second edge offset percentage.
        /// </summary>
        [JsonProperty("averageSecondEdgeAbsDistanceFrac")]
        public float AverageSecondEdgeOffsetPercentage { get; set; }

        /// <summary>
        /// Gets/sets the maximum first edge step percentage.
        /// </summary>
        [JsonProperty("maximumFirstEdgeStepFrac")]
        public float MaximumFirstEdgeStep { get; set; }

        /// <summary>
        /// Gets/sets the maximum second edge step percentage.
        /// </summary>
        [JsonProperty("maximumSecondEdgeStepFrac")]
        public float MaximumSecondEdgeStep { get; set; }
    }

    /// <summary>
    /// A class defining a bead inspect statistics data provider.
    /// </summary>
    [ComVisible(false)]
    [Guid("2C161821-AC80-4BAE-BA67-E303DE03ED1D")]
    public class SolmetorBeadInspectStatisticsProvider : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Appended to the tool resource path so the device returns this cell's statistics as JSON.
        /// </summary>
        private const string PropertyName = "statistics";

        /// <summary>
        /// Subscribes immediately so statistics messages for this cell update Statistics without
        /// calling Update.
        /// </summary>
        public SolmetorBeadInspectStatisticsProvider(SolmetorInSight inSight, SolmetorCellLocation location)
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
            // Must run before mInSight is cleared, since unsubscribing needs the client.
            UnsubscribeFromEvents();
            mInSight = null;
        }

        /// <summary>
        /// Event to alert clients when the statistics have changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the statistics.
        /// </summary>
        public SolmetorBeadInspectStatistics Statistics
        {
            get
            {
                // Never returns null; callers get an all-zero default when nothing has been
                // received.
                return mStatistics ?? mDefaultStatistics;
            }

            private set
            {
                // Reference comparison. Every parsed or deserialized object counts as a change and
                // fires PropertyChanged.
                if (mStatistics != value)
                {
                    mStatistics = value;
                    FirePropertyChanged("Statistics");
                }
            }
        }

        /// <summary>
        /// Update the statistics from InSight.
        /// </summary>
        public void Update()
        {
            // FetchStatistics falls back to the shared default, so a failed fetch sets Statistics
            // to the default instance.
            this.Statistics = this.FetchStatistics();
        }

        /// <summary>
        /// Subscribes to events (if not already subscribed).
        /// </summary>
        private void SubscribeToEvents()
        {
            // Unsubscribe first so the handler is never attached twice.
            UnsubscribeFromEvents();
            // Only valid cells or the property sheet subscribe; other locations get no live
            // updates.
            if (mInSight != null && (mCellLocation.IsValid || mCellLocation == SolmetorCellLocation.PropertySheet))
            {
                mInSight.GetInternalIsp().IspMessage += IspClient_IspMessage;
            }
        }

        /// <summary>
        /// Unsubscribe from events.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (mInSight != null)
            {
                mInSight.GetInternalIsp().IspMessage -= IspClient_IspMessage;
            }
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
        /// Gets the resource path, based on the cell path, for obtaining statistics.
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
        /// Obtains the statistics from InSight, if connected (and they're available).
        /// </summary>
        private SolmetorBeadInspectStatistics FetchStatistics()
        {
            SolmetorBeadInspectStatistics statistics = null;

            // Get the InSight system resource (if we can).
            var system = this.GetSystemResource();

            // Get the resource. This resource returns the statistics in json serialized form.
            if (system != null)
            {
                try
                {
                    // A null resource becomes an empty string, which deserializes to null and then
                    // to the default.
                    string resourceString = (system.Get(this.ResourcePath) ?? string.Empty).ToString();

                    // Deserialize into our bead inspect statistics type.
                    statistics = JsonConvert.DeserializeObject<SolmetorBeadInspectStatistics>(resourceString);
                }
                catch (SolmetorNetworkException robotException)
                {
                    // The result is discarded; any failure ends in the default statistics.
                    robotException.FindInnerException<System.Runtime.InteropServices.COMException>();
                }
                catch (Exception)
                {
                }
            }

            // The default is shared, so a repeated failure doesn't raise PropertyChanged again.
            return statistics ?? this.mDefaultStatistics;
        }

        /// <summary>
        /// Handles bead inspect messages from Solmetor.
        /// </summary>
        private void IspClient_IspMessage(object sender, IspMessageEventArgs ispMessageEventArgs)
        {
            if (ispMessageEventArgs.Type == IspMsgType.BeadInspectResultData)
            {
                using (var stream = new MemoryStream(ispMessageEventArgs.MessageBytes))
                using (var reader = new IspReader(stream, mInSight.GetInternalIsp().Language))
                {
                    // Read only to skip the version field.
                    int encodingVersion = reader.ReadInt16();
                    var location = SolmetorCellLocation.FromPackedInt32(reader);

                    // Other cells' messages arrive on the same event and are skipped.
                    if (location == mCellLocation)
                    {
                        SolmetorBeadInspectMessageContentFlags flags =
                            (SolmetorBeadInspectMessageContentFlags)reader.ReadUInt32();
                        bool haveStatistics = 0 != (flags & SolmetorBeadInspectMessageContentFlags.Statistics);

                        if (haveStatistics)
                        {
                            // A truncated message leaves the previous statistics in place.
                            try
                            {
                                // Parse the statistics.
                                var statistics = new SolmetorBeadInspectStatistics(reader);
                                this.Statistics = statistics;
                            }
                            catch (Exception)
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fires the property changed event.
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        private void FirePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private SolmetorBeadInspectStatistics mStatistics;
        private SolmetorInSight mInSight;
        private readonly SolmetorCellLocation mCellLocation;
        private readonly SolmetorBeadInspectStatistics mDefaultStatistics = new SolmetorBeadInspectStatistics();
    }
}
