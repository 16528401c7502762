using ViDi2;
using Cognex.VisionPro.Implementation;
using System.Runtime.Serialization;
using System;

namespace Cognex.VisionPro.DLRuntime
{
    /// <summary>
    /// A recognition toolblock marking.
    /// </summary>
    [Serializable]
    public class CogDLRuntimeMarking : CogSerializableObjectBase, IDeserializationCallback
    {
        #region Private data members
        private DateTime mAdded;
        private double mDuration;
        private double mDurationPostProcess;
        private double mDurationProcessOnly;
        private CogDLRuntimeImageInfo mImageInfo;
        private CogDLRuntimeImageInfoCollection mImageInfos;
        private DateTime mProcessed;
        private CogDLRuntimeSetInfoCollection mSets;
        private string mToolName;
        private CogDLRuntimeToolTypeConstants mToolType;
        private CogDLRuntimeViewCollection mViews;
        /// <summary>
        /// Not serialized, so every deserialized instance starts with this flag false and relinks
        /// its views once.
        /// </summary>
        [NonSerialized]
        private bool mDeserialized;
        #endregion

        #region Constructors
        /// <summary>
        /// Create a new <see cref="CogDLRuntimeMarking"/> that is a copy of another instance.
        /// </summary>
        /// <param name="other">The object being copied from.</param>
        public CogDLRuntimeMarking(CogDLRuntimeMarking other)
        {
            if (other == null)
                throw (new ArgumentNullException("other"));

            mAdded = other.mAdded;
            mDuration = other.mDuration;
            mDurationPostProcess = other.mDurationPostProcess;
            mDurationProcessOnly = other.mDurationProcessOnly;
            // Nested objects are rebuilt through their copy constructors, so a marking built by
            // the parameterless constructor, with null members, cannot be copied.
            mImageInfo = new CogDLRuntimeImageInfo(other.mImageInfo);
            mImageInfos = new CogDLRuntimeImageInfoCollection(other.mImageInfos);
            mProcessed = other.mProcessed;
            mSets = new CogDLRuntimeSetInfoCollection(other.mSets);
            mToolName = other.mToolName;
            mToolType = other.mToolType;
            // The copied views would still point at the source marking, so each one is pointed
            // back at this copy below.
            mViews = new CogDLRuntimeViewCollection(other.mViews);
            // Every view must derive from CogDLRuntimeViewBase; any other type makes the cast
            // return null and the assignment throw.
            foreach (ICogDLRuntimeView cogDLRuntimeView in mViews)
                (cogDLRuntimeView as CogDLRuntimeViewBase).mParent = this;
        }

        /// <summary>
        /// Create a new <see cref="CogDLRuntimeMarking"/> from a <see cref="SerializationInfo"/>
        /// and a <see cref="StreamingContext"/>.
        /// </summary>
        /// <param name="info"> The serialization data.</param> 
        /// <param name="ctxt">The streaming context.</param> 
        protected CogDLRuntimeMarking(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
        #endregion

        #region Public properties, methods
        /// <summary>
        /// Enable deserialization.
        /// </summary>
        public virtual void OnDeserialization(object obj)
        {
            // The runtime may call this more than once during one deserialization; the flag makes
            // the relinking run only once.
            if (mDeserialized)
                return;
            else
                mDeserialized = true;
            // The parent link is set again here because it is not restored by the serialization
            // constructor alone.
            foreach (ICogDLRuntimeView cogDLRuntimeView in mViews)
                (cogDLRuntimeView as CogDLRuntimeViewBase).mParent = this;
        }

        /// <summary>
        /// The date the marking was added.
        /// </summary>
        public System.DateTime Added { get { return mAdded; } }

        /// <summary>
        /// Duration.
        /// </summary>
        public double Duration { get { return mDuration; } }

        /// <summary>
        /// DurationPostProcess.
        /// </summary>
        public double DurationPostProcess { get { return mDurationPostProcess; } }

        /// <summary>
        /// DurationProcessOnly.
        /// </summary>
        public double DurationProcessOnly { get { return mDurationProcessOnly; } }

        /// <summary>
        /// The image info.
        /// </summary>
        public CogDLRuntimeImageInfo ImageInfo { get { return mImageInfo; } }

        /// <summary>
        /// The image infos.
        /// </summary>
        public CogDLRuntimeImageInfoCollection ImageInfos { get { return mImageInfos; } }

        /// <summary>
        /// The date the marking was processed.
        /// </summary>
        public System.DateTime Processed { get { return mProcessed; } }

        /// <summary>
        /// The set infos.
        /// </summary>
        public CogDLRuntimeSetInfoCollection Sets { get { return mSets; } }

        /// <summary>
        /// The tool name.
        /// </summary>
        public string ToolName { get { return mToolName; } }

        /// <summary>
        /// The tool type.
        /// </summary>
        public CogDLRuntimeToolTypeConstants ToolType { get { return mToolType; } }

        /// <summary>
        /// The views.
        /// </summary>
        public CogDLRuntimeViewCollection Views { get { return mViews; } }

        #endregion

        #region Internal members
        //Constructor
        internal CogDLRuntimeMarking(IMarking vmk)
        {
            mAdded = vmk.Added;
            // The runtime reports durations in milliseconds; they are stored in seconds, so 250 ms
            // becomes 0.25.
            mDuration = vmk.Duration * 0.001;
            mDurationPostProcess = vmk.DurationPostProcess * 0.001;
            mDurationProcessOnly = vmk.DurationProcessOnly * 0.001;
            mImageInfo = new CogDLRuntimeImageInfo(vmk.ImageInfo);
            mImageInfos = new CogDLRuntimeImageInfoCollection(vmk.ImageInfos);
            mProcessed = vmk.Processed;
            mSets = new CogDLRuntimeSetInfoCollection(vmk.Sets);
            mToolName = vmk.ToolName;
            mToolType = (CogDLRuntimeToolTypeConstants)vmk.ToolType;
            // Views are wrapped first, then each one is given this marking as its parent, so a
            // view can reach its marking's data.
            mViews = new CogDLRuntimeViewCollection(vmk.Views);
            foreach (ICogDLRuntimeView cogDLRuntimeView in mViews)
                (cogDLRuntimeView as CogDLRuntimeViewBase).mParent = this;
        }

        //Constructor for internal use
        internal CogDLRuntimeMarking()
        {
            // Both dates start at DateTime's default value, midnight of 1 January 0001.
            mAdded = new DateTime(default(DateTime).Ticks);
            mDuration = 0;
            mDurationPostProcess = 0;
            mDurationProcessOnly = 0;
            // Reference members stay null here; the caller must fill them before the marking is
            // copied or its views are enumerated.
            mImageInfo = null;
            mImageInfos = null;
            mProcessed = new DateTime(default(DateTime).Ticks);
            mSets = null;
            mToolName = "";
            mToolType = CogDLRuntimeToolTypeConstants.Unknown;
            mViews = null;
        }
        #endregion
    }
}
