/*
 * Wraps a native composed 2D transform object, which is reached through the pointer in __com,
 * behind a managed class that can be serialized, cloned and disposed. The native object is created
 * lazily: each member that needs it calls GetComPointer, which builds one through the shared
 * static factory on first use unless a pointer was supplied to the IntPtr constructor.
 * Serialization in both directions passes that pointer and the SerializationInfo to Module1
 * helpers. Changed subscribers are stored in a synchronized delegate field and invoked by
 * raise_Changed. GetProperties adds one Transform entry per contained transform to the base
 * property list.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using Cognex.VisionPro.Implementation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.ComponentModel;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Matcher;

namespace Cognex.VisionPro
{
    [Serializable]
    [CogDocSummary("A CogTransform2DComposed is a transform object that can compose transforms of different types. The composed transform maps points through all its contained transformations (from 'Right' to 'Left'), and thus acts as their composition.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogTransform2DComposed\"]/CONTENT' />")]
    public partial class CogTransform2DComposed : CogObjectBase, IDaltaVanInternal, IDisposable, ICogTransform2D, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        /// <summary>
        /// Shared by every instance; GetComPointer asks it for a new native object whenever an
        /// instance has none attached yet.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;

        /// <summary>
        /// A raw native pointer cannot go into the serialization stream, so it is skipped; the
        /// object's state is written through Module1.bdp instead.
        /// </summary>
        [NonSerialized]
        [CogDocNone]
        unsafe protected ICogTransform2DComposed_Disp* __com;

        /// <summary>
        /// Once true, GetComPointer throws ObjectDisposedException instead of handing out or
        /// creating a native object.
        /// </summary>
        [CogDocNone]
        protected bool __disposed;

        [CogDocNone]
        protected static ICogComanagedCreator Creator;

        [CogDocNone]
        unsafe internal virtual ICogTransform2DComposed_Disp* GetComPointer()
        {
            // The disposal check comes first, so a disposed wrapper never gets a fresh native
            // object created behind it.
            if (__disposed)
                throw new ObjectDisposedException("CogTransform2DComposed");
            // The parameterless constructor leaves __com null, so the first access here is what
            // actually creates the native object.
            if (__com == null)
                attachCom((ICogTransform2DComposed_Disp*)__factory.CreateInstance());
            return __com;
        }
        /// <summary>
        /// The native object is created through GetComPointer before Module1.bdq receives the
        /// stored data; KeepAlive keeps this wrapper reachable until that native call has returned.
        /// </summary>
        unsafe private CogTransform2DComposed(SerializationInfo info, StreamingContext context) { Module1.bdq((IUnknown*)GetComPointer(), info, context); GC.KeepAlive(this); }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogTransform2DComposed()
        {
        }

        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogTransform2DComposed(IntPtr impl)
        {
            // Attaches an existing native object instead of waiting for the factory to create one.
            SetImpl(impl);
        }

        [CogDocNone]
        IntPtr IDaltaVanInternal.GetImpl()
        {
            unsafe
            {
                // Routed through GetComPointer, so a caller asking for the implementation gets a
                // created object even if none existed yet.
                return (IntPtr)GetComPointer();
            }
        }

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void ReleaseResources()
        {
            cxr();
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        unsafe protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.bdp((IUnknown*)GetComPointer(), info, context);
            // Only a context carrying the Persistence bit, such as saving to storage, clears
            // HasChanged; a clone or cross-process context lacks that bit and leaves the flag
            // untouched.
            if ((context.State & StreamingContextStates.Persistence) != 0)
                ((ICogHasChanged)this).HasChanged = false;
            GC.KeepAlive(this);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
        /// </summary>
        /// <returns>The copy</returns>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new CogTransform2DComposed(this);
        }

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Linear may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Linear may have changed.")]
        public const long SfLinear = 1;

        /// <summary>
        /// Synchronized on the type, so two threads making the first call concurrently still end up
        /// sharing a single collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        static private StateFlagsCollection getStateFlags()
        {
            if (_stateFlags is null)
                _stateFlags = new StateFlagsCollection(typeof(CogTransform2DComposed));
            return _stateFlags;
        }

        /// <summary>
        /// Holds the same bit value, 2, as SfCount.
        /// </summary>
        private const long Sf0 = 2;

        private static StateFlagsCollection _stateFlags;

        StateFlagsCollection ICogChangedEvent.StateFlags { get => getStateFlags(); }

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Count may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Count may have changed.")]
        public const long SfCount = 2;

        private static long forceInit;

        /// <summary>
        /// Occurs when one or more parts of the object's state may have changed.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            // The add and remove accessors lock the instance, so concurrent subscribers cannot
            // lose each other's Combine or Remove.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                changedHandler = (CogChangedEventHandler)Delegate.Combine(changedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                changedHandler = (CogChangedEventHandler)Delegate.Remove(changedHandler, value);
            }
        }

        private CogChangedEventHandler changedHandler;

        [SpecialName]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            // Reading the field into a local means a remove on another thread between the null
            // check and the call cannot cause a null invocation.
            CogChangedEventHandler d = changedHandler;
            if (d != null)
            {
                d(value0, value1);
            }
        }

        protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            ArrayList ax = new ArrayList(base.GetProperties(attributes));
            Type soType = typeof(CogTransform2DComposed);
            int i = 0;
            // Count is reread on every pass, and each entry binds GetTransform to its own index.
            // For example, with Count 3 the loop adds three Transform entries with arguments 0, 1
            // and 2, and with Count 0 it adds none.
            if (i < Count)
            {
                do
                {
                    ax.Add(
                        new CogMethodDescriptor("Transform",
                                                soType.GetMethod("GetTransform"),
                                                new object[] { i },
                                                null,
                                                null,
                                                soType)
                                                );
                    ++i;
                } while (i < Count);
            }
            return new PropertyDescriptorCollection(ax.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches end in cxr. The disposing path goes through ReleaseResources, while
            // the finalizer path calls cxr directly.
            if (disposing)
                ReleaseResources();
            else
            {
                cxr();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            // The resources were released just above, so finalization is suppressed to keep
            // cleanup from running a second time.
            GC.SuppressFinalize(this);
        }

        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The returned handle keeps the new wrapper reachable until whoever receives the
                // IntPtr frees that GCHandle.
                return (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogTransform2DComposed(impl));
            }
        }
    }
}
