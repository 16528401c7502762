/*
 * Managed wrapper around a native image-file object for .tif files. The _com accessor creates the
 * native object lazily from the static factory, returns it on every later call, and throws once
 * the object is disposed, so every member needing it goes through that accessor. Serialization,
 * cloning, collection-style copying and the Changed event with its bit flags are built on the
 * pointer. Dispose and the finalizer release it, and CreatorClass returns a managed wrapper for a
 * native pointer a caller already has.
 */
using Microsoft.Win32;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

using System;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

#pragma warning disable 1591

namespace Cognex.VisionPro.ImageFile
{
    [Serializable]
    [CogDocSummaryAttribute("Object supporting access to .tif files.")]
    [CogDocRemarksAttribute(@"<include file='CognexImageFile.merged.xml' path='//interface[@name=""ICogImageFileTIFF""]/CONTENT' />")]
    public partial class CogImageFileTIFF : CogObjectBase, IDaltaVanInternal, IDisposable, ICogImageFileProvider, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        /// <summary>
        /// The new modifiers give this class its own factory, pointer and disposed flag, hiding the
        /// base members of the same names.
        /// </summary>
        [CogDocNone]
        unsafe protected new static ccComFactory __factory = null;
        /// <summary>
        /// A native pointer cannot be meaningfully stored, so field serialization skips it and
        /// GetObjectData saves the state instead.
        /// </summary>
        [NonSerializedAttribute]
        [CogDocNone]
        unsafe protected new ICogImageFileTIFF_Disp* __com = null;
        [CogDocNone]
        unsafe protected new bool __disposed = false;
        [CogDocNone]
        protected new static ICogComanagedCreator Creator = new CreatorClass();
        /// <summary>
        /// The flags occupy separate bits (1, 2, 4), so FileName and OpenMode changing together
        /// arrive as 2 | 4 = 6.
        /// </summary>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Count may have changed.")]
        public const Int64 SfCount = 1 << 0;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by FileName may have changed.")]
        public const Int64 SfFileName = 1 << 1;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OpenMode may have changed.")]
        public const Int64 SfOpenMode = 1 << 2;
        const Int64 Sf0 = 1 << 3;
        static StateFlagsCollection _stateFlags = null;
        /// <summary>
        /// Forces Init to run during type initialization, at the latest when a static field such as
        /// __factory is first read.
        /// </summary>
        static long forceInit = CogComCore.CogComInit.Init();

        /// <summary>
        /// Creates and attaches the native instance on the first call, returns the same pointer
        /// afterwards, and throws after disposal.
        /// </summary>
        [CogDocNone]
        internal virtual unsafe ICogImageFileTIFF_Disp* _com()
        {
            if (__disposed) throw new ObjectDisposedException("CogImageFileTIFF");
            if (__com == null) attachCom((ICogImageFileTIFF_Disp*)__factory.CreateInstance());
            return __com;
        }

        /// <summary>Used by .NET to create object from serialized data.</summary>
        unsafe private CogImageFileTIFF(SerializationInfo info, StreamingContext context)
        {
            // Obtaining the pointer first guarantees a native instance to receive the deserialized
            // state.
            global::ComSerialization.LoadFromSerializationInfo((IUnknown*)_com(), info, context);

            // Keeps the wrapper reachable until the native call finishes, so finalization cannot
            // release the pointer during it.
            GC.KeepAlive(this);
        }

        [CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogImageFileTIFF()
        {
        }

        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogImageFileTIFF(IntPtr impl)
        {
            // Wraps a pointer that already exists rather than creating a native instance later;
            // CreatorClass calls this constructor.
            SetImpl(impl);
        }

        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Through _com, this creates the native object if needed and throws once disposed.
            IntPtr impl = (IntPtr)_com();
            return impl;
        }

        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManaged()
        {
            DisposeUnmanaged();
        }

        [CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
        virtual public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        [CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]
        virtual public Object SyncRoot
        {
            get
            {
                // The lock object is the instance itself.
                return this;
            }
        }

        [CogDocParamAttribute("array", "The array into which to copy.")]
        [CogDocParamAttribute("index", "The index from which to start copying.")]
        [CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
        virtual public void CopyTo(Array array, Int32 index)
        {
            if (array == null) throw new ArgumentNullException();
            if (index < 0) throw new ArgumentOutOfRangeException();

            int count = this.Count;
            // With Count 2 and index 3, the array needs length 5 or more; length 4 throws because
            // 2 + 3 > 4.
            if (array.Rank > 1 || count + index > array.GetLength(0)) throw new ArgumentException();

            for (int i = 0; i < count; ++i)
                array.SetValue(_getObjectItem(i), i + index);
        }

        private Object _getObjectItem(Int32 index)
        {
            return this[index];
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        unsafe virtual protected void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            global::ComSerialization.SaveToSerializationInfo((IUnknown*)_com(), info, context);

            // Only persistence clears HasChanged, since the saved data then reflects the current
            // state.
            if ((context.State & StreamingContextStates.Persistence) != 0)
                ((ICogHasChanged)this).HasChanged = false;

            GC.KeepAlive(this);
        }

        Object ICloneable.Clone()
        {
            return Clone();
        }

        [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        virtual protected Object Clone()
        {
            return new CogImageFileTIFF(this);
        }

        static StateFlagsCollection getStateFlags()
        {
            // Concurrent first calls create a single collection shared by every instance; it is
            // never reset, so returning it after the lock is consistent.
            lock (typeof(CogImageFileTIFF))
            {
                if (_stateFlags == null)
                    _stateFlags = new StateFlagsCollection(typeof(CogImageFileTIFF));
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

        [CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed;

        protected virtual void raise_Changed(System.Object value0, CogChangedEventArgs value1)
        {
            // Reading the event into a local makes the null test and the call use the same
            // delegate even if a handler is removed meanwhile.
            CogChangedEventHandler local = Changed;
            if (local != null) local(value0, value1);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths end in DisposeUnmanaged, the disposing one by way of DisposeManaged.
            if (disposing)
            {
                DisposeManaged();
                return;
            }
            DisposeUnmanaged();
        }

        ~CogImageFileTIFF()
        {
            Dispose(false);
        }

        public override sealed void Dispose()
        {
            Dispose(true);
            // The release has already happened, so the finalizer must not run it again.
            GC.SuppressFinalize(this);
        }

        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The receiver of the IntPtr owns the GCHandle and must free it through
                // GCHandle.FromIntPtr(...).Free(), or the wrapper stays alive.
                return GCHandle.ToIntPtr(GCHandle.Alloc(new CogImageFileTIFF(impl)));
            }
        }
    }
}
#pragma warning restore 1591
