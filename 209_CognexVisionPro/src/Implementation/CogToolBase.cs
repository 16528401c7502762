using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// Base of the tools: Run raises Running, calls the derived class's InternalRun, records the
    /// outcome and the times in RunStatus, and raises Changed (SfRunStatus) and Ran. The current
    /// and last-run records are built here and filled by the derived class.
    /// </summary>
    [Serializable]
    public abstract class CogToolBase : CogSerializableChangedEventBase, ICogTool, ICloneable, IDeserializationCallback
    {
        #region State flags
        private const long Sf0 = 1;
        public const long SfName = Sf0 << 0;
        public const long SfRunStatus = Sf0 << 1;
        public const long SfUserData = Sf0 << 2;
        public const long SfDataBindings = Sf0 << 3;
        public const long SfSite = Sf0 << 4;
        public const long SfCreateCurrentRecord = Sf0 << 5;
        public const long SfCreateLastRunRecord = Sf0 << 6;
        protected const long SfNextSf = Sf0 << 7;
        #endregion

        private string mName = "";
        private ICogRunStatus mRunStatus = new CogRunStatus();
        private CogDictionary mUserData = new CogDictionary();
        private CogDataBindingsCollection mDataBindings;
        [NonSerialized]
        private ISite mSite;
        [NonSerialized]
        private bool mDisposed;

        /// <summary>Bits of the current record that the derived class fills.</summary>
        protected int CurrentRecordEnable_;
        /// <summary>Bits of the last-run record that the derived class fills.</summary>
        protected int LastRunRecordEnable_;
        /// <summary>Diagnostic bits that the next run keeps.</summary>
        protected int LastRunRecordDiagEnable_;
        /// <summary>Diagnostic bits that the last run kept; the last-run record is built with these.</summary>
        protected int LastRunLastRunRecordDiagEnable_;
        /// <summary>Time (ms) that InternalRun spent elsewhere and that is taken off ProcessingTime; reset before each run.</summary>
        protected double ProcessingTimeAdjustment_;

        public event EventHandler Running;
        public event EventHandler Ran;
        public event EventHandler Disposed;

        protected CogToolBase()
        {
            mName = GetType().Name;
            mDataBindings = new CogDataBindingsCollection(this);
        }

        protected CogToolBase(CogToolBase other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            mName = other.mName;
            mRunStatus = new CogRunStatus(other.mRunStatus);
            mUserData = new CogDictionary(other.mUserData);
            mDataBindings = new CogDataBindingsCollection(this, other.mDataBindings);
            CurrentRecordEnable_ = other.CurrentRecordEnable_;
            LastRunRecordEnable_ = other.LastRunRecordEnable_;
            LastRunRecordDiagEnable_ = other.LastRunRecordDiagEnable_;
            LastRunLastRunRecordDiagEnable_ = other.LastRunLastRunRecordDiagEnable_;
        }

        protected CogToolBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (mRunStatus == null)
                mRunStatus = new CogRunStatus();
            if (mUserData == null)
                mUserData = new CogDictionary();
            if (mDataBindings == null)
                mDataBindings = new CogDataBindingsCollection(this);
        }

        public string Name
        {
            get { return mName; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if (value != mName)
                {
                    mName = value;
                    OnChanged(SfName);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ICogRunStatus RunStatus
        {
            get { return mRunStatus; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CogDictionary UserData
        {
            get { return mUserData; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CogDataBindingsCollection DataBindings
        {
            get { return mDataBindings; }
        }

        [Browsable(false)]
        public ISite Site
        {
            get { return mSite; }
            set
            {
                mSite = value;
                OnChanged(SfSite);
            }
        }

        /// <summary>
        /// Runs the tool. An exception thrown by InternalRun is caught and kept in RunStatus with
        /// the result Error.
        /// </summary>
        public virtual void Run()
        {
            if (mDisposed)
                throw new ObjectDisposedException(GetType().Name);
            Stopwatch total = Stopwatch.StartNew();
            OnRunning();
            string message = "";
            CogToolResultConstants result;
            Exception exception = null;
            ProcessingTimeAdjustment_ = 0.0;
            Stopwatch processing = Stopwatch.StartNew();
            try
            {
                result = InternalRun(ref message);
            }
            catch (Exception ex)
            {
                result = CogToolResultConstants.Error;
                exception = ex;
                message = ex.Message;
            }
            processing.Stop();
            LastRunLastRunRecordDiagEnable_ = LastRunRecordDiagEnable_;
            double processingTime = Math.Max(0.0, processing.Elapsed.TotalMilliseconds + ProcessingTimeAdjustment_);
            mRunStatus = new CogRunStatus(result, message, processingTime, total.Elapsed.TotalMilliseconds, exception);
            OnChanged(SfRunStatus);
            OnRan();
        }

        /// <summary>Raises Running, before the tool runs.</summary>
        protected virtual void OnRunning()
        {
            if (Running != null)
                Running(this, EventArgs.Empty);
        }

        /// <summary>Raises Ran, after the tool has run and its run status is set.</summary>
        protected virtual void OnRan()
        {
            if (Ran != null)
                Ran(this, EventArgs.Empty);
        }

        /// <summary>
        /// The tool's work; returns the result and may set the message.
        /// </summary>
        protected abstract CogToolResultConstants InternalRun(ref string message);

        public ICogRecord CreateCurrentRecord()
        {
            CogRecord record = new CogRecord(Name, GetType(), CogRecordUsageConstants.Configuration, false, this, Name);
            InternalCreateCurrentRecord(record, CurrentRecordEnable_);
            return record;
        }

        public ICogRecord CreateLastRunRecord()
        {
            CogRecord record = new CogRecord(Name, GetType(), CogRecordUsageConstants.Result, false, this, Name);
            InternalCreateLastRunRecord(record, LastRunRecordEnable_, LastRunLastRunRecordDiagEnable_);
            return record;
        }

        protected virtual void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
        }

        protected virtual void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
        }

        /// <summary>
        /// A deep copy made through serialization; derived classes return their copy constructor's result.
        /// </summary>
        protected virtual object Clone()
        {
            BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, this);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public virtual void OnDeserialization(object sender)
        {
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (mDisposed)
                return;
            mDisposed = true;
            if (disposing)
            {
                if (mSite != null && mSite.Container != null)
                    mSite.Container.Remove(this);
                if (Disposed != null)
                    Disposed(this, EventArgs.Empty);
            }
        }
    }
}
