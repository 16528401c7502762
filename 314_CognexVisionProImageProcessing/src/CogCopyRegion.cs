/*
 * Wraps a native copy-region object as a standalone, serializable, cloneable managed object that
 * raises Changed events. The native instance is created the first time GetCom is called.
 * Serialization, deserialization and GetImpl all reach the native object through GetCom. Each Sf
 * constant names one bit of change information in the Changed event arguments; these start at bit
 * 0 because the class derives directly from CogObjectBase. A flags collection built once for the
 * type is shared by all instances. Saving for persistence clears HasChanged. Dispose(true) frees
 * resources and then suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ImageProcessing
{
    [CogDocSummary("Class that copies a region of pixels into a destination image.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogCopyRegion\"]/CONTENT' />")]
    [Serializable]
    unsafe public partial class CogCopyRegion : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        #region Protected

        /// <summary>
        /// Shared by all instances; used only by GetCom when no native object is attached.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        /// <summary>
        /// NonSerialized, so a deserialized copy never carries a native pointer over and gets its
        /// own from GetCom.
        /// </summary>
        [NonSerialized]
        [CogDocNone]
        protected ICogCopyRegion_Disp* __com;
        /// <summary>
        /// GetCom throws while this is true instead of creating or returning a native object.
        /// </summary>
        [CogDocNone]
        protected Boolean __disposed;

        [CogDocNone]
        protected static ICogComanagedCreator Creator;

        /// <summary>
        /// Add and remove are marked Synchronized, which locks on this instance, so two threads
        /// subscribing at once cannot lose a handler while Combine or Remove rebuilds the delegate.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                wChanged = (CogChangedEventHandler)System.Delegate.Combine(wChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                wChanged = (CogChangedEventHandler)System.Delegate.Remove(wChanged, value);
            }
        }

        /// <summary>
        /// Copies wChanged into a local before testing it. A handler removed on another thread
        /// between the null check and the call therefore cannot cause a null invocation. With no
        /// subscribers, nothing happens.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_Changed(System.Object sender, CogChangedEventArgs e)
            {
                CogChangedEventHandler handler = wChanged;
                if (handler != null) { handler(sender, e); };
            }
        #endregion

#pragma warning disable 0628
        #region Internal
        /// <summary>
        /// Returns the native pointer, creating it from __factory and passing it to attachCom the
        /// first time. Checking __disposed first means a disposed object is never given a new
        /// native instance.
        /// </summary>
        [CogDocNone]
        internal virtual ICogCopyRegion_Disp* GetCom()
        {
            if (__disposed) throw new ObjectDisposedException("CogCopyRegion");
            if (__com == (void*)0) attachCom((ICogCopyRegion_Disp*)__factory.CreateInstance());
            return __com;
        }
        #endregion
#pragma warning restore 0628

        #region Private

        /// <summary>
        /// Base bit is 1, so the flags below are 1, 2, 4 and so on up to SfDefaultOutputImageType =
        /// 1&lt;&lt;18 = 262144, nineteen distinct bits in all.
        /// </summary>
        private const long Sf0 = (long)((long)1<<0);

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillRegion may have changed.")]
        public const long SfFillRegion = Sf0 << 0;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillRegionValue may have changed.")]
        public const long SfFillRegionValue = Sf0 << 1;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillBoundingBox may have changed.")]
        public const long SfFillBoundingBox = Sf0 << 2;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillBoundingBoxValue may have changed.")]
        public const long SfFillBoundingBoxValue = Sf0 << 3;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionMode may have changed.")]
        public const long SfRegionMode = Sf0 << 4;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageAlignmentEnabled may have changed.")]
        public const long SfImageAlignmentEnabled = Sf0 << 5;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageAlignmentX may have changed.")]
        public const long SfInputImageAlignmentX = Sf0 << 6;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageAlignmentY may have changed.")]
        public const long SfInputImageAlignmentY = Sf0 << 7;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DestinationImageAlignmentX may have changed.")]
        public const long SfDestinationImageAlignmentX = Sf0 << 8;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DestinationImageAlignmentY may have changed.")]
        public const long SfDestinationImageAlignmentY = Sf0 << 9;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SpaceTreeMode may have changed.")]
        public const long SfSpaceTreeMode = Sf0 << 10;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MergedSpaceTreeName may have changed.")]
        public const long SfMergedSpaceTreeName = Sf0 << 11;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillRegionPlane0Value may have changed.")]
        public const long SfFillRegionPlane0Value = Sf0 << 12;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillRegionPlane1Value may have changed.")]
        public const long SfFillRegionPlane1Value = Sf0 << 13;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillRegionPlane2Value may have changed.")]
        public const long SfFillRegionPlane2Value = Sf0 << 14;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillBoundingBoxPlane0Value may have changed.")]
        public const long SfFillBoundingBoxPlane0Value = Sf0 << 15;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillBoundingBoxPlane1Value may have changed.")]
        public const long SfFillBoundingBoxPlane1Value = Sf0 << 16;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillBoundingBoxPlane2Value may have changed.")]
        public const long SfFillBoundingBoxPlane2Value = Sf0 << 17;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DefaultOutputImageType may have changed.")]
        public const long SfDefaultOutputImageType = Sf0 << 18;

        /// <summary>
        /// Built lazily on the first request and then reused by every instance. The static
        /// Synchronized method locks on the type, so two threads cannot both create it.
        /// </summary>
        static private StateFlagsCollection _stateFlags;
        // Get all the bits that have been allocated at this point in the class hierarchy
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        static private StateFlagsCollection getStateFlags()
        {
            // Has this class run before?
            if (_stateFlags==null) 
            {
                // Create the state flags collection
                _stateFlags = new StateFlagsCollection(typeof(CogCopyRegion));
            }

            return _stateFlags; 
        }

        /// <summary>
        /// Reachable only through the interface; every instance returns the same type-wide
        /// collection.
        /// </summary>
        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get 
            {
                return getStateFlags();
            }
        }

        private static Int64 forceInit;
        /// <summary>
        /// Backing delegate for Changed; null while no handler is attached.
        /// </summary>
        private CogChangedEventHandler wChanged;
        #endregion

        #region Public

        /// <summary>
        /// Wraps a given native pointer in a new managed CogCopyRegion and returns a GCHandle to it
        /// as an IntPtr, keeping the wrapper reachable until the handle is freed.
        /// </summary>
        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                GCHandle h = GCHandle.Alloc(new CogCopyRegion(impl));
                return (IntPtr)h;
            }
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogCopyRegion() 
        { 
        }
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogCopyRegion(System.IntPtr impl) 
        { 
            SetImpl(impl);
        }

        [CogDocNone]
        IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ret = new System.IntPtr(GetCom());
            return ret;
        }

        /// <summary>
        /// Explicit interface entry that forwards to the protected virtual GetObjectData. A derived
        /// class's override is therefore used even when serialization goes through ISerializable.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.GetObjectData((IUnknown*)GetCom(), info, context);
            // HasChanged is cleared only when the context carries the Persistence bit. For
            // example, a context with only Clone or CrossProcess set serializes the state but
            // leaves HasChanged as it was.
            if ((context.State & StreamingContextStates.Persistence) != 0) ((ICogHasChanged)this).HasChanged = false;

            // Holds this object alive until Module1 has finished with the native pointer taken
            // from it.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// No base constructor is chained with info here. GetCom supplies the native instance, and
        /// ConstructorHelper restores its state from the serialized data.
        /// </summary>
        private unsafe CogCopyRegion(SerializationInfo info, StreamingContext context) 
        {
            Module1.ConstructorHelper((IUnknown*)GetCom(), info, context);

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Routes ICloneable callers to the protected virtual Clone, so subclasses that override
        /// Clone are used through the interface too.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone.</summary>
        /// <remarks>See also <see cref="CogSerializer.DeepCopyObject"/>.</remarks>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual Object Clone()
        {
                return new CogCopyRegion(this);
        }

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void MyDispose()
        {
            FreeResources();
        }

        /// <summary>
        /// A_0 is true for an explicit Dispose and false on the finalizer path. Both branches end
        /// in FreeResources, the true one by way of MyDispose. The attribute lets corrupted-state
        /// exceptions from native code reach this method.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean A_0)
        {
            if (A_0)
            {            MyDispose();         }
            else
            {
                FreeResources();
            }
        }

        /// <summary>
        /// After resources are freed with Dispose(true), SuppressFinalize stops the runtime from
        /// also running a finalizer for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
