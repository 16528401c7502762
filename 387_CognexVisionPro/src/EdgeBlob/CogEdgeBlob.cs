/*
 * Wraps a COM blob-analysis object, reached through an unmanaged pointer, and keeps three managed
 * copies of its settings: the segmentation parameters, the morphology operation list and the
 * run-time measure list. Every native call goes through _com(), which creates the COM instance on
 * first use and throws once the object is disposed. The construction paths fill these managed
 * copies and then subscribe to the segmentation params Changed event. Property setters push a
 * replaced value back to the COM side. Serialization writes the COM-side state first and then the
 * three managed copies under "m"-prefixed names. The Changed event reports which property may have
 * changed through the Sf bit constants.
 */
using System.Runtime.Serialization;
using System;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Blob;
namespace Cognex.VisionPro.EdgeBlob {
[Serializable]
[CogDocSummaryAttribute("Class for configuring and performing blob analysis.  The blob run-time parameters include, but are not limited to, settings for segmentation, connectivity, morphology, masking, filtering, and sorting.")]
public partial class CogEdgeBlob : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
{
    /// <summary>
    /// Shared by all instances; _com() calls its CreateInstance only when no COM pointer is
    /// attached yet.
    /// </summary>
    [CogDocNone]
    protected static ccComFactory __factory;
    /// <summary>
    /// NonSerialized because a raw pointer means nothing in another process; the serialization
    /// constructor gets a fresh instance through _com() instead.
    /// </summary>
    [NonSerialized]
    [CogDocNone]
    protected unsafe ICogEdgeBlob_Disp* __com;
    /// <summary>
    /// Once true, _com() throws ObjectDisposedException, so every member that reaches the COM side
    /// through _com() fails after disposal.
    /// </summary>
    [CogDocNone]
    protected bool __disposed;
    [CogDocNone]
    protected static ICogComanagedCreator Creator;

    /// <summary>
    /// Built once per process by getStateFlags and shared by every instance.
    /// </summary>
    private static StateFlagsCollection _stateFlags;
    /// <summary>
    /// A null field here means the value has not been read yet; each property getter pulls it from
    /// the COM side on first read.
    /// </summary>
    private CogBlobMeasureCollection mRunTimeMeasures;
    private CogBlobMorphologyCollection mMorphologyOperations;
    private CogBlobSegmentationParams mSegmentationParams;
    private const long Sf0 = 1L;

