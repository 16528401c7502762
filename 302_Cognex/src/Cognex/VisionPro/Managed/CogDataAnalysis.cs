using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// One data analysis channel, managed (the engine wrapper in Cognex.VisionPro.Core.7.cs, a COM pointer into the
    /// native engine that is not rebuilt, is kept out): the current value, its tolerance limits, the running
    /// statistics of every value analysed since the last reset and a buffer of the last BufferLength values. The
    /// state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogStatistics : CogSerializableChangedEventBase, ICloneable
    {
        public const long SfRunningNumSamples = 1L;
        public const long SfRunningMean = 2L;
        public const long SfRunningStandardDeviation = 4L;
        public const long SfRunningMinValue = 8L;
        public const long SfRunningMaxValue = 16L;
        public const long SfDescription = 32L;
        public const long SfNominalValue = 64L;
        public const long SfWarnLowLimitEnabled = 128L;
        public const long SfWarnHighLimitEnabled = 256L;
        public const long SfRejectLowLimitEnabled = 512L;
        public const long SfRejectHighLimitEnabled = 1024L;
        public const long SfWarnLowLimit = 2048L;
        public const long SfWarnHighLimit = 4096L;
        public const long SfRejectLowLimit = 8192L;
        public const long SfRejectHighLimit = 16384L;
        public const long SfBufferLength = 32768L;
        public const long SfNumBufferedValues = 65536L;
        public const long SfName = 131072L;
        public const long SfCurrentValue = 262144L;
        public const long SfCurrentValueIsInvalid = 524288L;
        private const long SfRunning = SfRunningNumSamples | SfRunningMean | SfRunningStandardDeviation | SfRunningMinValue | SfRunningMaxValue;

        private string mName = "", mDescription = "";
        private double mCurrentValue, mNominalValue;
        private bool mCurrentValueIsInvalid;
        private bool mWarnLowEnabled, mWarnHighEnabled, mRejectLowEnabled, mRejectHighEnabled;
        private double mWarnLow, mWarnHigh, mRejectLow, mRejectHigh;
        private int mBufferLength = 100;
        private List<double> mBuffer = new List<double>();
        private int mRunningNumSamples;
        private double mRunningMean, mRunningM2, mRunningMin, mRunningMax;

        public CogStatistics() { }

        public CogStatistics(CogStatistics other)
        {
            mName = other.mName; mDescription = other.mDescription;
            mCurrentValue = other.mCurrentValue; mNominalValue = other.mNominalValue; mCurrentValueIsInvalid = other.mCurrentValueIsInvalid;
            mWarnLowEnabled = other.mWarnLowEnabled; mWarnHighEnabled = other.mWarnHighEnabled;
            mRejectLowEnabled = other.mRejectLowEnabled; mRejectHighEnabled = other.mRejectHighEnabled;
            mWarnLow = other.mWarnLow; mWarnHigh = other.mWarnHigh; mRejectLow = other.mRejectLow; mRejectHigh = other.mRejectHigh;
            mBufferLength = other.mBufferLength; mBuffer = new List<double>(other.mBuffer);
            mRunningNumSamples = other.mRunningNumSamples; mRunningMean = other.mRunningMean; mRunningM2 = other.mRunningM2;
            mRunningMin = other.mRunningMin; mRunningMax = other.mRunningMax;
        }

        protected CogStatistics(SerializationInfo info, StreamingContext context) : base(info, context) { }

        private void Set<T>(ref T field, T value, long flag)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            OnChanged(flag);
        }

        /// <summary>The channel's name; in a CogDataAnalysis it is the channel's key.</summary>
        public string Name
        {
            get { return mName; }
            set { if (value == null) throw new ArgumentNullException("value"); Set(ref mName, value, SfName); }
        }

        public string Description
        {
            get { return mDescription; }
            set { if (value == null) throw new ArgumentNullException("value"); Set(ref mDescription, value, SfDescription); }
        }

        public double CurrentValue { get { return mCurrentValue; } set { Set(ref mCurrentValue, value, SfCurrentValue); } }
        public bool CurrentValueIsInvalid { get { return mCurrentValueIsInvalid; } set { Set(ref mCurrentValueIsInvalid, value, SfCurrentValueIsInvalid); } }
        public double NominalValue { get { return mNominalValue; } set { Set(ref mNominalValue, value, SfNominalValue); } }
        public bool WarnLowLimitEnabled { get { return mWarnLowEnabled; } set { Set(ref mWarnLowEnabled, value, SfWarnLowLimitEnabled); } }
        public bool WarnHighLimitEnabled { get { return mWarnHighEnabled; } set { Set(ref mWarnHighEnabled, value, SfWarnHighLimitEnabled); } }
        public bool RejectLowLimitEnabled { get { return mRejectLowEnabled; } set { Set(ref mRejectLowEnabled, value, SfRejectLowLimitEnabled); } }
        public bool RejectHighLimitEnabled { get { return mRejectHighEnabled; } set { Set(ref mRejectHighEnabled, value, SfRejectHighLimitEnabled); } }
        public double WarnLowLimit { get { return mWarnLow; } set { Set(ref mWarnLow, value, SfWarnLowLimit); } }
        public double WarnHighLimit { get { return mWarnHigh; } set { Set(ref mWarnHigh, value, SfWarnHighLimit); } }
        public double RejectLowLimit { get { return mRejectLow; } set { Set(ref mRejectLow, value, SfRejectLowLimit); } }
        public double RejectHighLimit { get { return mRejectHigh; } set { Set(ref mRejectHigh, value, SfRejectHighLimit); } }

        /// <summary>How many of the last values the buffer keeps; a shorter length drops the oldest.</summary>
        public int BufferLength
        {
            get { return mBufferLength; }
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException("value");
                if (value == mBufferLength) return;
                mBufferLength = value;
                long flags = SfBufferLength;
                if (mBuffer.Count > value) { mBuffer.RemoveRange(0, mBuffer.Count - value); flags |= SfNumBufferedValues; }
                OnChanged(flags);
            }
        }

        public int NumBufferedValues { get { return mBuffer.Count; } }
        public int RunningNumSamples { get { return mRunningNumSamples; } }
        public double RunningMean { get { return RunningSample(mRunningMean); } }
        public double RunningStandardDeviation { get { return RunningSample(Math.Sqrt(mRunningM2 / Math.Max(1, mRunningNumSamples))); } }
        public double RunningMinValue { get { return RunningSample(mRunningMin); } }
        public double RunningMaxValue { get { return RunningSample(mRunningMax); } }

        private double RunningSample(double value)
        {
            if (mRunningNumSamples == 0) throw new CogDataAnalysisNoSamplesException("The channel has analysed no values.");
            return value;
        }

        /// <summary>The buffered values from start (0 the oldest), count of them (-1 all to the end).</summary>
        private List<double> Buffered(int start, int count)
        {
            if (start < 0 || start > mBuffer.Count) throw new ArgumentOutOfRangeException("start");
            if (count < 0) count = mBuffer.Count - start;
            if (start + count > mBuffer.Count) throw new ArgumentOutOfRangeException("count");
            return mBuffer.GetRange(start, count);
        }

        private List<double> BufferedSamples(int start, int count)
        {
            List<double> values = Buffered(start, count);
            if (values.Count == 0) throw new CogDataAnalysisNoSamplesException("The buffer holds no values.");
            return values;
        }

        public double GetBufferedValue(int index) { return mBuffer[index]; }
        public int GetBufferedNumSamples(int start, int count) { return Buffered(start, count).Count; }

        public double GetBufferedMean(int start, int count)
        {
            List<double> v = BufferedSamples(start, count);
            double sum = 0;
            foreach (double d in v) sum += d;
            return sum / v.Count;
        }

        /// <summary>The population standard deviation of the buffered values.</summary>
        public double GetBufferedStandardDeviation(int start, int count)
        {
            double mean = GetBufferedMean(start, count), sum = 0;
            List<double> v = BufferedSamples(start, count);
            foreach (double d in v) sum += (d - mean) * (d - mean);
            return Math.Sqrt(sum / v.Count);
        }

        public double GetBufferedMinValue(int start, int count)
        {
            double min = double.MaxValue;
            foreach (double d in BufferedSamples(start, count)) min = Math.Min(min, d);
            return min;
        }

        public double GetBufferedMaxValue(int start, int count)
        {
            double max = double.MinValue;
            foreach (double d in BufferedSamples(start, count)) max = Math.Max(max, d);
            return max;
        }

        public void ResetRunningStatistics()
        {
            mRunningNumSamples = 0; mRunningMean = mRunningM2 = mRunningMin = mRunningMax = 0;
            OnChanged(SfRunning);
        }

        public void ResetBufferedValues()
        {
            mBuffer.Clear();
            OnChanged(SfNumBufferedValues);
        }

        /// <summary>The tolerance status of the current value against the enabled limits.</summary>
        public CogDataAnalysisToleranceStatusConstants ToleranceStatus
        {
            get
            {
                double v = mCurrentValue;
                if (mCurrentValueIsInvalid || double.IsNaN(v) || double.IsInfinity(v)) return CogDataAnalysisToleranceStatusConstants.InvalidValue;
                if (mRejectLowEnabled && v < mRejectLow) return CogDataAnalysisToleranceStatusConstants.RejectLow;
                if (mRejectHighEnabled && v > mRejectHigh) return CogDataAnalysisToleranceStatusConstants.RejectHigh;
                if (mWarnLowEnabled && v < mWarnLow) return CogDataAnalysisToleranceStatusConstants.WarnLow;
                if (mWarnHighEnabled && v > mWarnHigh) return CogDataAnalysisToleranceStatusConstants.WarnHigh;
                return CogDataAnalysisToleranceStatusConstants.Pass;
            }
        }

        /// <summary>Adds the current value (when valid) to the running statistics and the buffer.</summary>
        internal void Analyze()
        {
            if (ToleranceStatus == CogDataAnalysisToleranceStatusConstants.InvalidValue) return;
            double v = mCurrentValue;
            mRunningNumSamples++;
            double delta = v - mRunningMean;
            mRunningMean += delta / mRunningNumSamples;
            mRunningM2 += delta * (v - mRunningMean);
            mRunningMin = mRunningNumSamples == 1 ? v : Math.Min(mRunningMin, v);
            mRunningMax = mRunningNumSamples == 1 ? v : Math.Max(mRunningMax, v);
            long flags = SfRunning;
            if (mBufferLength > 0)
            {
                if (mBuffer.Count == mBufferLength) mBuffer.RemoveAt(0);
                mBuffer.Add(v);
                flags |= SfNumBufferedValues;
            }
            OnChanged(flags);
        }

        object ICloneable.Clone() { return new CogStatistics(this); }
    }

    /// <summary>
    /// The data analysis run params, managed (the engine wrapper in Cognex.VisionPro.Core.8.cs is kept out): the
    /// channels (CogStatistics), each under its key, which is the channel's Name. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogDataAnalysis : CogSerializableCollectionBase<CogStatistics>, ICogKeyedCollectionEvents
    {
        public const long SfChannelBufferLength = 1;
        public const long SfNumBufferedValues = 2;
        public const long SfRejectOnInvalidData = 4;
        public const long SfIndividualResultsEnabled = 8;

        private int mChannelBufferLength = 100;
        private bool mRejectOnInvalidData = true;
        private bool mIndividualResultsEnabled = true;

        public event CogCollectionKeyChangeEventHandler KeyChanging;
        public event CogCollectionKeyChangeEventHandler KeyChanged;

        public CogDataAnalysis() { }

        public CogDataAnalysis(CogDataAnalysis other)
        {
            mChannelBufferLength = other.mChannelBufferLength;
            mRejectOnInvalidData = other.mRejectOnInvalidData;
            mIndividualResultsEnabled = other.mIndividualResultsEnabled;
            for (int i = 0; i < other.Count; i++) Add(new CogStatistics(other[i]));
        }

        protected CogDataAnalysis(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public CogStatistics this[string key]
        {
            get
            {
                int index = IndexOfKey(key);
                if (index < 0) throw new ArgumentException("No channel has the key " + key + ".", "key");
                return this[index];
            }
            set
            {
                int index = IndexOfKey(key);
                value.Name = key;
                if (index < 0) Add(value); else this[index] = value;
            }
        }

        public int IndexOfKey(string key)
        {
            for (int i = 0; i < Count; i++) if (this[i].Name == key) return i;
            return -1;
        }

        public bool ContainsKey(string key) { return IndexOfKey(key) >= 0; }
        public string GetKey(int index) { return this[index].Name; }

        public void SetKey(int index, string key)
        {
            string old = GetKey(index);
            if (old == key) return;
            int other = IndexOfKey(key);
            if (other >= 0) throw new CogCollectionDuplicateKeyException("The key " + key + " is already used.");
            if (KeyChanging != null) KeyChanging(this, new CogCollectionKeyChangeEventArgs(index, old, key));
            this[index].Name = key;
            if (KeyChanged != null) KeyChanged(this, new CogCollectionKeyChangeEventArgs(index, old, key));
        }

        /// <summary>A new channel under key, at index (-1 at the end), buffering ChannelBufferLength values.</summary>
        public CogStatistics AddNew(string key, int index)
        {
            if (IndexOfKey(key) >= 0) throw new CogCollectionDuplicateKeyException("The key " + key + " is already used.");
            CogStatistics channel = new CogStatistics { Name = key, BufferLength = mChannelBufferLength };
            if (index < 0) Add(channel); else Insert(index, channel);
            return channel;
        }

        public void Remove(string key)
        {
            int index = IndexOfKey(key);
            if (index >= 0) RemoveAt(index);
        }

        /// <summary>The buffer length of every channel; setting it sets theirs.</summary>
        public int ChannelBufferLength
        {
            get { return mChannelBufferLength; }
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException("value");
                if (value == mChannelBufferLength) return;
                mChannelBufferLength = value;
                for (int i = 0; i < Count; i++) this[i].BufferLength = value;
                OnChanged(SfChannelBufferLength | SfNumBufferedValues);
            }
        }

        /// <summary>The most values that any channel buffers now.</summary>
        public int NumBufferedValues
        {
            get
            {
                int n = 0;
                for (int i = 0; i < Count; i++) n = Math.Max(n, this[i].NumBufferedValues);
                return n;
            }
        }

        public bool RejectOnInvalidData
        {
            get { return mRejectOnInvalidData; }
            set { if (value == mRejectOnInvalidData) return; mRejectOnInvalidData = value; OnChanged(SfRejectOnInvalidData); }
        }

        public bool IndividualResultsEnabled
        {
            get { return mIndividualResultsEnabled; }
            set { if (value == mIndividualResultsEnabled) return; mIndividualResultsEnabled = value; OnChanged(SfIndividualResultsEnabled); }
        }

        public void ResetRunningStatistics()
        {
            for (int i = 0; i < Count; i++) this[i].ResetRunningStatistics();
        }

        public void ResetBufferedValues()
        {
            for (int i = 0; i < Count; i++) this[i].ResetBufferedValues();
            OnChanged(SfNumBufferedValues);
        }

        /// <summary>Analyses every channel's current value and gives the results.</summary>
        public CogDataAnalysisResults Execute()
        {
            CogDataAnalysisResults results = new CogDataAnalysisResults();
            for (int i = 0; i < Count; i++)
            {
                CogStatistics channel = this[i];
                CogDataAnalysisToleranceStatusConstants status = channel.ToleranceStatus;
                channel.Analyze();
                results.Add(channel.Name, new CogDataAnalysisResult(channel.CurrentValue, channel.CurrentValueIsInvalid, status), mRejectOnInvalidData);
            }
            OnChanged(SfNumBufferedValues);
            return results;
        }

        protected override object Clone() { return new CogDataAnalysis(this); }
    }

    /// <summary>A channel's result of a run: the value analysed and its tolerance status.</summary>
    [Serializable]
    public class CogDataAnalysisResult
    {
        private readonly double mCurrentValue;
        private readonly bool mCurrentValueIsInvalid;
        private readonly CogDataAnalysisToleranceStatusConstants mToleranceStatus;

        internal CogDataAnalysisResult(double currentValue, bool currentValueIsInvalid, CogDataAnalysisToleranceStatusConstants toleranceStatus)
        {
            mCurrentValue = currentValue; mCurrentValueIsInvalid = currentValueIsInvalid; mToleranceStatus = toleranceStatus;
        }

        public double CurrentValue { get { return mCurrentValue; } }
        public bool CurrentValueIsInvalid { get { return mCurrentValueIsInvalid; } }
        public CogDataAnalysisToleranceStatusConstants ToleranceStatus { get { return mToleranceStatus; } }
    }

    /// <summary>
    /// The results of a data analysis run, managed (the engine wrapper Cognex.VisionPro.DataAnalysisResults.cs is
    /// kept out): each channel's result under its key, how many passed, warned, were rejected or invalid, and the
    /// aggregate status (Reject when any channel rejects, or is invalid with RejectOnInvalidData; else Warn when
    /// any warns; else Pass).
    /// </summary>
    [Serializable]
    public class CogDataAnalysisResults
    {
        private readonly List<string> mKeys = new List<string>();
        private readonly List<CogDataAnalysisResult> mResults = new List<CogDataAnalysisResult>();
        private int mNumPass, mNumWarn, mNumReject, mNumInvalid;
        private CogDataAnalysisToolToleranceStatusConstants mAggregate = CogDataAnalysisToolToleranceStatusConstants.Pass;

        internal void Add(string key, CogDataAnalysisResult result, bool rejectOnInvalidData)
        {
            mKeys.Add(key);
            mResults.Add(result);
            CogDataAnalysisToolToleranceStatusConstants severity = CogDataAnalysisToolToleranceStatusConstants.Pass;
            switch (result.ToleranceStatus)
            {
                case CogDataAnalysisToleranceStatusConstants.Pass: mNumPass++; break;
                case CogDataAnalysisToleranceStatusConstants.WarnLow:
                case CogDataAnalysisToleranceStatusConstants.WarnHigh: mNumWarn++; severity = CogDataAnalysisToolToleranceStatusConstants.Warn; break;
                case CogDataAnalysisToleranceStatusConstants.InvalidValue:
                    mNumInvalid++;
                    if (rejectOnInvalidData) severity = CogDataAnalysisToolToleranceStatusConstants.Reject;
                    break;
                default: mNumReject++; severity = CogDataAnalysisToolToleranceStatusConstants.Reject; break;
            }
            if (severity == CogDataAnalysisToolToleranceStatusConstants.Reject
                || (severity == CogDataAnalysisToolToleranceStatusConstants.Warn && mAggregate == CogDataAnalysisToolToleranceStatusConstants.Pass))
                mAggregate = severity;
        }

        public int Count { get { return mResults.Count; } }
        public CogDataAnalysisResult this[int index] { get { return mResults[index]; } }
        public CogDataAnalysisResult this[string key] { get { return mResults[mKeys.IndexOf(key)]; } }
        public int IndexOf(CogDataAnalysisResult result) { return mResults.IndexOf(result); }
        public int IndexOfKey(string key) { return mKeys.IndexOf(key); }
        public string GetKey(int index) { return mKeys[index]; }
        public CogDataAnalysisToolToleranceStatusConstants AggregateToleranceStatus { get { return mAggregate; } }
        public int NumPassValues { get { return mNumPass; } }
        public int NumWarnValues { get { return mNumWarn; } }
        public int NumRejectValues { get { return mNumReject; } }
        public int NumInvalidValues { get { return mNumInvalid; } }
    }

    /// <summary>
    /// The data analysis tool, managed (the engine wrapper CogDataAnalysisTool.cs is kept out): a run analyses the
    /// current value of every channel of RunParams and keeps the results; the run is rejected when the aggregate
    /// status is Reject and warns when it is Warn.
    /// </summary>
    [Serializable]
    public class CogDataAnalysisTool : CogToolBase
    {
        public const long SfRunParams = 32L;
        public const long SfResults = 64L;

        private CogDataAnalysis mRunParams = new CogDataAnalysis();
        [NonSerialized]
        private CogDataAnalysisResults mResults;

        public CogDataAnalysisTool() { }
        public CogDataAnalysisTool(CogDataAnalysisTool other) : base(other) { mRunParams = new CogDataAnalysis(other.mRunParams); }
        protected CogDataAnalysisTool(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public CogDataAnalysis RunParams
        {
            get { return mRunParams; }
            set { if (ReferenceEquals(value, mRunParams)) return; mRunParams = value; OnChanged(SfRunParams); }
        }

        public CogDataAnalysisResults Results { get { return mResults; } }

        protected override object Clone() { return new CogDataAnalysisTool(this); }

        protected override CogToolResultConstants InternalRun(ref string message)
        {
            mResults = null;
            try
            {
                if (mRunParams == null)
                    throw new InvalidOperationException("The tool has no RunParams.");
                mResults = mRunParams.Execute();
            }
            finally
            {
                OnChanged(SfResults);
            }
            if (mResults.AggregateToleranceStatus == CogDataAnalysisToolToleranceStatusConstants.Reject) return CogToolResultConstants.Reject;
            if (mResults.AggregateToleranceStatus == CogDataAnalysisToolToleranceStatusConstants.Warn) return CogToolResultConstants.Warning;
            return CogToolResultConstants.Accept;
        }
    }
}
