#pragma warning disable CS1591

namespace Cognex.VisionPro.PMAlign
{
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    
    /// <summary>
    /// Class which holds <see cref="Cognex.VisionPro.PMAlign.CogPMAlignTool"/> run parameters.  The run parameters are
    /// used to control how <see cref="Cognex.VisionPro.PMAlign.CogPMAlignTool"/> locates matching
    /// patterns in the run-time image.
    /// </summary>
#if !COG_SUPPRESS_REMARKS
    [CogDocRemarks(@"<include file='CognexPatmaxAlign.merged.xml' path='//interface[@name=""ICogPMAlignRunParams""]/CONTENT' />")]
#endif
    [Serializable (), CogDocSummary(@"Class which holds PMAlign run parameters.  The run parameters are used to control how PMAlign locates matching patterns in the run-time image.")]
    public partial class CogPMAlignRunParams : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        [CogDocNone]
        protected static ccComFactory __factory;
        [NonSerialized]
        [CogDocNone]
        protected unsafe global::ICogPMAlignRunParams_Disp* ComPointer;
        [CogDocNone]
        protected bool __disposed;
        [CogDocNone]
        protected static ICogComanagedCreator Creator;
        
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by MaxDeformationRate may have changed.")]
        public const Int64 SfMaxDeformationRate = 1L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Smoothness may have changed.")]
        public const Int64 SfSmoothness = 2L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Refinement may have changed.")]
        public const Int64 SfRefinement = 4L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by ControlPointsX may have changed.")]
        public const Int64 SfControlPointsX = 8L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by ControlPointsY may have changed.")]
        public const Int64 SfControlPointsY = 16L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SaveDeformationInfo may have changed.")]
        public const Int64 SfSaveDeformationInfo = 32L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by DeformationFit may have changed.")]
        public const Int64 SfDeformationFit = 64L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchEnabled may have changed.")]
        public const Int64 SfPartialMatchEnabled = 128L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchCoverageThreshold may have changed.")]
        public const Int64 SfPartialMatchCoverageThreshold = 256L;
        private const Int64 Sf0 = 512L;
        private static StateFlagsCollection _stateFlags = null;
        
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by ApproximateNumberToFind may have changed.")]
        public const Int64 SfApproximateNumberToFind = 512L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by AcceptThreshold may have changed.")]
        public const Int64 SfAcceptThreshold = 1024L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by ContrastThreshold may have changed.")]
        public const Int64 SfContrastThreshold = 2048L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by ScoreUsingClutter may have changed.")]
        public const Int64 SfScoreUsingClutter = 4096L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by TimeoutEnabled may have changed.")]
        public const Int64 SfTimeoutEnabled = 8192L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Timeout may have changed.")]
        public const Int64 SfTimeout = 16384L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by RunAlgorithm may have changed.")]
        public const Int64 SfRunAlgorithm = 32768L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by ZoneAngle may have changed.")]
        public const Int64 SfZoneAngle = 65536L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by ZoneScale may have changed.")]
        public const Int64 SfZoneScale = 131072L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by ZoneScaleX may have changed.")]
        public const Int64 SfZoneScaleX = 262144L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by ZoneScaleY may have changed.")]
        public const Int64 SfZoneScaleY = 524288L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by XYOverlap may have changed.")]
        public const Int64 SfXYOverlap = 1048576L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by GrainLimitsUsePattern may have changed.")]
        public const Int64 SfGrainLimitsUsePattern = 2097152L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by GrainLimitCoarse may have changed.")]
        public const Int64 SfGrainLimitCoarse = 4194304L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by GrainLimitFine may have changed.")]
        public const Int64 SfGrainLimitFine = 8388608L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SaveMatchInfo may have changed.")]
        public const Int64 SfSaveMatchInfo = 16777216L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SearchRegionMode may have changed.")]
        public const Int64 SfSearchRegionMode = 33554432L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SearchImageMask may have changed.")]
        public const Int64 SfSearchImageMask = 67108864L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SearchImageMaskOffsetX may have changed.")]
        public const Int64 SfSearchImageMaskOffsetX = 134217728L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SearchImageMaskOffsetY may have changed.")]
        public const Int64 SfSearchImageMaskOffsetY = 268435456L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by OutsideRegionThreshold may have changed.")]
        public const Int64 SfOutsideRegionThreshold = 536870912L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by RunMode may have changed.")]
        public const Int64 SfRunMode = 1073741824L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by StartPose may have changed.")]
        public const Int64 SfStartPose = 2147483648L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeThreshold may have changed.")]
        public const Int64 SfEdgeThreshold = 4294967296L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by AutoEdgeThresholdEnabled may have changed.")]
        public const Int64 SfAutoEdgeThresholdEnabled = 8589934592L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by CoarseAcceptThreshold may have changed.")]
        public const Int64 SfCoarseAcceptThreshold = 17179869184L;
        [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by CoarseAcceptThresholdEnabled may have changed.")]
        public const Int64 SfCoarseAcceptThresholdEnabled = 34359738368L;
        private static Int64 forceInit;
        private CogChangedEventHandler ChangedEvent;
        
        [CogDocNone]
        internal virtual unsafe global::ICogPMAlignRunParams_Disp* GetComPointer()
        {
            if (__disposed)
                throw new ObjectDisposedException("CogPMAlignRunParams");
            if (ComPointer == null)
                attachCom((global::ICogPMAlignRunParams_Disp*) __factory.CreateInstance());
            return ComPointer;
        }
        
        unsafe private CogPMAlignRunParams(SerializationInfo info, StreamingContext context)
        {
            Module1.att((global::IUnknown*) GetComPointer(), info, context);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [CogDocSummary(@"Constructs a new instance of this class.")]
        public CogPMAlignRunParams()
        {
        }
        
        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [CogDocSummary(@"Constructs a new instance of this class using com pointer.")]
        public CogPMAlignRunParams(IntPtr impl)
        {
            SetImpl(impl);
        }

        [CogDocNone]
        IntPtr IDaltaVanInternal.GetImpl()
        {
            unsafe
            {
                return (IntPtr)GetComPointer();
            }
        }

        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        [CogDocSummary(@"Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void Destroy()
        {
            this.ReleaseUnmanaged();
        }
        
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }
        
        unsafe protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.ats((global::IUnknown*) GetComPointer(), info, context);
            if (((context.State & StreamingContextStates.Persistence ) != 0))
                ((ICogHasChanged)this).HasChanged = false;
            GC.KeepAlive(this);
        }
        
        object ICloneable.Clone()
        {
            return Clone();
        }
        
        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone should override
        /// this method; other clients who wish to clone this instance should call ICloneable.Clone.
        /// See also CogSerializer.DeepCopyObject
        /// </summary>
        [CogDocSummary(@"Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new CogPMAlignRunParams(this);
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if( _stateFlags == null )
            {
                _stateFlags = new StateFlagsCollection(typeof(CogPMAlignRunParams));
            }
            return _stateFlags;
        }
        
        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get { return getStateFlags(); }
        }

        /// <summary>
        /// Occurs when one or more parts of the object's state may have changed.
        /// </summary>
        [CogDocSummary(@"Occurs when one or more parts of the object's state may have changed.")]
        virtual public event CogChangedEventHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add { this.ChangedEvent = (CogChangedEventHandler) System.Delegate.Combine(this.ChangedEvent, value); }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { this.ChangedEvent = (CogChangedEventHandler) System.Delegate.Remove(this.ChangedEvent, value); }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_Changed(System.Object sender, CogChangedEventArgs e)
        {
            CogChangedEventHandler handler = this.ChangedEvent;
            if (handler != null)
                handler(sender, e);
        }
        
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Destroy();
            else
                ReleaseUnmanaged();
        }
        
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                return (IntPtr)GCHandle.Alloc(new CogPMAlignRunParams(impl));
            }
        }
    }
}
#pragma warning restore CS1591