    /// <summary>
    /// Checks __disposed before the null test, so a disposed object never creates a new COM
    /// instance. The first call with no pointer creates and attaches one, and later calls return
    /// that same pointer.
    /// </summary>
    [CogDocNone]
    internal virtual unsafe ICogEdgeBlob_Disp* _com()
    {
        if (__disposed)
        {
            throw new ObjectDisposedException("CogEdgeBlob");
        }
        if (__com == null)
        {
            attachCom((ICogEdgeBlob_Disp*)__factory.CreateInstance());
        }
        return __com;
    }
    /// <summary>
    /// _com() creates the COM instance before Module1.gi receives it, and only afterwards are the
    /// managed copies loaded and pushed. GC.KeepAlive keeps this object reachable to the end, so
    /// its finalizer cannot run while the unmanaged pointer is still in use.
    /// </summary>
    private unsafe CogEdgeBlob(SerializationInfo info, StreamingContext context)
    {
        Module1.gi((IUnknown*)_com(), info, context);
        ExtraDotNetSerializationCtor(info, context);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// These parameterless forms forward false, while the Load methods used during deserialization
    /// call the same overloads with true.
    /// </summary>
    internal void PushRunTimeMeasuresToCom()
    {
        this.PushRunTimeMeasuresToCom(false);
    }
    internal void PushMorphologyOperationsToCom()
    {
        this.PushMorphologyOperationsToCom(false);
    }
    internal void PushSegmentationParamsToCom()
    {
        this.PushSegmentationParamsToCom(false);
    }

    /// <summary>
    /// ExtraDotNetCtor fills the three managed copies and hooks the segmentation params handler.
    /// </summary>
    [CogDocSummaryAttribute("Constructs a new instance of this class.")]
    public CogEdgeBlob()
    {
        ExtraDotNetCtor();
    }
    /// <summary>
    /// SetImpl runs before ExtraDotNetCtor, so the pulls in ExtraDotNetCtor read the settings of
    /// the given object.
    /// </summary>
    [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
    public CogEdgeBlob(IntPtr impl)
    {
        SetImpl(impl);
        ExtraDotNetCtor();
    }

    /// <summary>
    /// Creates the COM instance first if none exists, and throws ObjectDisposedException after
    /// disposal.
    /// </summary>
    [CogDocNone]
    unsafe IntPtr IDaltaVanInternal.GetImpl()
    {
        IntPtr val = new IntPtr((void*)_com());
        return val;
    }

    /// <summary>
    /// Called only from Dispose(true); the Dispose(false) path calls ng() directly.
    /// </summary>
    [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
    private void ReleaseManaged()
    {
        ng();
    }
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        this.GetObjectData(info, context);
    }
    /// <summary>
    /// Calls Module1.gh with the COM pointer and then writes the three managed copies. When the
    /// context includes Persistence, HasChanged is reset, so a save counts as a clean point; other
    /// contexts leave the flag as it was.
    /// </summary>
    protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Module1.gh((IUnknown*)_com(), info, context);
        ExtraDotNetGetObjectData(info, context);
        if ((context.State & StreamingContextStates.Persistence) != 0)
        {
            ((ICogHasChanged)this).HasChanged = false;
        }
        GC.KeepAlive(this);
    }
    object ICloneable.Clone()
    {
        return this.Clone();
    }
    /// <summary>
    /// Builds the copy through the constructor overload that takes another CogEdgeBlob.
    /// </summary>
    [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone()
    {
        return new CogEdgeBlob(this);
    }

    /// <summary>
    /// Synchronized on a static method locks on the type, so threads racing on the first call still
    /// create only one collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    private static StateFlagsCollection getStateFlags()
    {
        if (_stateFlags == null) {
            _stateFlags = new StateFlagsCollection(typeof(CogEdgeBlob));
        }
        return _stateFlags;
    }
    StateFlagsCollection ICogChangedEvent.StateFlags
    {
        get
        {
            return getStateFlags();
        }
    }
    static long forceInit;
    private CogChangedEventHandler changedHandlers;
    /// <summary>
    /// Each Sf constant is a distinct power of two, so several can be OR-ed into one mask; for
    /// example, a change to ConnectivityMode and SortEnabled together gives 2 | 262144 = 262146.
    /// </summary>
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentationParams may have changed.")]
    public const long SfSegmentationParams = 1L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ConnectivityMode may have changed.")]
    public const long SfConnectivityMode = 2L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ConnectivityCleanup may have changed.")]
    public const long SfConnectivityCleanup = 4L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ConnectivityMinPixels may have changed.")]
    public const long SfConnectivityMinPixels = 8L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ExtremaExcludeMode may have changed.")]
    public const long SfExtremaExcludeMode = 16L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ExtremaExcludeArea may have changed.")]
    public const long SfExtremaExcludeArea = 32L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ExtremaExcludeAreaPixels may have changed.")]
    public const long SfExtremaExcludeAreaPixels = 64L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ExtremaExcludeAreaPercent may have changed.")]
    public const long SfExtremaExcludeAreaPercent = 128L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ExtremaAngle may have changed.")]
    public const long SfExtremaAngle = 256L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by MorphologyOperations may have changed.")]
    public const long SfMorphologyOperations = 512L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunTimeMeasures may have changed.")]
    public const long SfRunTimeMeasures = 1024L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SaveSegmentedImage may have changed.")]
    public const long SfSaveSegmentedImage = 2048L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SaveSegmentedImageBeforeMasking may have changed.")]
    public const long SfSaveSegmentedImageBeforeMasking = 4096L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SaveSegmentedImageBeforeMorphology may have changed.")]
    public const long SfSaveSegmentedImageBeforeMorphology = 8192L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMask may have changed.")]
    public const long SfInputImageMask = 16384L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetX may have changed.")]
    public const long SfInputImageMaskOffsetX = 32768L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetY may have changed.")]
    public const long SfInputImageMaskOffsetY = 65536L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionMode may have changed.")]
    public const long SfRegionMode = 131072L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SortEnabled may have changed.")]
    public const long SfSortEnabled = 262144L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SortMeasure may have changed.")]
    public const long SfSortMeasure = 524288L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SortAscending may have changed.")]
    public const long SfSortAscending = 1048576L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SobelEdgeBlobEnabled may have changed.")]
    public const long SfSobelEdgeBlobEnabled = 2097152L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SobelEdgeMagnitudeScale may have changed.")]
    public const long SfSobelEdgeMagnitudeScale = 4194304L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SobelEdgeMagnitudeThreshold may have changed.")]
    public const long SfSobelEdgeMagnitudeThreshold = 8388608L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeFilterBoundaryDistanceTolerance may have changed.")]
    public const long SfEdgeFilterBoundaryDistanceTolerance = 16777216L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeFilterBoundaryAngleTolerance may have changed.")]
    public const long SfEdgeFilterBoundaryAngleTolerance = 33554432L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeFilterBoundaryAngleIgnorePolarity may have changed.")]
    public const long SfEdgeFilterBoundaryAngleIgnorePolarity = 67108864L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeFilterHysteresisThresholdLow may have changed.")]
    public const long SfEdgeFilterHysteresisThresholdLow = 134217728L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeFilterHysteresisThresholdHigh may have changed.")]
    public const long SfEdgeFilterHysteresisThresholdHigh = 268435456L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeFilterMinimumLength may have changed.")]
    public const long SfEdgeFilterMinimumLength = 536870912L;
    /// <summary>
    /// Add and remove are Synchronized, which locks on this instance. Because of the lock,
    /// concurrent subscribe and unsubscribe calls cannot lose a delegate while Combine or Remove
    /// rebuilds the list.
    /// </summary>
    [CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
    public virtual event CogChangedEventHandler Changed {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add {
            changedHandlers = (CogChangedEventHandler)System.Delegate.Combine(changedHandlers, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
            changedHandlers = (CogChangedEventHandler)System.Delegate.Remove(changedHandlers, value);
        }
    }
    /// <summary>
    /// The handler list is copied to a local first, so a remove on another thread between the null
    /// check and the call cannot leave a null delegate to invoke.
    /// </summary>
    [SpecialName]
    protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
    {
        CogChangedEventHandler handler = changedHandlers;
        if (handler != null)
        {
            handler(value0, value1);
        }
    }
    /// <summary>
    /// The getter pulls from the COM side only while the field is null.
    /// </summary>
    [CogDocSummaryAttribute("Interface which allows the user to select and configure the desired method of image segmentation.")]
    public CogBlobSegmentationParams SegmentationParams
    {
        get
        {
            if (mSegmentationParams == null)
            {
                PullSegmentationParamsFromCom();
            }
            return mSegmentationParams;
        }
        // Null is refused with ArgumentNullException. Assigning a different object moves the
        // Changed subscription from the old object to the new one before the push, so the old
        // object no longer drives this handler. Assigning the same object does nothing.
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("SegmentationParams");
            }
            if (value != mSegmentationParams)
            {
                mSegmentationParams.Changed -= OnSegmentationParamsChanged;
                mSegmentationParams = value;
                mSegmentationParams.Changed += OnSegmentationParamsChanged;
                PushSegmentationParamsToCom();
            }
        }
    }
    /// <summary>
    /// The getter pulls from the COM side only while the field is null.
    /// </summary>
    [CogDocSummaryAttribute("A collection of CogBlobMorphologyConstants indicating which morphology operations are to be performed on the segmented image.  The operations are performed in the order in which they are added to the collection.  Operations can be added multiple times.")]
    public CogBlobMorphologyCollection MorphologyOperations
    {
        get
        {
            if (mMorphologyOperations == null)
            {
                PullMorphologyOperationsFromCom();
            }
            return mMorphologyOperations;
        }
        // Unlike SegmentationParams, null is accepted and pushed; the next get then finds the
        // field null and pulls from the COM side again. No Changed subscription is made for this
        // collection.
        set
        {
            if (value != mMorphologyOperations)
            {
                mMorphologyOperations = value;
                PushMorphologyOperationsToCom();
            }
        }
    }
    /// <summary>
    /// The getter pulls from the COM side only while the field is null.
    /// </summary>
    [CogDocSummaryAttribute("A collection indicating how the specified measures will be used during execution of blob analysis.  Blob measures can either be used as filter criteria or precomputed such the time required to calculate the measure is part of the blob execution time.")]
    public CogBlobMeasureCollection RunTimeMeasures
    {
        get
        {
            if (mRunTimeMeasures == null)
            {
                PullRunTimeMeasuresFromCom();
            }
            return mRunTimeMeasures;
        }
        // The comparison is by reference, so changing the current collection in place never runs
        // the push here; only assigning a different collection does.
        set
        {
            if (value != mRunTimeMeasures)
            {
                mRunTimeMeasures = value;
                PushRunTimeMeasuresToCom();
            }
        }
    }
    /// <summary>
    /// The pull of segmentation params must come before the subscription, since the field is null
    /// until then.
    /// </summary>
    private void ExtraDotNetCtor()
    {
        PullRunTimeMeasuresFromCom();
        PullMorphologyOperationsFromCom();
        PullSegmentationParamsFromCom();
        mSegmentationParams.Changed += OnSegmentationParamsChanged;
    }
    /// <summary>
    /// A null other throws ArgumentNullException. Collections are copied only if the source has
    /// already read them; otherwise the new field stays null and its getter pulls later.
    /// Segmentation params are always copied and get this instance's handler.
    /// </summary>
    private void ExtraDotNetCopyCtor(CogEdgeBlob other)
    {
        if (other == null)
        {
            throw new System.ArgumentNullException("Other");
        }
        mRunTimeMeasures = null;
        CogBlobMeasureCollection nul = other.mRunTimeMeasures;
        if (nul != null)
        {
            mRunTimeMeasures = new CogBlobMeasureCollection(nul);
        }
        mMorphologyOperations = null;
        CogBlobMorphologyCollection nil = other.mMorphologyOperations;
        if (nil != null)
        {
            mMorphologyOperations = new CogBlobMorphologyCollection(nil);
        }
        mSegmentationParams = new CogBlobSegmentationParams(other.mSegmentationParams);
        mSegmentationParams.Changed += OnSegmentationParamsChanged;
    }
    /// <summary>
    /// Tries the "m"-prefixed name written by ExtraDotNetGetObjectData first and the plain property
    /// name second. If neither is found, deserialization fails with ArgumentException. The loaded
    /// value is then pushed with true.
    /// </summary>
    private void LoadSegmentationParams(SerializationInfo info)
    {
        this.mSegmentationParams = null;
        if (!this.LoadSegmentationParamsByName("mSegmentationParams", info) && !this.LoadSegmentationParamsByName("SegmentationParams", info))
        {
            // we want to throw here since this member is not optional
            throw new System.ArgumentException("SegmentationParams");
        }
        this.PushSegmentationParamsToCom(true);
    }
    /// <summary>
    /// Same two-name lookup and failure rule as LoadSegmentationParams.
    /// </summary>
    private void LoadMorphologyOperations(SerializationInfo info)
    {
        this.mMorphologyOperations = null;
        if (!this.LoadMorphologyOperationsByName("mMorphologyOperations", info) && !this.LoadMorphologyOperationsByName("MorphologyOperations", info))
        {
            // we want to throw here since this member is not optional
            throw new System.ArgumentException("MorphologyOperations");
        }
        this.PushMorphologyOperationsToCom(true);
    }
    /// <summary>
    /// Same two-name lookup and failure rule as LoadSegmentationParams.
    /// </summary>
    private void LoadRunTimeMeasures(SerializationInfo info)
    {
        this.mRunTimeMeasures = null;
        if (!this.LoadRunTimeMeasuresByName("mRunTimeMeasures", info) && !this.LoadRunTimeMeasuresByName("RunTimeMeasures", info))
        {
            // we want to throw here since this member is not optional
            throw new System.ArgumentException("RunTimeMeasures");
        }
        this.PushRunTimeMeasuresToCom(true);
    }
    /// <summary>
    /// Loads segmentation, morphology and measures in that order, and subscribes only after
    /// LoadSegmentationParams has set the field.
    /// </summary>
    private void ExtraDotNetSerializationCtor(SerializationInfo info, StreamingContext context)
    {
        LoadSegmentationParams(info);
        LoadMorphologyOperations(info);
        LoadRunTimeMeasures(info);
        mSegmentationParams.Changed += OnSegmentationParamsChanged;
    }
    /// <summary>
    /// The names match the first lookup in each Load method. A managed copy that was never read is
    /// still null when written.
    /// </summary>
    private void ExtraDotNetGetObjectData(SerializationInfo info, StreamingContext context)
    {
        if (info == null)
        {
            throw new System.ArgumentNullException("info");
        }
        info.AddValue("mSegmentationParams", mSegmentationParams, typeof(CogBlobSegmentationParams));
        info.AddValue("mMorphologyOperations", mMorphologyOperations, typeof(CogBlobMorphologyCollection));
        info.AddValue("mRunTimeMeasures", mRunTimeMeasures, typeof(CogBlobMeasureCollection));
    }

    /// <summary>
    /// Both branches end in ng(); the true branch reaches it through ReleaseManaged.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            ReleaseManaged();
        }
        else
        {
            ng();
        }
    }
    /// <summary>
    /// Sealed, so derived classes extend cleanup by overriding Dispose(bool). SuppressFinalize
    /// skips the finalizer because cleanup has already run.
    /// </summary>
    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Wraps an existing COM pointer in a new managed object and returns a normal GCHandle to it as
    /// an IntPtr; the handle keeps that object alive until its holder frees it.
    /// </summary>
    [CogDocNone]
    protected class CreatorClass : ICogComanagedCreator
    {
        public virtual IntPtr CreateInstance(IntPtr impl)
        {
            return (IntPtr)GCHandle.Alloc(new CogEdgeBlob(impl));
        }
    }
}
}
