/*
 * Managed wrapper around a native image-file object for .jpg files. Each member that needs the
 * native object goes through _com, which creates it from the static factory on first use and
 * refuses access once the object is disposed. Serialization, cloning, collection-style copying and
 * the Changed event with its bit flags all build on that pointer. The dispose methods and the
 * finalizer release it, and CreatorClass lets callers holding only a native pointer obtain a
 * managed wrapper for it.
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
    [CogDocRemarksAttribute(@"<include file='CognexImageFile.merged.xml' path='//interface[@name=""ICogImageFileJPEG""]/CONTENT' />")]
    [CogDocSummaryAttribute("Object supporting access to .jpg files.")]
    public partial class CogImageFileJPEG : CogObjectBase, IDaltaVanInternal, IDisposable, ICogImageFileProvider, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        /// <summary>
        /// The new modifiers hide the base class's members of the same names, so this class keeps
        /// its own factory, pointer and disposed flag.
        /// </summary>
        [CogDocNone]
        unsafe protected new static ccComFactory __factory = null;
        /// <summary>
        /// A raw native pointer is meaningful only inside this process, so it stays out of field
        /// serialization; state travels through GetObjectData instead.
        /// </summary>
        [NonSerializedAttribute]
        [CogDocNone]
        unsafe protected new ICogImageFileJPEG_Disp* __com = null;
        [CogDocNone]
        unsafe protected new bool __disposed = false;
        [CogDocNone]
        protected new static ICogComanagedCreator Creator = new CreatorClass();
        /// <summary>
        /// The flags are distinct bits (1, 2, 4, 8), so one Changed event can report several at
        /// once, for example 1 | 2 = 3 for Count and FileName together.
        /// </summary>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Count may have changed.")]
        public const Int64 SfCount = 1 << 0;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by FileName may have changed.")]
        public const Int64 SfFileName = 1 << 1;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OpenMode may have changed.")]
        public const Int64 SfOpenMode = 1 << 2;
        const Int64 Sf0 = 1 << 3;
        static StateFlagsCollection _stateFlags = null;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Quality may have changed.")]
        public const Int64 SfQuality = Sf0;
        /// <summary>
        /// Being a static field initializer, this Init call runs during type initialization, at the
        /// latest when a static field such as __factory is first read.
        /// </summary>
        static long forceInit = CogComCore.CogComInit.Init();

        /// <summary>
        /// The first call creates and attaches the native instance and later calls return the same
        /// pointer; after disposal it throws rather than hand out a released pointer.
        /// </summary>
        [CogDocNone]
        internal virtual unsafe ICogImageFileJPEG_Disp* _com()
        {
            if (__disposed) throw new ObjectDisposedException("CogImageFileJPEG");
            if (__com == null) attachCom((ICogImageFileJPEG_Disp*)__factory.CreateInstance());
            return __com;
        }

        /// <summary>Used by .NET to create object from serialized data.</summary>
        unsafe private CogImageFileJPEG(SerializationInfo info, StreamingContext context)
        {
            // Calling _com() first ensures a native instance exists before the stored state is
            // loaded into it.
            global::ComSerialization.LoadFromSerializationInfo((IUnknown*)_com(), info, context);

            // Keeps this object reachable until the native call returns, so the finalizer cannot
            // release the pointer while it is still in use.
            GC.KeepAlive(this);
        }

        [CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogImageFileJPEG()
        {
        }

        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogImageFileJPEG(IntPtr impl)
        {
            // Adopts an existing native pointer instead of creating one lazily; CreatorClass
            // builds wrappers through this constructor.
            SetImpl(impl);
        }

        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Going through _com means this creates the native object if none exists yet and
            // throws once disposed.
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
                // The instance itself is the lock object, so locking SyncRoot and locking the
                // instance are the same lock.
                return this;
            }
        }

        [CogDocParamAttribute("index", "The index from which to start copying.")]
        [CogDocParamAttribute("array", "The array into which to copy.")]
        [CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
        virtual public void CopyTo(Array array, Int32 index)
        {
            if (array == null) throw new ArgumentNullException();
            if (index < 0) throw new ArgumentOutOfRangeException();

            int count = this.Count;
            // Count 3 with index 2 fails for an array of length 4 because 3 + 2 > 4, while length
            // 5 receives the items at positions 2, 3 and 4.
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

            // Only a persistence context clears HasChanged, because the saved data then matches
            // the current state; other contexts leave the flag as it was.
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
            return new CogImageFileJPEG(this);
        }

        static StateFlagsCollection getStateFlags()
        {
            // Concurrent first callers see one collection shared by all instances; the field is
            // never reset afterwards, so returning it outside the lock is consistent.
            lock (typeof(CogImageFileJPEG))
            {
                if (_stateFlags == null)
                    _stateFlags = new StateFlagsCollection(typeof(CogImageFileJPEG));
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
            // Copying the delegate first means a handler removed on another thread between the
            // null test and the call cannot cause a NullReferenceException.
            CogChangedEventHandler local = Changed;
            if (local != null) local(value0, value1);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in DisposeUnmanaged: the disposing branch through DisposeManaged,
            // the finalizer branch directly.
            if (disposing)
            {
                DisposeManaged();
                return;
            }
            DisposeUnmanaged();
        }

        ~CogImageFileJPEG()
        {
            Dispose(false);
        }

        public override sealed void Dispose()
        {
            Dispose(true);
            // The release has already run, so the finalizer is suppressed to keep it from running
            // a second time.
            GC.SuppressFinalize(this);
        }

        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The normal GCHandle keeps the new wrapper alive until whoever receives the
                // IntPtr frees it with GCHandle.FromIntPtr(...).Free().
                return GCHandle.ToIntPtr(GCHandle.Alloc(new CogImageFileJPEG(impl)));
            }
        }
    }
}
#pragma warning restore 1591
