/*
 * Holds bead inspection statistics for one cell and publishes them through a provider that raises
 * PropertyChanged. The statistics class maps the device's JSON field names through JsonProperty
 * attributes, and it can also be read from a binary reader in a fixed field order. The provider
 * fills Statistics in two ways: Update fetches JSON from the statistics resource, and the message
 * handler decodes binary result messages whose flag word has the Statistics flag. Statistics never
 * returns null; when nothing has been fetched or received, it returns a default instance whose
 * fields are all zero.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Extensions;

using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Plain data object; JSON names ending in Frac map to the Percentage properties and to the two
    /// step properties.
    /// </summary>
    [Guid("E4967F93-5DE7-49BE-963E-87B214E0C206")]
    [ComVisible(false)]
    public class SolmetorBeadInspectStatistics
    {
        [JsonProperty("caliperCount")]
        public int CaliperCount { get; set; }

        [JsonProperty("defectCount")]
        public int DefectCount { get; set; }

        [JsonProperty("minimumBeadWidth")]
        public float MinimumBeadWidth { get; set; }

        [JsonProperty("maximumBeadWidth")]
        public float MaximumBeadWidth { get; set; }

        [JsonProperty("averageBeadWidth")]
        public float AverageBeadWidth { get; set; }

        /// <summary>
        /// Values are stored as received; no scaling between the Frac field and the Percentage name
        /// happens in this class.
        /// </summary>
        [JsonProperty("minimumBeadWidthFrac")]
        public float MinimumBeadWidthPercentage { get; set; }

        [JsonProperty("maximumBeadWidthFrac")]
        public float MaximumBeadWidthPercentage { get; set; }

        [JsonProperty("averageBeadWidthFrac")]
        public float AverageBeadWidthPercentage { get; set; }

        [JsonProperty("minimumBeadCoverageFrac")]
        public float MinimumBeadCoveragePercentage { get; set; }

        [JsonProperty("maximumBeadCoverageFrac")]
        public float MaximumBeadCoveragePercentage { get; set; }

        [JsonProperty("averageBeadCoverageFrac")]
        public float AverageBeadCoveragePercentage { get; set; }

        [JsonProperty("minimumFirstEdgeContrast")]
        public int MinimumFirstEdgeContrast { get; set; }

        [JsonProperty("maximumFirstEdgeContrast")]
        public int MaximumFirstEdgeContrast { get; set; }

        [JsonProperty("averageFirstEdgeContrast")]
        public float AverageFirstEdgeContrast { get; set; }

        [JsonProperty("minimumSecondEdgeContrast")]
        public int MinimumSecondEdgeContrast { get; set; }

        [JsonProperty("maximumSecondEdgeContrast")]
        public int MaximumSecondEdgeContrast { get; set; }

        [JsonProperty("averageSecondEdgeContrast")]
        public float AverageSecondEdgeContrast { get; set; }

        /// <summary>
        /// The offset properties take their JSON names from the AbsDistance fields.
        /// </summary>
        [JsonProperty("minimumFirstEdgeAbsDistanceFrac")]
        public float MinimumFirstEdgeOffsetPercentage { get; set; }

        [JsonProperty("maximumFirstEdgeAbsDistanceFrac")]
        public float MaximumFirstEdgeOffsetPercentage { get; set; }

        [JsonProperty("averageFirstEdgeAbsDistanceFrac")]
        public float AverageFirstEdgeOffsetPercentage { get; set; }

        [JsonProperty("minimumSecondEdgeAbsDistanceFrac")]
        public float MinimumSecondEdgeOffsetPercentage { get; set; }

        [JsonProperty("maximumSecondEdgeAbsDistanceFrac")]
        public float MaximumSecondEdgeOffsetPercentage { get; set; }

        [JsonProperty("averageSecondEdgeAbsDistanceFrac")]
        public float AverageSecondEdgeOffsetPercentage { get; set; }

        [JsonProperty("maximumFirstEdgeStepFrac")]
        public float MaximumFirstEdgeStep { get; set; }

        [JsonProperty("maximumSecondEdgeStepFrac")]
        public float MaximumSecondEdgeStep { get; set; }

        /// <summary>
        /// Public parameterless constructor, used by JSON deserialization and for the provider's
        /// default instance.
        /// </summary>
        public SolmetorBeadInspectStatistics()
        {
        }

        /// <summary>
        /// Reads fields in wire order, which differs from the declaration order: each group is
        /// minimum, average, maximum, e.g. bead width reads Minimum, Average, then Maximum.
        /// Contrast minimum and maximum are Int32 while their average is Single. Swapping any read
        /// shifts every later field.
        /// </summary>
        internal SolmetorBeadInspectStatistics(IspReader reader)
        {
            CaliperCount = reader.ReadInt32();
            DefectCount = reader.ReadInt32();

            MinimumBeadWidth = reader.ReadSingle();
            AverageBeadWidth = reader.ReadSingle();
            MaximumBeadWidth = reader.ReadSingle();

            MinimumBeadWidthPercentage = reader.ReadSingle();
            AverageBeadWidthPercentage = reader.ReadSingle();
            MaximumBeadWidthPercentage = reader.ReadSingle();

            MinimumBeadCoveragePercentage = reader.ReadSingle();
            AverageBeadCoveragePercentage = reader.ReadSingle();
            MaximumBeadCoveragePercentage = reader.ReadSingle();

            MinimumFirstEdgeContrast = reader.ReadInt32();
            AverageFirstEdgeContrast = reader.ReadSingle();
            MaximumFirstEdgeContrast = reader.ReadInt32();

            MinimumSecondEdgeContrast = reader.ReadInt32();
            AverageSecondEdgeContrast = reader.ReadSingle();
            MaximumSecondEdgeContrast = reader.ReadInt32();

            MinimumFirstEdgeOffsetPercentage = reader.ReadSingle();
            AverageFirstEdgeOffsetPercentage = reader.ReadSingle();
            MaximumFirstEdgeOffsetPercentage = reader.ReadSingle();

            MinimumSecondEdgeOffsetPercentage = reader.ReadSingle();
            AverageSecondEdgeOffsetPercentage = reader.ReadSingle();
            MaximumSecondEdgeOffsetPercentage = reader.ReadSingle();

            MaximumFirstEdgeStep = reader.ReadSingle();
            MaximumSecondEdgeStep = reader.ReadSingle();
        }
    }

    [Guid("2C161821-AC80-4BAE-BA67-E303DE03ED1D")]
    [ComVisible(false)]
    public class SolmetorBeadInspectStatisticsProvider : INotifyPropertyChanged, IDisposable
    {
        private const string PropertyName = "statistics";

        #region Fields

        /// <summary>
        /// Last value assigned; null until a fetch or a message provides one.
        /// </summary>
        private SolmetorBeadInspectStatistics mStatistics;
        private SolmetorInSight mInSight;

        private readonly SolmetorCellLocation mCellLocation;
        /// <summary>
        /// Returned in place of null, so consumers always receive an instance.
        /// </summary>
        private readonly SolmetorBeadInspectStatistics mDefaultStatistics = new SolmetorBeadInspectStatistics();

        #endregion

        #region Constructors

        public SolmetorBeadInspectStatisticsProvider(SolmetorInSight inSight, SolmetorCellLocation location)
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
        }

        #endregion

        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public Properties

        public SolmetorBeadInspectStatistics Statistics
        {
            get { return mStatistics ?? mDefaultStatistics; }
            private set
            {
                // Compares references, so each newly fetched or decoded instance counts as a
                // change even when its values are equal. A failed Update stays silent only when
                // the default instance is already set; the first one still raises the event,
                // because mStatistics starts as null.
                if (!ReferenceEquals(mStatistics, value))
                {
                    mStatistics = value;

                    FirePropertyChanged("Statistics");
                }
            }
        }

        #endregion

        #region Public Methods

        public void Update()
        {
            // A failed fetch stores the default instance.
            Statistics = FetchStatistics();
        }

        #endregion

        #region Private Methods

        private void SubscribeToEvents()
        {
            UnsubscribeFromEvents();

            if (mInSight != null)
            {
                if (mCellLocation.IsValid || mCellLocation == SolmetorCellLocation.PropertySheet)
                {
                    mInSight.GetInternalIsp().IspMessage += IspClient_IspMessage;
                }
            }
        }

        private void UnsubscribeFromEvents()
        {
            if (mInSight != null)
            {
                mInSight.GetInternalIsp().IspMessage -= IspClient_IspMessage;
            }
        }

        private bool InSightConnected
        {
            get { return (mInSight != null) && mInSight.State != SolmetorInSightState.Offline; }
        }

        /// <summary>
        /// Null after Dispose or while offline, so FetchStatistics returns the default instance
        /// without making a request.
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
        /// Returns parsed statistics, or the default instance when offline, after Dispose, on a
        /// null reply that parses to null, or on any swallowed exception.
        /// </summary>
        private SolmetorBeadInspectStatistics FetchStatistics()
        {
            var statistics = (SolmetorBeadInspectStatistics)null;

            ITelvarenResource systemResource = GetSystemResource();
            if (systemResource != null)
            {
                try
                {
                    object json = systemResource.Get(ResourcePath) ?? string.Empty;

                    statistics = JsonConvert.DeserializeObject<SolmetorBeadInspectStatistics>(json.ToString());
                }
                catch (SolmetorNetworkException solmetorEx)
                {
                    var comEx = solmetorEx.FindInnerException<COMException>();
                }
                catch (Exception)
                {
                }
            }

            return statistics ?? mDefaultStatistics;
        }

        /// <summary>
        /// Reads the same header as the defect provider: an Int16 version, a packed location and a
        /// UInt32 flag word; messages for other cells are skipped.
        /// </summary>
        private void IspClient_IspMessage(object sender, IspMessageEventArgs ispMessageEventArgs)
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
                        var contentFlags = (SolmetorBeadInspectMessageContentFlags)ispReader.ReadUInt32();

                        // Tests the enum's Statistics member, whereas the defect provider tests
                        // raw bit positions.
                        if ((contentFlags & SolmetorBeadInspectMessageContentFlags.Statistics) != 0)
                        {
                            try
                            {
                                // Decoding produces a new instance, so a successful read always
                                // passes the setter's reference check and raises PropertyChanged.
                                var statistics = new SolmetorBeadInspectStatistics(ispReader);
                                Statistics = statistics;
                            }
                            catch (Exception)
                            {
                                // Ignore any marshaling errors that occur while handling a package
                            }
                        }
                    }
                }
            }
        }

        private void FirePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
